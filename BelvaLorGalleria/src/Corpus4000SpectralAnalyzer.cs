using System;
using BelvaLor.Info;

namespace BelvaLor.Galleria
{
    public partial class Corpus4000SpectralAnalyzer
    {
        public static string MeterTypeName { get; set; }

        /// <summary>
        /// Any 'F' in the line makes it a value row. The channel is the number before the first
        /// colon, or the whole first segment when the line starts with a colon. Lines without 'F'
        /// return null.
        /// </summary>
        public static SValueInfo GetValueFromLine(String line)
        {
            //line: 1: F:  7745.4 Hz  CH: Zt        30.1 kOhm  R Skin:  621.0  X Skin:    8.1 ~  R LM:  705.1  X LM:    8.8
            //line: @1: F:   576.5 Hz  CH: MP      517.5 mV  a=  0.3   RZ:  862.5 ~  XC:  -70.5 Arg:   4.7  <NA>\

            SValueInfo val = null;
            line = line.Trim();

            if (0 <= line.ToUpper().IndexOf('F'))
            {
                // A line such as "1: F: ..." has the channel text in the segment at index 0;
                // only a line starting with a colon takes it from the segment at index 1.
                var channelPos = (0 == line.IndexOf(':')) ? 1 : 0;

                    val = new SValueInfo
                    {
                        Channel = Convert.ToInt32(line.Split(':')[channelPos].Trim()),
                        FHz = getRawFromSpectralLine(line),
                        RZ = getValueToKeyFromSpectralLine(line, "RZ"),
                        a = getValueToKeyFromSpectralLine(line, "a"),
                        XC = getValueToKeyFromSpectralLine(line, "XC"),
                        Arg = getValueToKeyFromSpectralLine(line, "Arg"),
                        PhmV = getValueFromSpectralLine(line, "MP"),
                        Typ = getTypeFromSpectralLine(line),
                    };
            }

            return val;
        }

        public static double PaMax { get; internal set; }
        public static int ChMax { get; internal set; }
        public static int FMax { get; internal set; }

        public static bool IsSummary { get; internal set; }

        #region helper 

        /// <summary>
        /// Clears all static parser state shared by every caller; these values are process-wide,
        /// not per device.
        /// </summary>
        private static void reset()
        {
            MeterTypeName = "";
            IsSummary = false;
            PaMax = 0;
            ChMax = 0;
            FMax = 0;
        }

        #endregion helper
    }
}
