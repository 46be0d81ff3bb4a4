/*
 * Represents one measurement of a patient, loaded from a DataRow or created empty with a new key.
 * The six Ch properties are not stored. Each read searches SValues for the entry at frequency 50
 * on a fixed channel number from 0 to 5 and copies its checksum, Rz, Xc and Pa into a new
 * ChannelInfo. SValues must therefore be filled before the channel properties mean anything.
 */
using System;
using System.Data;
using BelvaLor.Utils;
using System.Linq;
using CheckSum = System.Tuple<int, double, double, double>;


namespace BelvaLor.Info
{
    /// <summary>
    /// Summary description for SMeasureInfo.
    /// </summary>
    public class SMeasureInfo
    {

        public Guid SmeasurePk { get; set; }
        public Guid PatientFk { get; set; }
        public DateTime SmeasureDate { get; set; }
        public double Weight { get; set; }
        public int Height { get; set; }
        public double PaMax0 { get; set; }
        public double FMax0 { get; set; }
        public double PaMax1 { get; set; }
        public double FMax1 { get; set; }
        public double PaMax2 { get; set; }
        public double FMax2 { get; set; }
        public double PaMax3 { get; set; }
        public double FMax3 { get; set; }
        public string MeterTypeName { get; set; }

        /// <summary>
        /// Channel numbers are fixed per property: ChRarb 0, ChRala 1, ChLbrb 2, ChLalb 3, ChRalb
        /// 4, ChLarb 5.
        /// </summary>
        public ChannelInfo ChRarb
        {
            get { return this.getChannelInformations(0); }
        }
        public ChannelInfo ChRala
        {
            get { return this.getChannelInformations(1); }
        }
        public ChannelInfo ChLbrb
        {
            get { return this.getChannelInformations(2); }
        }
        public ChannelInfo ChLalb
        {
            get { return this.getChannelInformations(3); }
        }
        public ChannelInfo ChRalb
        {
            get { return this.getChannelInformations(4); }
        }
        public ChannelInfo ChLarb
        {
            get { return this.getChannelInformations(5); }
        }

        /// <summary>
        /// Starts empty. While it stays empty, every channel property returns all zeros.
        /// </summary>
        public SValueCollection SValues = new SValueCollection();

        public SMeasureInfo()
        {
            // A new measurement gets its own key. The row constructor overwrites it with the
            // stored one.
            this.SmeasurePk = Guid.NewGuid();
        }

        public SMeasureInfo(DataRow row)
            : this()
        {

            this.SmeasurePk = Converter.ToGuid(row["SMeasure_pk"]);
            this.PatientFk = Converter.ToGuid(row["Patient_fk"]);
            this.SmeasureDate = Converter.ToDateTime(row["SMeasureDate"]);

            this.Weight = Converter.ToDouble(row["Weight"]);
            this.Height = Converter.ToInt(row["Height"]);
            this.PaMax0 = Converter.ToDouble(row["PaMax0"]);
            this.FMax0 = Converter.ToDouble(row["FMax0"]);
            this.PaMax1 = Converter.ToDouble(row["PaMax1"]);
            this.FMax1 = Converter.ToDouble(row["FMax1"]);
            this.PaMax2 = Converter.ToDouble(row["PaMax2"]);
            this.FMax2 = Converter.ToDouble(row["FMax2"]);
            this.PaMax3 = Converter.ToDouble(row["PaMax3"]);
            this.FMax3 = Converter.ToDouble(row["FMax3"]);
            try
            {
                this.MeterTypeName = Converter.ToString(row["MeterTypeName"]);
            }
            catch
            {
                // Any exception while reading the column, including a missing column, gives
                // "RX4000".
                this.MeterTypeName = "RX4000";
            }
        }

        private ChannelInfo getChannelInformations(int channelNumber)
        {
            // Only values with F == 50 on the requested channel count, and the first match wins.
            // The tuple order is (Chk, Rz, Xc, Pa), which the Item1 to Item4 mapping below relies
            // on.
            CheckSum sValue = SValues.Where(m => m.F == 50 && m.Ch == channelNumber).Select(m => new CheckSum(m.Chk, m.Rz, m.Xc, m.Pa)).FirstOrDefault();

            ChannelInfo cInfo = new ChannelInfo() { Rz = 0, Xc = 0, Pa = 0, Checksum = 0 };
            // CheckSum is a Tuple class, so FirstOrDefault returns null when nothing matches. The
            // zeroed ChannelInfo is then returned.
            if (sValue != null)
            {
                cInfo = new ChannelInfo() { Rz = sValue.Item2, Xc = sValue.Item3, Pa = sValue.Item4, Checksum = sValue.Item1 };
            }

            return cInfo;
        }

    }
}
