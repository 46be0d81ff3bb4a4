/*
 * Holds one set of metabolic readings for a patient: a numeric key, the patient's Guid, a date,
 * seven int readings and two double readings, with no logic beyond storing them. It can be built
 * empty and filled through the properties, built from explicit values, or filled from a DataRow
 * whose columns are named like the fields in lower case. The DataRow constructor has no try/catch,
 * so a column the table lacks makes the DataRow indexer throw ArgumentException straight out of
 * the constructor.
 */
using System;
using System.Data;

using BelvaLor.Utils;

namespace BelvaLor.Info
{
	/// <summary>
	/// MetabolicParameters の概要の説明です。
	/// </summary>
	public class MetabolicInfo
	{
		private uint		_metabolic_key;
		private System.DateTime	_datum;
		private int			_bellylength;
		private	int			_gesamtcholesterin;
		private int			_hdl;
		private int			_triglyceride;
		private int			_blutzucker;
		private int			_blutdruck1;
		private int			_blutdruck2;
		private double		_leptin;
		private double		_adiponektin;


		#region プロパティ
		public uint Metabolic_key
		{
			get { return _metabolic_key; }
			set { _metabolic_key = value; }
		}

		public System.Guid Patient_FK
		{
			get;
			set;
		}

		public System.DateTime Datum
		{
			get { return _datum; }
			set { _datum = value; }
		}

		public int Bellylength
		{
			get { return _bellylength; }
			set { _bellylength = value; }
		}

		public int Gesamtcholesterin
		{
			get { return _gesamtcholesterin; }
			set { _gesamtcholesterin = value; }
		}

		public int Hdl
		{
			get { return _hdl; }
			set { _hdl = value; }
		}

		public int Triglyceride
		{
			get { return _triglyceride; }
			set { _triglyceride = value; }
		}

		public int Blutzucker
		{
			get { return _blutzucker; }
			set { _blutzucker = value; }
		}

		public int Blutdruck1
		{
			get { return _blutdruck1; }
			set { _blutdruck1 = value; }
		}

		public int Blutdruck2
		{
			get { return _blutdruck2; }
			set { _blutdruck2 = value; }
		}

		public double Leptin
		{
			get { return _leptin; }
			set { _leptin = value; }
		}

		public double Adiponektin
		{
			get { return _adiponektin; }
			set { _adiponektin = value; }
		}
		#endregion


		#region コンストラクタ
		public MetabolicInfo()
		{
		}


		/// <summary>
		/// Takes every value except the key, which starts at 0 and stays 0 until Metabolic_key is
		/// set.
		/// </summary>
		public MetabolicInfo
		(
			System.Guid			patient_fkey,
			System.DateTime		datum,
			int					bellylength,
			int					gesamtcholesterin,
			int					hdl,
			int					triglyceride,
			int					blutzucker,
			int					blutdruck1,
			int					blutdruck2,
			double				leptin,
			double				adiponektin
		)
		{
			_metabolic_key = 0;
		    Patient_FK = patient_fkey;
			_datum = datum;
			_bellylength = bellylength;
			_gesamtcholesterin = gesamtcholesterin;
			_hdl = hdl;
			_triglyceride = triglyceride;
			_blutzucker = blutzucker;
			_blutdruck1 = blutdruck1;
			_blutdruck2 = blutdruck2;
			_leptin = leptin;
			_adiponektin = adiponektin;
		}


		public MetabolicInfo( DataRow row )
		{
			// The key is parsed from the value's text, so the column must hold a whole number from
			// 0 to uint.MaxValue. DBNull yields an empty string, and uint.Parse throws on that, as
			// it does on -1.
			_metabolic_key = uint.Parse( row["metabolic_key"].ToString() );
		    Patient_FK = Converter.ToGuid(row["patient_fk"]);
            _datum = Converter.ToDateTime(row["datum"]);
            _bellylength = Converter.ToInt32(row["bellylength"]);
            _gesamtcholesterin = Converter.ToInt32(row["gesamtcholesterin"]);
            _hdl = Converter.ToInt32(row["hdl"]);
            _triglyceride = Converter.ToInt32(row["triglyceride"]);
            _blutzucker = Converter.ToInt32(row["blutzucker"]);
            _blutdruck1 = Converter.ToInt32(row["blutdruck1"]);
            _blutdruck2 = Converter.ToInt32(row["blutdruck2"]);
            _leptin = Converter.ToDouble(row["leptin"]);
            _adiponektin = Converter.ToDouble(row["adiponektin"]);
		}
		#endregion
	}
}
