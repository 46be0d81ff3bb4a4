/*
 * Holds one dialysis measurement row. The DataRow constructor reads every column before
 * validating, so a missing birthdate or height raises DataExpectedException naming the field.
 * DialysisImporter uses that exception to decide whether to inherit data from the previous named
 * row. The other constructor builds such an inherited row and leaves filtration, the Rz and Xc
 * values and the dialysis type for the caller to set.
 */
using System;
using System.Data;

using BelvaLor.Exchange.Excel;
using BelvaLor.Info;
using BelvaLor.Utils;
using BelvaLor.Core;

namespace BelvaLor.Exchange.Excel.DialyseImport
{
	public class DialysisInfo
	{
		private string _name = string.Empty;
		private string _firstName = string.Empty;
		private SexEnum _sex;
		private int _height_cm;
		private DateTime _birthDate = DateTime.MinValue;
		private DateTime _measureDate = DateTime.MinValue;
		private double _weight_kg;
		private DialysisTypeEnum _dialysisType;
		private double _filtratmenge;
		private int _rzHF;
		private int _xcHF;	
		private int _rzFF;
		private int _xcFF;
		
		public DialysisInfo(string name, string vorname, DateTime birthdate, SexEnum sex, int height_cm, double weight_kg, DateTime measuredate)
		{
			_name = name;
			_firstName = vorname;
			_birthDate = birthdate;
			_sex = sex;
			_height_cm = height_cm;
			_weight_kg = weight_kg;
			_measureDate = measuredate;
		}


		public DialysisInfo(DataRow row)
		{
			int type = Converter.ToInt32(row["zeitpunkt"]);
			_name = Converter.ToString(row["Name"]);
			_firstName = Converter.ToString(row["Vorname"]);
			_birthDate = Converter.ToDateTime(row["Geb#-Dat"]);
			// Only 1 gives Male; any other value gives Female.
			if (1 == Converter.ToInt32(row["Geschlecht"]))
			{
				_sex = SexEnum.Male;
			}
			else
			{
				_sex = SexEnum.Female;
			}
			_height_cm = Converter.ToInt32(row["Größe (cm)"]);
			_weight_kg = Converter.ToDouble(row["Gewicht (kg)"]);
			_filtratmenge = Converter.ToDouble(row["Filtratmenge Steps(ml)"]); // ml => l
			// e.g. 2500 ml in the sheet is stored as 2.5.
			_filtratmenge = _filtratmenge/1000.0;
			_measureDate = Converter.ToDateTime(row["Datum/Uhrzeit"]);
			_rzHF = Converter.ToInt32(row["rz"]);
			_xcHF = Converter.ToInt32(row["xc"]);
			_rzFF = Converter.ToInt32(row["rz-ff"]);
			_xcFF = Converter.ToInt32(row["xc-ff"]);

			// Birthdate is required only when zeitpunkt is positive; height is always required.
			if(0<type && _birthDate == DateTime.MinValue)
			{
				// The exception message is just the field name; the importer appends its own
				// suffix when reporting it.
				throw new DataExpectedException("Geb.-Dat");
			}
			if (_height_cm == 0)
			{
				throw new DataExpectedException("Größe");
			}

			// Any value outside 1 to 3, including 0, maps to Without.
			switch(type) // referenz bei prae-post (1,2,3) bedeutet vorher, nachher, leertest
			{
				case 1:
					_dialysisType=DialysisTypeEnum.Before;
					break;
				case 2:
					_dialysisType=DialysisTypeEnum.After;
					break;
				case 3:
					_dialysisType=DialysisTypeEnum.While;
					break;
				default:
					_dialysisType=DialysisTypeEnum.Without;
					break;
			}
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

		public SexEnum Sex
		{
			get { return _sex; }
			set { _sex = value; }
		}

		public int Height_cm
		{
			get { return _height_cm; }
			set { _height_cm = value; }
		}

		public DateTime MeasureDate
		{
			get { return _measureDate; }
			set { _measureDate = value; }
		}

		public double Weight_kg
		{
			get { return _weight_kg; }
			set { _weight_kg = value; }
		}

		public DateTime Birthdate
		{
			get { return _birthDate; }
			set { _birthDate = value; }
		}

		public DialysisTypeEnum DialysisType
		{
			get { return _dialysisType; }
			set { _dialysisType = value;}
		}

		public double Filtratmenge
		{
			get { return _filtratmenge; }
			set { _filtratmenge = value; }
		}

		public int RzHF
		{
			get { return _rzHF; }
			set { _rzHF = value;}
		}

		public int XcHF
		{
			get { return _xcHF;}
			set { _xcHF = value; }
		}
		public int RzFF
		{
			get { return _rzFF; }
			set { _rzFF = value;}
		}

		public int XcFF
		{
			get { return _xcFF;}
			set { _xcFF = value; }
		}
	}
}
