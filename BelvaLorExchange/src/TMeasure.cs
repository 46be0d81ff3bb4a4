/*
 * Holds one measurement row read from a DataTable, joining the date column with the time of day of
 * the time column into one DateTime.
 */
using System;
using System.Data;
using BelvaLor.Info;
using BelvaLor.Utils;

namespace BelvaLor.Exchange
{
    public class TMeasure : BelvaLor.Info.Model
    {
        public int			MeasureID;
        public DateTime		Date;
        public double			Weight;
        public double			Height;
        public double			Rz;
        public double			Xc;

        #region ctor
        public TMeasure(DataRow row)
        {
            // Holds the IDPaziente column, which ToniImporter uses to find the measure's patient.
            MeasureID	= int.Parse(row["IDPaziente"].ToString());
            Date		= Converter.ToDateTime(row["Data"]);
            DateTime time = Converter.ToDateTime(row["Ora"]);
            // Only the time part of Ora is added: a Data value at midnight plus an Ora of 14:05
            // gives that day at 14:05.
            Date = Date.Add(time.TimeOfDay);
            Weight	= Converter.ToDouble(row["Peso"]);
            Height	= Converter.ToDouble(row["ALTEZZA"]);
            Rz		= Converter.ToDouble(row["RZ"]);
            Xc		= Converter.ToDouble(row["XC"]);
        }
        #endregion
    }
}
