/*
 * Parses one row of the patient sheet into its number, name, birthdate, address and contact
 * fields, sex and the "Gewichtslos" flag. Messungen starts empty, and the importer fills it with
 * the measurement rows whose "NP Nr#" equals Nr. The layout flag only changes how the birthdate
 * column is read.
 */
using System;
using System.Data;
using BelvaLor.Core;
using BelvaLor.Info;
using BelvaLor.Utils;

namespace BelvaLor.Exchange.Excel.FremdExcelImport
{
	public class FremdExcelPatientenStammInfo
	{
		#region members
		private int _nr;
		private string _name = string.Empty,
					 _firstName = string.Empty;
		private DateTime _birthDate = DateTime.MinValue;
		private SexEnum _sex;
		private string _strasse = string.Empty,
					   _plz = string.Empty,
					   _ort = string.Empty;
		private string _telefon = string.Empty;
		private string _fax = string.Empty;
		private string _mobil = string.Empty;
		private string _email = string.Empty;
		private bool _gewichtslos;

		/// <summary>
		/// Created on the first access to Messungen, so that property never returns null.
		/// </summary>
		private FremdExcelMessergebnisseCollection _messungen;
		#endregion

		#region properties..
		public int Nr
		{
			get { return _nr; }
			set { _nr = value; }
		}
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}
		public string Firstname
		{
			get { return _firstName; }
			set { _firstName = value; }
		}
		public DateTime Birthdate
		{
			get { return _birthDate; }
			set { _birthDate = value; }
		}
		public string Strasse
		{
			get { return _strasse; }
			set { _strasse = value; }
		}
		public string Plz
		{
			get { return _plz; }
			set { _plz = value; }
		}
		public string Ort
		{
			get { return _ort; }
			set { _ort = value; }
		}
		public string Telefon
		{
			get { return _telefon; }
			set { _telefon = value; }
		}
		public string Fax
		{
			get { return _fax; }
			set { _fax = value; }
		}
		public string Mobil
		{
			get { return _mobil; }
			set { _mobil = value; }
		}
		public string Email
		{
			get { return _email; }
			set { _email = value; }
		}
		public SexEnum Sex
		{
			get { return _sex; }
			set { _sex = value; }
		}
		public bool Gewichtslos
		{
			get { return _gewichtslos; }
			set { _gewichtslos = value; }
		}
		public FremdExcelMessergebnisseCollection Messungen
		{
			get
			{
				if (_messungen == null)
				{
					_messungen = new FremdExcelMessergebnisseCollection();
				}
				return _messungen;
			}
		}
		#endregion

		public FremdExcelPatientenStammInfo(DataRow row, bool isNewerImportFile)
		{
			// This number joins the row to its measurement rows.
			this._nr = Converter.ToInt32(row["NP Nr#"]);
			this._name = Converter.ToString(row["Name"]);
			this._firstName = Converter.ToString(row["Vorname"]);
			if (!isNewerImportFile)
			{
				try
				{
					// In the older layout the birthdate is a day count: two less than the count is
					// added to 1 January 1900, so a count of 2 gives that base date itself. A
					// value that cannot be read as a number is read as a date instead.
					int days = Converter.ToInt32(row["GebDat"]);
					this._birthDate = new DateTime(1900, 1, 1);
					this._birthDate = _birthDate.AddDays(days - 2);
				}
				catch (FormatException)
				{
					this._birthDate = Converter.ToDateTime(row["GebDat"]);
				}
			}
			else
			{
				// The newer layout stores the birthdate as a date.
				_birthDate = Converter.ToDateTime(row["GebDat"]);
			}
			this._strasse = Converter.ToString(row["Straße"]);
			this._plz = Converter.ToString(row["Plz"]);
			this._ort = Converter.ToString(row["Ort"]);
			this._telefon = Converter.ToString(row["Telefon"]);
			this._fax = Converter.ToString(row["Fax"]);
			this._mobil = Converter.ToString(row["Mobil"]);
			this._email = Converter.ToString(row["Email"]);
			string sGeschlecht = Converter.ToString(row["Geschlecht"]);
			// Only the exact text "Männlich" gives Male; any other value, including an empty one,
			// gives Female.
			this._sex = ("Männlich" == sGeschlecht) ? SexEnum.Male : SexEnum.Female;
			string sGewichtslos = Converter.ToString(row["Gewichtslos"]);
			// Only the exact text "Ja" sets the flag, and any other value clears it.
			this._gewichtslos = ("Ja" == sGewichtslos) ? true : false;
		} // End of FremdExcelPatientenStammInfo ctor

	}
}
