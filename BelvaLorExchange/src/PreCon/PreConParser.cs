/*
 * Builds typed records from database rows: PcMeasure holds one measurement per row and PcPatient
 * holds one participant per row. Each constructor reads named columns, converting and trimming
 * them through helpers inherited from Info.Model. Where a primary column is blank, a second column
 * is used instead.
 */
using System;
using System.Data;
using System.Data.OleDb;


using BelvaLor.Core.Logging;
using BelvaLor.Info;

namespace BelvaLor.Exchange.PreCon
{
    class PcMeasure : Info.Model
    {
        public int FK_TN;
        public DateTime Datum;
        public double Gewicht;
        public double Groesse;
        public double Rz;
        public double Xc;
        public double Sitzung;

        /// <summary>
        /// Parses fktn with int.Parse, so a row whose fktn is not integer text throws instead of
        /// producing a record.
        /// </summary>
        public PcMeasure( DataRow row )
            : base()
        {
            this.FK_TN = int.Parse(row["fktn"].ToString());
            this.Datum = getDateTime(row["datum"]);
            DateTime uhrzeit = getDateTime(row["uhrzeit"]);

            // Only the time of day from uhrzeit is added, and its date part is dropped. For
            // example, datum at midnight on a day plus an uhrzeit of 14:30 gives 14:30 on that
            // same day.
            this.Datum = this.Datum.Add(uhrzeit.TimeOfDay);
            this.Gewicht = getDouble(row["gewicht"]);
            this.Groesse = getDouble(row["groesse"]);
            // Scales the stored height by 100, so 1.75 becomes 175.0.
            this.Groesse *= 100.0;
            this.Rz = getDouble(row["widerstand50"]);
            this.Xc = getDouble(row["reaktanz50"]);
            this.Sitzung = getDouble(row["neustart"]);
        }
    }

    class PcPatient : Info.Model
    {
        public int LfdNr;
        public string Name;
        public string Vorname;
        public DateTime GebDat;
        public string Strasse;
        public string Plz;
        public string Ort;
        public string Telefon;
        public string Fax;
        public string EMail;
        public SexEnum Geschlecht;
        public int AnzMes;
        public string Kennung;
        public DateTime ErsterBesuch;

        public PcPatient( DataRow row )
            : base()
        {

            // Laden der daten des TN
            this.LfdNr = int.Parse(row["LfdNr"].ToString());
            this.Name = trim(getString(row["Name"]), 20);
            this.Vorname = trim(getString(row["Vorname"]), 20);
            this.GebDat = getDateTime(row["GebDat"]);
            this.Strasse = getString(row["Strasse"]);
            this.Plz = trim(getString(row["PLZ"]), 5);
            this.Ort = trim(getString(row["Ort"]), 50);
            this.Telefon = trim(getString(row["Telefon"]), 30);

            // A Telefon that is empty or only whitespace is replaced by the Mobil column, trimmed
            // to the same 30 characters.
            if (0 == this.Telefon.Trim().Length)
            {
                this.Telefon = trim(getString(row["Mobil"]), 30);
            }
            this.Fax = trim(getString(row["Fax"]), 30);
            this.EMail = trim(getString(row["EMail"]), 60);
            // The unboxing cast requires the column to hold a short, so any other boxed type
            // throws. A value of 0 maps to Male and every other value maps to Female.
            this.Geschlecht = (short)row["Geschlecht"] == 0 ? SexEnum.Male : SexEnum.Female;
            this.AnzMes = getInt(row["AnzMes"]);
            this.Kennung = getString(row["Kennung"]);
            this.ErsterBesuch = getDateTime(row["ErsterBesuch"]);

            // A MinValue result for ErsterBesuch is treated as missing, and ErstMessung is used in
            // its place.
            if (DateTime.MinValue == this.ErsterBesuch)
            {
                this.ErsterBesuch = getDateTime(row["ErstMessung"]);
            }
        }
    }
}
