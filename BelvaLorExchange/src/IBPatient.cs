/*
 * Copies one source patient row into public fields, mostly through the base Model converters, and
 * then derives Age and RealAge from the birth date. Most values are taken as read; the id, the
 * deleted flag, sex and print language get their own handling.
 */
using System;
using System.Data;
using BelvaLor.Info;

namespace BelvaLor.Exchange
{
  internal class IBPatient : Info.Model
  {
    #region Member
    public int PATIENT_ID;
    public short DELETED;
    public string titel;
    public string anschrift;
    public string plz;
    public string ort;
    public string telefon;
    public string fax;
    public short anz_messung;
    public double st_gew;
    public double st_groesse;
    public string bluthodr;
    public int DIABETES1;
    public int DIABETES2B;
    public int ER_CHOLESTERIN;
    public string schilddruese;
    public int ER_HARNSAEURE;
    public int ER_BLUTFETT;
    public string GESUNDHZST;
    public string allergien;
    public string medikament;
    public int anz_diaet;
    public double gewicht_w;
    public double uebgew_seit;
    public string uebgew_grund;
    public int FAM_UEBG_V;
    public int FAM_UEBG_M;
    public int FAM_UEBG_P;
    public int FAM_UEBG_B;
    public int FAM_UEBG_S;
    public double ZielBMI;
    public int calcfunction;
    public int gruppe_id;
    public string alkoho;
    public DateTime last_sta_inv;
    public DateTime auf_datum;
    public string verstopfung;
    public string e_mail;
    public DateTime last_inv;
    public string bemerk;
    public int pal;
    public DateTime geb_datum;
    public double zielgewicht;
    public SexEnum geschlecht;
    public int anz_sta_mes;
    public short herz_sch;
    public short defibrilator;
    public string name;
    public string vorname;
    public string print_lang;
    public int Age;
    public double RealAge;
    #endregion

    #region Konstruktor
    /// <summary>
    /// Creates a new instance of the BelvaLor.Exchange.IBPatient class
    /// </summary>
    /// <param name="row">Source data row.</param>
    public IBPatient(DataRow row)
    {
      // DBNull or non-numeric text in patient_id makes Int32.Parse throw, because
      // DBNull.ToString() returns an empty string.
      this.PATIENT_ID = Int32.Parse(row["patient_id"].ToString());
      // This is a direct cast rather than a converter, so the column must hold a boxed Int16;
      // DBNull or any other numeric type throws InvalidCastException.
      this.DELETED = (short)row["deleted"];
      this.titel = base.getString(row["titel"]);
      this.anschrift = base.getString(row["anschrift"]);
      this.plz = base.getString(row["plz"]);
      this.ort = base.getString(row["ort"]);
      this.telefon = base.getString(row["telefon"]);
      this.fax = base.getString(row["fax"]);
      this.anz_messung = base.getShort(row["anz_messung"]);
      this.st_gew = base.getDouble(row["st_gew"]);
      this.st_groesse = base.getDouble(row["st_groesse"]);
      this.bluthodr = base.getString(row["bluthodr"]);
      this.DIABETES1 = base.getInt(row["DIABETES1"]);
      this.DIABETES2B = base.getInt(row["DIABETES2B"]);
      this.ER_CHOLESTERIN = base.getInt(row["ER_CHOLESTERIN"]);
      this.schilddruese = base.getString(row["schilddruese"]);
      this.ER_HARNSAEURE = base.getInt(row["ER_HARNSAEURE"]);
      this.ER_BLUTFETT = base.getInt(row["ER_BLUTFETT"]);
      this.GESUNDHZST = base.getString(row["GESUNDHZST"]);
      this.allergien = base.getString(row["allergien"]);
      this.medikament = base.getString(row["medikament"]);
      this.anz_diaet = base.getInt(row["anz_diaet"]);
      this.gewicht_w = base.getDouble(row["gewicht_w"]);
      this.uebgew_seit = base.getDouble(row["uebgew_seit"]);
      this.uebgew_grund = base.getString(row["uebgew_grund"]);
      this.FAM_UEBG_V = base.getInt(row["FAM_UEBG_V"]);
      this.FAM_UEBG_M = base.getInt(row["FAM_UEBG_M"]);
      this.FAM_UEBG_P = base.getInt(row["FAM_UEBG_P"]);
      this.FAM_UEBG_B = base.getInt(row["FAM_UEBG_B"]);
      this.FAM_UEBG_S = base.getInt(row["FAM_UEBG_S"]);
      this.ZielBMI = base.getDouble(row["zielbmi"]);
      this.calcfunction = base.getInt(row["calcfunction"]);
      this.gruppe_id = base.getInt(row["gruppe_id"]);
      // The field alkoho is filled from the column named alkohol.
      this.alkoho = base.getString(row["alkohol"]);
      this.last_sta_inv = base.getDateTime(row["last_sta_inv"]);
      this.auf_datum = base.getDateTime(row["auf_datum"]);
      this.verstopfung = base.getString(row["verstopfung"]);
      this.e_mail = base.getString(row["e_mail"]);
      this.last_inv = base.getDateTime(row["last_inv"]);
      this.bemerk = base.getString(row["bemerk"]);
      this.pal = base.getInt(row["pal"]);
      this.geb_datum = base.getDateTime(row["geb_datum"]);
      this.zielgewicht = base.getDouble(row["zielgewicht"]);
      // Only exactly "M" gives Male; "m", an empty value and any other text give Female.
      this.geschlecht = base.getString(row["geschlecht"]) == "M" ? SexEnum.Male : SexEnum.Female;
      this.anz_sta_mes = base.getInt(row["anz_sta_mes"]);
      this.herz_sch = base.getShort(row["herz_sch"]);
      this.defibrilator = base.getShort(row["defibrilator"]);
      this.name = base.getString(row["name"]);
      this.vorname = base.getString(row["vorname"]);

      // If print_lang cannot be read, including when the column is absent, the language falls back
      // to "de", which mapLanguage turns into de-DE.
      try
      {
        this.print_lang = base.getString(row["print_lang"]);
      }
      catch
      {
        this.print_lang = "de";
      }
      // Both ages are derived from geb_datum, so they must be computed after that field is read
      // above.
      this.Age = Time.GetAge(this.geb_datum);
      this.RealAge = Time.GetRealAge(this.geb_datum);
    }
    #endregion
  }
}
