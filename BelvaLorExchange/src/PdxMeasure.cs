/*
 * Holds one row of the Paradox messung table. The constructor reads only id, patient_id,
 * sitzung_nr, datum, groesse, gewicht, xc and rz from the DataRow. Every other field keeps its
 * default of 0 unless a caller sets it through its property. PdxImporter reads Patient_id, Datum,
 * Gewicht, Groesse, Xc, Rz and Sitzung_nr when it creates measurements and updates patients.
 */
using System;
using System.Data;

using BelvaLor.Info;
using BelvaLor.Utils;


namespace BelvaLor.Exchange
{
	/// <summary>
	/// Summary description for PdxMeasure.
	/// </summary>
	public class PdxMeasure : Info.Model
	{
		#region fields
		#region private:
		/// <summary>
		/// Plain backing fields, each exposed unchanged by the matching property; no property
		/// validates or converts its value.
		/// </summary>
		private int _patient_id;
		private int _id;
		private int _sitzung_nr;
		private DateTime _datum;
		private double _groesse;
		private double _gewicht;
		/// <summary>
		/// _mima and every field from _pa down to _rdna are never filled from the row by the
		/// constructor.
		/// </summary>
		private int _mima;
		private int _xc;
		private int _rz;
		private double _pa;
		private double _ffm;
		private double _fm;
		private double _tbw;
		private double _ecw;
		private double _icw;
		private double _bcm;
		private double _zellanteil;
		private double _bmi;
		private double _ecm;
		private double _bcmi;
		private double _bmr;
		private double _dftage;
		private double _dfgewicht;
		private double _dfffm;
		private double _dffm;
		private double _dfecw;
		private double _dfbcm;
		private double _dfecm;
		private double _dltage;
		private double _dlgewicht;
		private double _dlffm;
		private double _dlfm;
		private double _dlecw;
		private double _dlecm;
		private double _dltbw;
		private double _dlbcm;
		private double _ecwpercent;
		private double _icwpercent;
		private double _bcmpercent;
		private double _ecmpercent;
		private double _tbwpercent;
		private double _fmpercent;
		private double _ffmpercent;
		private double _dftbw;
		private double _ecmdivbcm;
		private int _calcfunction;
		private double _ffmk;
		private double _fmk;
		private double _dfffmk;
		private double _dffmk;
		private double _dlffmk;
		private double _dlfmk;
		private double _fmkpercent;
		private double _ffmkpercent;
		private double _rdna;
		#endregion 

