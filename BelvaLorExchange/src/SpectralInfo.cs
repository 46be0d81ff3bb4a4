/*
 * Turns one row of a spectral device's data table into typed patient, measurement and channel
 * values. The constructor reads each field from a named column through Converter. When no
 * birthdate can be read, it derives one from the age column. Only the Datum/Uhrzeit column is
 * checked explicitly; any other missing column makes the DataRow indexer throw ArgumentException.
 * The constructor does not fill Rh1, Xh1, Rh2 or Xh2, so they stay 0.
 */
using System;
using System.Data;

using BelvaLor.Core;
using BelvaLor.Info;
using BelvaLor.Utils;

namespace BelvaLor.Exchange
{
    /// <summary>
    /// The record-format, that comes form the spektral-device.<br/>
    /// Provides datahiding.
    /// </summary>
    internal class SpectralInfo        
    {
        
        #region Datahiding

        //spektral
        public String Name { get; set; }

        public String Firstname { get; set; }

        public DateTime Birthdate { get; set; }

        public Int32 Age { get; set; }

        public BelvaLor.Info.SexEnum Sex { get; set; }

        public Double Bmi { get; set; }

        public Guid Id { get; set; }

        public Guid Pid { get; set; }

        public DateTime MeasureDate { get; set; }

        /// <summary>
        /// The PaMax and FMax indices 0 to 3 follow the channel numbers of MapNameToChannel: RA-RF,
        /// RA-LA, RF-LF and LA-LF.
        /// </summary>
        public Double PaMax0 { get; set; }

        public Int32 FMax0 { get; set; }

        public Double PaMax1 { get; set; }

        public Int32 FMax1 { get; set; }

        public Double PaMax2 { get; set; }

        public Int32 FMax2 { get; set; }

        public Double PaMax3 { get; set; }

        public Int32 FMax3 { get; set; }


        public Double Gewicht { get; set; }
        public Int32 Groesse { get; set; }

        // RAW-Data

        public Guid Mid { get; set; }
        public Int32 F { get; set; }
        /// <summary>
        /// Holds the number produced by MapNameToChannel, not the name read from the row.
        /// </summary>
        public int Ch { get; set; }
        public double Rz { get; set; }
        public double Xc { get; set; }
        public double Rh1 { get; set; }
        public double Xh1 { get; set; }
        public double Rh2 { get; set; }
        public double Xh2 { get; set; }

        #endregion

        public SpectralInfo(DataRow row)
        {
            // Names the column holding the measurement date and time. A row without this column is
            // rejected before anything else is read.
            const String tableName = "Datum/Uhrzeit";

            if( ! row.Table.Columns.Contains(tableName))
            {
                throw new Core.BelvaLorException("Tabelle '"+tableName+"' nicht vorhanden.");
            }


            this.MeasureDate = Converter.ToDateTime(row[tableName]);
            // A value that converts to DateTime.MinValue counts as missing.
            if (DateTime.MinValue == this.MeasureDate)
            {
                throw new ArgumentException("Date of measure expected.");
            }

            this.Name = Converter.ToString(row["name"]);
            this.Firstname = Converter.ToString(row["vorname"]);

            try
            {
                this.Birthdate = Converter.ToDateTime(row["geb-datum"]);
                Int32 age = Time.GetAge(this.Birthdate);
                // A birthdate that lies in the future gives a negative age and is moved back 100
                // years.
                if (0 > age)
                {
                    Birthdate = Birthdate.AddYears(-100);
                }
            }
            catch (Exception) 
            {
                // Any conversion failure is treated like a missing birthdate and is handled by the
                // age fallback below.
                this.Birthdate = DateTime.MinValue;
            }
            if (DateTime.MinValue == this.Birthdate)
            {                
                this.Age = Converter.ToInt32(row["alter"]);
                if (0 >= this.Age)
                {
                    throw new ArgumentException("Birthdate or Age excepted");
                }
                // The age column must be positive, or the row is rejected. Age 40 gives a
                // birthdate on the measurement day 40 years earlier.
                this.Birthdate = this.MeasureDate.AddYears(-1 * this.Age);
            }
            
            // Only M, in either letter case, gives Male; every other value, including empty, gives
            // Female.
            this.Sex = "M" == Converter.ToString(row["geschlecht"]).ToUpper()
                                ? //if
                                SexEnum.Male
                                : //else
                               SexEnum.Female;

            this.Id = Converter.ToGuid(row["Id"]);
            this.Pid = Converter.ToGuid(row["Pid"]);
                        
            this.PaMax0 = Converter.ToDouble(row["PaMax RA-RF"]);
            this.FMax0 = Converter.ToInt32(row["FMax RA-RF"]);

            this.PaMax1 = Converter.ToDouble(row["PaMax RA-LA"]);
            this.FMax1 = Converter.ToInt32(row["FMax RA-LA"]);

            this.PaMax2 = Converter.ToDouble(row["PaMax RF-LF"]);
            this.FMax2 = Converter.ToInt32(row["FMax RF-LF"]);

            this.PaMax3 = Converter.ToDouble(row["PaMax LA-LF"]);
            this.FMax3 = Converter.ToInt32(row["FMax LA-LF"]);

            this.Gewicht = Converter.ToDouble(row["gewicht"]);
            this.Groesse = Converter.ToInt32(row["groesse"]);

            this.Mid = Converter.ToGuid(row["mid"]);
            this.F = Converter.ToInt32(row["F"]);
            
            String channel = Converter.ToString(row["Ch"]);
            this.Ch = MapNameToChannel(channel);
            this.Rz = Converter.ToDouble(row["Rz"]);
            this.Xc = Converter.ToDouble(row["Xc"]);
        }

        /// <summary>
        /// Unknown names, including null, match no case and return 0, the same channel as RA-RF.
        /// </summary>
        public static Int32 MapNameToChannel(String channelName)
        {
            Int32 ch = 0;
            switch (channelName)
            {
                case "RA-RF":
                    ch = 0;
                    break;
                case "RA-LA":
                    ch = 1;
                    break;
                case "RF-LF":
                    ch = 2;
                    break;
                case "LA-LF":
                    ch = 3;
                    break;
                case "RA-LF":
                    ch = 4;
                    break;
                case "RF-LA":
                    ch = 5;
                    break;                
            }
            return ch;
        }
    }    
}
