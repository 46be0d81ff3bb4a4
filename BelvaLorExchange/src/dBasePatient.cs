/*
 * Holds one STAMM.DBF master row, read entirely in the constructor, with its text fields trimmed.
 * The importer uses GEBURT, ALTER and ERSTE to decide whether a birthdate is known or can be
 * derived, then writes the derived value back into GEBURT, and splits ORT into postcode and city.
 */
using System;
using System.Data;
using BelvaLor.Info;
using BelvaLor.Utils;

namespace BelvaLor.Exchange
{
	/// <summary>
	/// Patientendaten (Stammsatz)
	/// </summary>
  public class dBasePatient
	{
    #region attribute
    private int _patnr;
    private string _geschlecht;
    private string _name;
    private string _vorname;
    private int _alter;
    private DateTime _geburt;
    private string _strasse;
    private string _ort;
    private DateTime _erste;
    private string _kennung;
    #endregion

    #region properties
    public int PATNR { get { return _patnr; } set { _patnr = value; } }
    public string NAME { get { return _name; } set { _name = value; } }
    public string VORNAME { get { return _vorname; } set { _vorname = value; } }
    public int ALTER { get { return _alter; } set { _alter = value; } }
    public DateTime GEBURT { get { return _geburt; } set { _geburt = value; } }
    public string GESCHLECHT { get { return _geschlecht; } set { _geschlecht = value; } }
    public string STRASSE { get { return _strasse; } set { _strasse = value; } }
    public string ORT { get { return _ort; } set { _ort = value; } }
    public DateTime ERSTE { get { return _erste; } set { _erste = value; } }
    public string KENNUNG { get { return _kennung; } set { _kennung = value; } }
    #endregion

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="row">Datenzeile aus DBFNet-DataSet STAMM</param>
    public dBasePatient(DataRow row)
		{
      // int.Parse throws on an empty or non-numeric patnr, so such a row makes
      // listPatientsWithMeasure fail.
      _patnr = int.Parse(row["patnr"].ToString());
			_name = Converter.ToString(row["name"]).Trim();
			_vorname = Converter.ToString(row["vorname"]).Trim();
			_alter = Converter.ToInt32(row["alter"]);
			// The importer treats DateTime.MinValue here as an unknown birthdate.
			_geburt = Converter.ToDateTime(row["geburt"]);
			// Read with ToString rather than Converter; a DBNull value gives an empty string,
			// which the importer maps to female.
			_geschlecht = row["geschlecht"].ToString().Trim();
			_strasse = Converter.ToString(row["strasse"]).Trim();
			_ort = Converter.ToString(row["ort"]).Trim();
			_erste = Converter.ToDateTime(row["erste"]);
			_kennung = Converter.ToString(row["kennung"]).Trim();
		}
	}
}