		#region properties
		/// <summary>
		/// Source patient id; the importer maps it to a target patient through the import
		/// references recorded during patient import.
		/// </summary>
		public int Patient_id
		{
			get { return _patient_id;}
			set { _patient_id = value;}
		}
		public int Id
		{
			get { return _id;}
			set { _id = value;}
		}
		/// <summary>
		/// Session number; the importer turns 0 into 1 when it creates the measurement.
		/// </summary>
		public int Sitzung_nr
		{
			get { return _sitzung_nr;}
			set { _sitzung_nr = value;}
		}
		/// <summary>
		/// Together with the target patient key, decides whether the measurement already exists, in
		/// which case the importer creates no new measurement.
		/// </summary>
		public DateTime Datum
		{
			get { return _datum;}
			set { _datum = value;}
		}
		/// <summary>
		/// Height as stored in the source; the importer multiplies it by 100, so 1.75 is saved as
		/// 175.
		/// </summary>
		public double Groesse
		{
			get { return _groesse;}
			set { _groesse = value;}
		}
		/// <summary>
		/// Weight passed unchanged to the target-weight calculation and to the created measurement.
		/// </summary>
		public double Gewicht
		{
			get { return _gewicht;}
			set { _gewicht = value;}
		}
		public int Mima
		{
			get { return _mima;}
			set { _mima = value;}
		}
		/// <summary>
		/// The importer casts this to short before storage, so values beyond the short range wrap.
		/// </summary>
		public int Xc
		{
			get { return _xc;}
			set { _xc = value;}
		}
		/// <summary>
		/// Gets the same short cast as Xc; both also feed the target-weight calculation.
		/// </summary>
		public int Rz
		{
			get { return _rz;}
			set { _rz = value;}
		}
		/// <summary>
		/// None of the properties from Pa onward are read by PdxImporter.
		/// </summary>
		public double Pa
		{
			get { return _pa;}
			set { _pa = value;}
		}
		public double Ffm
		{
			get { return _ffm;}
			set { _ffm = value;}
		}
		public double Fm
		{
			get { return _fm;}
			set { _fm = value;}
		}
		public double Tbw
		{
			get { return _tbw;}
			set { _tbw = value;}
		}
		public double Ecw
		{
			get { return _ecw;}
			set { _ecw = value;}
		}
		public double Icw
		{
			get { return _icw;}
			set { _icw = value;}
		}
		public double Bcm
		{
			get { return _bcm;}
			set { _bcm = value;}
		}
		public double Zellanteil
		{
			get { return _zellanteil;}
			set { _zellanteil = value;}
		}
		public double Bmi
		{
			get { return _bmi;}
			set { _bmi = value;}
		}
		public double Ecm
		{
			get { return _ecm;}
			set { _ecm = value;}
		}
		public double Bcmi
		{
			get { return _bcmi;}
			set { _bcmi = value;}
		}
		public double Bmr
		{
			get { return _bmr;}
			set { _bmr = value;}
		}
		public double Dftage
		{
			get { return _dftage;}
			set { _dftage = value;}
		}
		public double Dfgewicht
		{
			get { return _dfgewicht;}
			set { _dfgewicht = value;}
		}
		public double Dfffm
		{
			get { return _dfffm;}
			set { _dfffm = value;}
		}
		public double Dffm
		{
			get { return _dffm;}
			set { _dffm = value;}
		}
		public double Dfecw
		{
			get { return _dfecw;}
			set { _dfecw = value;}
		}
		public double Dfbcm
		{
			get { return _dfbcm;}
			set { _dfbcm = value;}
		}
		public double Dfecm
		{
			get { return _dfecm;}
			set { _dfecm = value;}
		}
		public double Dltage
		{
			get { return _dltage;}
			set { _dltage = value;}
		}
		public double Dlgewicht
		{
			get { return _dlgewicht;}
			set { _dlgewicht = value;}
		}
		public double Dlffm
		{
			get { return _dlffm;}
			set { _dlffm = value;}
		}
		public double Dlfm
		{
			get { return _dlfm;}
			set { _dlfm = value;}
		}
		public double Dlecw
		{
			get { return _dlecw;}
			set { _dlecw = value;}
		}
		public double Dlecm
		{
			get { return _dlecm;}
			set { _dlecm = value;}
		}
		public double Dltbw
		{
			get { return _dltbw;}
			set { _dltbw = value;}
		}
		public double Dlbcm
		{
			get { return _dlbcm;}
			set { _dlbcm = value;}
		}
		public double Ecwpercent
		{
			get { return _ecwpercent;}
			set { _ecwpercent = value;}
		}
		public double Icwpercent
		{
			get { return _icwpercent;}
			set { _icwpercent = value;}
		}
		public double Bcmpercent
		{
			get { return _bcmpercent;}
			set { _bcmpercent = value;}
		}
		public double Ecmpercent
		{
			get { return _ecmpercent;}
			set { _ecmpercent = value;}
		}
		public double Tbwpercent
		{
			get { return _tbwpercent;}
			set { _tbwpercent = value;}
		}
		public double Fmpercent
		{
			get { return _fmpercent;}
			set { _fmpercent = value;}
		}
		public double Ffmpercent
		{
			get { return _ffmpercent;}
			set { _ffmpercent = value;}
		}
		public double Dftbw
		{
			get { return _dftbw;}
			set { _dftbw = value;}
		}
		public double Ecmdivbcm
		{
			get { return _ecmdivbcm;}
			set { _ecmdivbcm = value;}
		}
		public int Calcfunction
		{
			get { return _calcfunction;}
			set { _calcfunction = value;}
		}
		public double Ffmk
		{
			get { return _ffmk;}
			set { _ffmk = value;}
		}
		public double Fmk
		{
			get { return _fmk;}
			set { _fmk = value;}
		}
		public double Dfffmk
		{
			get { return _dfffmk;}
			set { _dfffmk = value;}
		}
		public double Dffmk
		{
			get { return _dffmk;}
			set { _dffmk = value;}
		}
		public double Dlffmk
		{
			get { return _dlffmk;}
			set { _dlffmk = value;}
		}
		public double Dlfmk
		{
			get { return _dlfmk;}
			set { _dlfmk = value;}
		}
		public double Fmkpercent
		{
			get { return _fmkpercent;}
			set { _fmkpercent = value;}
		}
		public double Ffmkpercent
		{
			get { return _ffmkpercent;}
			set { _ffmkpercent = value;}
		}
		public double Rdna
		{
			get { return _rdna;}
			set { _rdna = value;}
		}



		#endregion 
		#endregion

		#region ctor
		/// <summary>
		/// Every column named below must exist in the row's table; DataRow throws ArgumentException
		/// for an unknown column name. Columns not named here are ignored.
		/// </summary>
		public PdxMeasure(DataRow row)
		{
			//table measurement
			this._id = int.Parse(row["id"].ToString());
			// Like id above, patient_id goes through int.Parse on its string form, so a DBNull or
			// non-numeric value throws FormatException.
			this._patient_id = int.Parse(row["patient_id"].ToString());
			// The remaining columns go through Converter instead of int.Parse.
			this._sitzung_nr = Converter.ToInt(row["sitzung_nr"]);
			this._datum = Converter.ToDateTime(row["datum"]);
			this._groesse = Converter.ToDouble(row["groesse"]);
			this._gewicht = Converter.ToDouble(row["gewicht"]);
			this._xc = Converter.ToInt(row["xc"]);
			this._rz = Converter.ToInt(row["rz"]);
		}
		#endregion

	}
}
