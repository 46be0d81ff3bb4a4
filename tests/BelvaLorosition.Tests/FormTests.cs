using System;
using System.Linq;
using System.Windows.Forms;
using BelvaLor.BusinessLogic;
using BelvaLor.Forms;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using Xunit;

namespace BelvaLorosition.Tests
{
	/// <summary>
	/// Part 006's dialogs, opened as the program opens them, on a fresh database.
	/// </summary>
	public class FormTests
	{
		private static void patientBornOn(string name, DateTime birthDate)
		{
			PatientInfo patient = new PatientInfo { NAME = name, VORNAME = "Eva", GEB_DATUM = birthDate, GESCHLECHT = SexEnum.Female, GRUPPE_ID = Category.ROOT_PK, PRINT_LANG = "de-DE" };
			new PatientManager().Create(patient);
		}

		[Fact]
		public void BirthdayReminderListsTheComingBirthdays()
		{
			TestDatabase.Fresh();
			SettingsControler.Instance.Settings.BirthdayRemindingDays = 7;
			patientBornOn("Bald", DateTime.Today.AddDays(3).AddYears(-40));
			patientBornOn("Morgen", DateTime.Today.AddDays(1).AddYears(-30));
			patientBornOn("Spaeter", DateTime.Today.AddDays(30).AddYears(-50));

			using (var reminder = new BirthdayReminder(null))
			{
				reminder.Show();
				ListView list = (ListView)reminder.Controls.Find("viewPatient", true).Single();
				Assert.Equal(new[] { "Morgen", "Bald" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
			}
		}
	}
}
