/*
 * Holds one MESS.DBF row, converted in the constructor into patient number, measurement date and
 * time as separate values, height in metres, weight in kilograms, and the two readings w50 and
 * reakt. The importer matches these rows to patients through PATNR.
 */
using System;
using System.Data;
using BelvaLor.Framework;
using BelvaLor.Utils;

namespace BelvaLor.Exchange
{
	/// <summary>
	/// Messung (Bioelektrik + Größe & Gewicht)
	/// </summary>
	public class dBaseMeasure
	{
    #region attribute
    private int _patnr;
    private DateTime _messdat;
    private DateTime _messzeit;
    private double _groesse_m;
    private double _gewicht_kg;
    private int _w50;
    private int _reakt;
    #endregion

    #region properties
    public int PATNR { get { return _patnr; } set { _patnr = value; } }
    public DateTime MESSDAT { get { return _messdat; } set { _messdat = value; } }
    public DateTime MESSZEIT { get { return _messzeit; } set { _messzeit = value; } }
    public double GROESSE { get { return _groesse_m; } set { _groesse_m = value; } }
    public double GEWICHT_KG { get { return _gewicht_kg; } set { _gewicht_kg = value; } }
    public int REAKT { get { return _reakt; } set { _reakt = value; } }
    public int W50 { get { return _w50; } set { _w50 = value; } }
    #endregion
		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="row">Datenzeile aus DBFNet-DataSet MESSUNGEN</param>
		public dBaseMeasure(DataRow row)
		{
			// int.Parse throws on an empty or non-numeric patnr, so such a row stops the import.
			_patnr = int.Parse(row["patnr"].ToString());
			_messdat = Converter.ToDateTime(row["messdat"]);
			_messzeit = Converter.ToDateTime(row["messzeit"]);
			// The stored number is divided by 100: 176 becomes 1.76.
			_groesse_m = Converter.ToDouble(row["groesse_m"]) / 100d;   // Angabe in Meter
			// The stored number is divided by 10 and rounded to one decimal: 725 becomes 72.5.
			_gewicht_kg = Mathematics.CommercialRound(Converter.ToDouble(row["gewicht_kg"]) / 10d, 1); // Angabe in kg
			_reakt = Converter.ToInt(row["reakt"]);
			_w50 = Converter.ToInt(row["w50"]);
		}
	}
}
