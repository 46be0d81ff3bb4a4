/*
 * Imports a workbook that has a "Patientenstamm" sheet and a measurement sheet named either
 * "Messergebnisse" or, in the newer layout, "Messergebnis". The constructor locates both sheets
 * and sets the layout flag. Execute checks the first row of each sheet and creates a dated import
 * category. For each patient row it then collects the measurement rows that share its "NP Nr#" and
 * hands both to saveExcelRow. Patients are matched by name and birthdate only, and target weight
 * and BMI are derived from the first measurement before saving.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Data;
using System.IO;
using BelvaLor.Kernel;
using BelvaLor.Core;
using BelvaLor.Core.Logging;
using BelvaLor.Info;
using BelvaLor.BusinessLogic;
using BelvaLor.Utils;

namespace BelvaLor.Exchange.Excel.FremdExcelImport
{
	/// <summary>
	/// Excel Fremd import.
	/// </summary>
	public class FremdExcelImporter : Importer
	{
		private MicrosoftExcelClient _excelClient;
		private string _queryPatientenStamm;
		private string _queryMessergebnisse;
		/// <summary>
		/// Set when the measurement sheet is named "Messergebnis". It is passed to both row parsers
		/// to choose the newer column layout.
		/// </summary>
		private bool _isNewerImportFile;

		#region events
		public override event EventHandler OnPatientImportedEvent;
		public override event EventHandler OnMeasurementImportedEvent;
		#endregion

		public FremdExcelImporter(bool useSun, string filename, string defaultPrintLanguage) :
			base(useSun, defaultPrintLanguage)
		{
			if (filename == null || filename.Length == 0)
			{
				throw new ArgumentException("Filename expected.");
			}
			_excelClient = new MicrosoftExcelClient(filename);
			_excelClient.OpenConnection();

			string[] tabs = _excelClient.GetExcelSheetNames();
			string patientenTab = string.Empty;
			string messergebnisseTab = string.Empty;
			// Sheet names must match exactly, including case. If both measurement sheet names are
			// present, the later one in the list wins.
			foreach (string tab in tabs)
			{
				if (tab.Equals("Patientenstamm"))
				{
					patientenTab = tab;
				}
				else if (tab.Equals("Messergebnisse"))
				{
					messergebnisseTab = tab;
				}
				else if (tab.Equals("Messergebnis"))
				{
					this._isNewerImportFile = true;
					messergebnisseTab = tab;
				}
			}
			if (tabs.Length < 2)
			{
				throw new BelvaLorException("Keine Arbeitsblätter im Exceldokument gefunden.");
			}
			if (StringHelper.IsNullOrEmpty(patientenTab) || StringHelper.IsNullOrEmpty(messergebnisseTab))
			{
				throw new BelvaLorException("Arbeitsblatt 'Patientenstamm' oder 'Messergebnisse' nicht gefunden.");
			}
			_queryPatientenStamm = string.Format("SELECT * FROM [{0}$]", patientenTab);
			_queryMessergebnisse = string.Format("SELECT * FROM [{0}$]", messergebnisseTab);

		} // End of FremdExcelImporter ctor


		public override void Dispose()
		{
			base.Dispose();
			try
			{
				_excelClient.CloseConnection();
			}
			catch (Exception exc)
			{
				Logger.Instance.Write("Can't close excelfile.", exc);
			}
		}

		public override void Execute()
		{
			doImport();
		} // End of Execute


		/// <summary>
		/// Only the first row of each table is parsed. A missing field (DataExpectedException) is
		/// only traced as a warning and the check still passes. Any other failure, including a null
		/// or empty measurement table, fails the check.
		/// </summary>
		private bool checkStructure(DataTable dtPatienten, DataTable dtMessungen)
		{
			if (dtPatienten == null || dtPatienten.Rows.Count < 1)
			{
				return false;
			}
			try
			{
				FremdExcelPatientenStammInfo di = new FremdExcelPatientenStammInfo(dtPatienten.Rows[0], _isNewerImportFile);
				FremdExcelMessergebnisseInfo mi = new FremdExcelMessergebnisseInfo(dtMessungen.Rows[0], _isNewerImportFile);
			}
			catch (DataExpectedException exc)
			{
				System.Diagnostics.Trace.WriteLine("Fehlende Daten im Feld '" + exc.Message + "'", "WARNING");
			}
			catch (Exception ) { return false; }
			return true;
		} // End of checkStructure


		/// <summary>
		/// Name plus birthdate is the only match key here, and no ID column is used.
		/// </summary>
		private void saveExcelRow(FremdExcelPatientenStammInfo excelInfo, Guid categoryId)
		{
			PatientInfo patient = null;

			patient = PatientManager.GetPatientByNameBirthdate(excelInfo.Name, excelInfo.Firstname, excelInfo.Birthdate, true);
			if (patient != null)
			{
				patient.RECORD_STATUS = RecordStatus.Update;
			}
			else
			{
				patient = new PatientInfo();
				patient.NAME = excelInfo.Name;
				patient.VORNAME = excelInfo.Firstname;
				patient.GEB_DATUM = excelInfo.Birthdate;
				patient.GESCHLECHT = excelInfo.Sex;

				// MaxValue and MinValue act as sentinels so that the measurements below set both
				// dates. For example, two measurements on different days give AUF_DATUM the
				// earlier day and LAST_INV the later one.
				patient.AUF_DATUM = DateTime.MaxValue;
				patient.LAST_INV = DateTime.MinValue;
				patient.PRINT_LANG = this.DefaultPrintLanguage;
				patient.RECORD_STATUS = RecordStatus.New;
			}
			patient.DELETED = 0;
			patient.GRUPPE_ID = categoryId;

			// For an existing patient the stored dates take part in the min/max, so they can only
			// widen. Every row is added as a new measurement, with no check for an equal stored
			// one.
			foreach (FremdExcelMessergebnisseInfo mms in excelInfo.Messungen)
			{
				if (mms.Datum < patient.AUF_DATUM)
				{
					patient.AUF_DATUM = mms.Datum;
				}
				if (mms.Datum > patient.LAST_INV)
				{
					patient.LAST_INV = mms.Datum;
				}
				MeasureInfo mi = new MeasureInfo();
				mi.Sitzung_Nr = 1;
				mi.Datum = mms.Datum;
				// Height is turned into whole centimetres by truncation; for example, 1.755 gives
				// 175.
				mi.Groesse = (int)(mms.Groesse * 100);
				mi.Gewicht = mms.Gewicht;
				mi.RzRARB = mms.Rz;
				mi.XcRARB = mms.Xc;
				// Without a weight, measurements are kept only under a calnevia licence.
				if (0 != mi.Gewicht || Licensing.LicenseController.Licenser.IsCalnevia) //no weight = no calculation possible
				{
					patient.MeasureList.Add(mi);
				}
			}

			// With no measurements, the admission date falls back to today and the last
			// investigation date falls back to the admission date.
			if (patient.AUF_DATUM == DateTime.MaxValue)
			{
				patient.AUF_DATUM = DateTime.Today;
			}
			if (patient.LAST_INV == DateTime.MinValue)
			{
				patient.LAST_INV = patient.AUF_DATUM;
			}

			Recalculation.Recalculate(patient, _calculateSegmentalMeasureWithSun);

			// Target values come from the first entry in the measure list, which for an existing
			// patient can be an older stored measurement rather than an imported one.
			if (0 < patient.MeasureList.Count)
			{
				MeasureInfo firstMeasure = patient.MeasureList[0] as MeasureInfo;
				if (null != firstMeasure)
				{
					double targetWeight = getTargetWeight(
						patient.RealAge,
						firstMeasure.Gewicht,
						firstMeasure.Groesse,
						firstMeasure.RzRARB,
						firstMeasure.XcRARB,
						patient.GESCHLECHT);
					double targetBmi = getTargetBMI(firstMeasure.Groesse, targetWeight);
					patient.ZIELGEWICHT = targetWeight;
					patient.ZIELBMI = targetBmi;
				}
			}

			PatientManager pm = new PatientManager();
			if (patient.RECORD_STATUS == RecordStatus.New)
			{
				pm.Create(patient);
			}
			else
			{
				pm.Update(patient);
			}
		} // End of saveExcelRow


		private void doImport()
		{
			using (DataTable dt = getPatientenstamm())
			{
				using (DataTable dtMessergebnisse = getMessergebnisse())
				{
					if (dt == null)
						return;
					if (!checkStructure(dt, dtMessergebnisse))
					{
						throw new BelvaLorException("Nicht unterstütztes Format!");
					}
					System.IO.FileInfo fi = new FileInfo(_excelClient.FileName);
					// A new category named after the current date, time and file name is created
					// on each run, so repeated imports land in separate categories.
					Guid categoryId = Category.ImportCategory("Excel_" + DateTime.Now.ToShortDateString() + "_" + DateTime.Now.ToShortTimeString(), "File: " + fi.Name, Importer.ROOT_PK, 0);
					for (int i = 0; i < dt.Rows.Count; i++)
					{
						if (_cancelImport)
						{
							return;
						}
						DataRow dr = dt.Rows[i];
						FremdExcelPatientenStammInfo excelInfo = null;
						try
						{
							excelInfo = new FremdExcelPatientenStammInfo(dr, _isNewerImportFile);
							// A birthdate before 1880 rejects the row, and an empty first name is
							// replaced by the placeholder "k.A.".
							if (excelInfo.Birthdate < new DateTime(1880, 1, 1))
							{
								throw new Exception("Geburtsdatum ist ungültig (" + excelInfo.Birthdate.ToShortDateString() + ").");
							}
							if (StringHelper.IsNullOrEmpty(excelInfo.Firstname))
							{
								excelInfo.Firstname = "k.A.";
							}
						}
						catch (DataExpectedException exc)
						{
							excelInfo = null;
							// The field name carried by the exception is reported with "fehlt"
							// appended.
							XlsError err = new XlsError(i + 2, Converter.ToString(dr["Name"]), Converter.ToString(dr["Vorname"]), exc.Message + " fehlt");
							_errorList.Add(err);
						}
						catch (Exception exc)
						{
							excelInfo = null;
							XlsError err = new XlsError(i + 2, Converter.ToString(dr["Name"]), Converter.ToString(dr["Vorname"]), exc.Message);
							_errorList.Add(err);
						}

						if (excelInfo != null)
						{
							// Measurement rows are taken from the already loaded sheet by patient
							// number. A row that fails to parse is reported against the patient's
							// sheet row and skipped, and the patient is still saved.
							using (DataTable measures = getMessergebnisse(dtMessergebnisse, excelInfo.Nr))
							{
								if (measures != null)
								{
									for (int j = 0; j < measures.Rows.Count; j++)
									{
										try
										{
											FremdExcelMessergebnisseInfo mmInfo = new FremdExcelMessergebnisseInfo(measures.Rows[j], _isNewerImportFile);
											excelInfo.Messungen.Add(mmInfo);
										}
										catch (Exception )
										{
											XlsError err2 = new XlsError(i + 2, Converter.ToString(dr["Name"]), Converter.ToString(dr["Vorname"]), "Messung konnte nicht importiert werden.");
											_errorList.Add(err2);
										}
									}
								}
							}
						}

						if (excelInfo != null)
						{
							saveExcelRow(excelInfo, categoryId);
						}

                        // Raised once per patient row, including rejected rows, with a fresh
                        // object as the sender instead of the patient.
                        OnPatientImportedEvent?.Invoke(new object(), EventArgs.Empty);
					} // End of rows
				}
			}
		}

		private DataTable getPatientenstamm()
		{
			return _excelClient.ReadForSpecificQuery(_queryPatientenStamm);
		} // End of getPatientenstamm

		private DataTable getMessergebnisse()
		{
			return _excelClient.ReadForSpecificQuery(_queryMessergebnisse);
		} // End of getMessergebnisse

		/// <summary>
		/// Filters the loaded measurement table instead of querying the workbook again. The
		/// brackets are needed because the column name contains a space and '#'; patient 17, for
		/// example, gives "[NP Nr#] = 17". The returned table is a copy that the caller disposes.
		/// </summary>
		private DataTable getMessergebnisse(DataTable measures, int patientID)
		{
			DataTable result = null;
			using (DataViewEx dv = new DataViewEx(measures))
			{
				dv.RowFilter = string.Format("[NP Nr#] = {0}", patientID);
				result = dv.ToTable();
			}
			return result;
		} // End of getMessergebnisse

		/// <summary>
		/// Counts all patient rows plus all measurement rows, reading both sheets again on each
		/// access.
		/// </summary>
		public override int RecordsToImport
		{
			get
			{
				int cnt = 0;
				using (DataTable dt = this.getPatientenstamm())
				{
					if (null != dt)
					{
						cnt = dt.Rows.Count;
					}
				}
				using (DataTable dt = this.getMessergebnisse())
				{
					if (null != dt)
					{
						cnt += dt.Rows.Count;
					}
				}
				return cnt;
			}
		}
	}
}
