/*
 * Parses one row of the measurement sheet into its patient number, timestamp, weight, height and
 * the "Widerstand50" and "Reaktanz50" values. The importer pairs each parsed row with its patient
 * through Nr.
 */
using System;
using System.Data;
using BelvaLor.Core;
using BelvaLor.Info;
using BelvaLor.Utils;

namespace BelvaLor.Exchange.Excel.FremdExcelImport
{
	public class FremdExcelMessergebnisseInfo
	{
		#region members
		private int _nr;
		private DateTime _date;
		private double _gewicht, _groesse;
		private int _rz, _xc;
		#endregion

		#region properties..
		public int Nr
		{
			get { return _nr; }
			set { _nr = value; }
		}
		public DateTime Datum
		{
			get { return _date; }
			set { _date = value; }
		}
		public double Gewicht
		{
			get { return _gewicht; }
			set { _gewicht = value; }
		}
		public double Groesse
		{
			get { return _groesse; }
			set { _groesse = value; }
		}
		public int Rz
		{
			get { return _rz; }
			set { _rz = value; }
		}
		public int Xc
		{
			get { return _xc; }
			set { _xc = value; }
		}

		#endregion

		public FremdExcelMessergebnisseInfo(DataRow row, bool isNewerImportFile)
		{
			// Links this row to the patient row with the same "NP Nr#".
			_nr = Converter.ToInt32(row["NP Nr#"]);
			_date = Converter.ToDateTime(row["Datum"]);
			DateTime uhrzeit = Converter.ToDateTime(row["Uhrzeit"]);
			// Only the time of day from "Uhrzeit" is added to the "Datum" value; for example,
			// 14:30 added to a date at midnight gives that date at 14:30.
			_date = this.Datum.Add(uhrzeit.TimeOfDay);
			_gewicht = Converter.ToDouble(row["Gewicht"]);
			// The importer multiplies this value by 100 and truncates it to whole centimetres.
			_groesse = Converter.ToDouble(row["Große"]);
			_rz = Converter.ToInt32(row["Widerstand50"]);
			_xc = Converter.ToInt32(row["Reaktanz50"]);
		} // End of FremdExcelMessergebnisseInfo ctor

	}
}
