/*
 * Parses device output one line at a time into SValueInfo records, keeping all parser state in
 * static members. GetValueFromLine sorts each line into end marker, firmware text, channel summary
 * or data line. Firmware text accumulates in MeterTypeName, and summary lines set ChMax, PaMax and
 * FMax. Data lines are read at fixed character positions and checked against a checksum. Because
 * the state is shared, calls for different devices or threads must not interleave.
 */
using System;
using BelvaLor.Core;
using BelvaLor.Info;
using BelvaLor.Galleria;
using BelvaLor.Core.Logging;
using BelvaLor.Framework;
using BelvaLor.Utils;

namespace BelvaLor.Galleria
{
    public static class Corpus4000SpectralAnalyzer
    {
        #region private fields
        /// <summary>
        /// The line being parsed; the private helpers read it rather than taking a parameter.
        /// </summary>
        private static string _line;
        #endregion

        #region public static properties

        public static bool IsSummary { get; private set; }
        public static int ChMax { get; private set; }
        public static double PaMax { get; private set; }
        public static double FMax { get; private set; }
        public static string MeterTypeName { get; set; }

        #endregion

        #region public static methods

        /// <summary>
        /// Returns null for empty input, END, firmware and summary lines, and for data whose Rz is
        /// zero. Position errors and a checksum mismatch propagate to the caller. IsSummary is
        /// cleared first, so it describes only the line just passed.
        /// </summary>
        public static SValueInfo GetValueFromLine(string line)
        {
            IsSummary = false;

            if (string.IsNullOrEmpty(line) || ("END" == line))
            {
                return null;
            }

            _line = line;

            bool isFwLine = _line.ToUpper().StartsWith("RX") || _line.ToUpper().StartsWith("VER");

            if (isFwLine)
            {
                // Each firmware line is appended with a trailing space; lines A then B give "A B "
                // when MeterTypeName started null or empty.
                MeterTypeName = MeterTypeName + _line + " ";
                return null;
            }

            bool isSummary = ("CH" == _line.Substring(0, 2));

            if (isSummary)
            {
                getSummary();
                return null;
            }

            SValueInfo valueInfo = new SValueInfo()
            {
                Status = getStatus(),
                F = getF(),
                Ch = getCh()
            };

            getValues(valueInfo);

            if (0 == valueInfo.Rz)
            {
                return null;
            }

            return valueInfo;
        }

        #endregion

        #region private static methods

        private static void getSummary()
        {
            try
            {
                string[] words = _line.Split(' ');

                // ChMax is the character at index 3 of the first space-separated word, and PaMax
                // and FMax come from the fourth and fifth words. A failure after ChMax is set
                // leaves earlier fields updated while IsSummary is false.
                ChMax = Converter.ToInt(words[0].Substring(3, 1));
                PaMax = Corpus4000.GetCorrectedValue(words[3]);
                FMax = Corpus4000.GetCorrectedValue(words[4].Replace("F=", "").Replace("kHz", ""));

                IsSummary = true;
            }
            catch (Exception ex)
            {
                Logger.Instance.DebugWrite("Corpus4000SpectralAnalyzer.getSummary(): " + ex.Message);
                IsSummary = false;
            }
        }

        private static SpectralMeasureStatus getStatus()
        {
            // The status digit is the character right after the first F, so "xF3" gives 3. No F
            // gives Error, and a non-numeric digit falls back to 0.
            var iStatus = _line.IndexOf("F");

            if (0 > iStatus)
            {
                return SpectralMeasureStatus.Error;
            }

            iStatus = iStatus + 1;
            string strStatus = _line.Substring(iStatus, 1);

            uint status = 0;
            
            try
            {
                status = Converter.ToUint(strStatus);
            }
            catch { }

            return (SpectralMeasureStatus)status;
        }

        private static int getF()
        {
            // A colon at index 2 shifts the fields one place right. F is read as three characters
            // from index 2, or from index 3 with a colon, and Ch likewise from index 9 or 10.
            int pos = 2;

            if (":" == _line.Substring(2, 1))
            {
                pos++;
            }

            return Converter.ToInt(_line.Substring(pos, 3));
        }

        private static int getCh()
        {
            int pos = 9;

            if (":" == _line.Substring(2, 1))
            {
                pos++;
            }

            return Converter.ToInt(_line.Substring(pos, 1));
        }

        private static void getValues(SValueInfo valueInfo)
        {
            valueInfo.Chk = Corpus4000.GetChecksumFromLine(_line);
            var lineTuple = Corpus4000.GetLineTuple(_line);

            if (null != lineTuple)
            {
                valueInfo.Rz = Corpus4000.GetValueToKey(lineTuple.RZ);
                valueInfo.Xc = Corpus4000.GetValueToKey(lineTuple.XC);
                valueInfo.Rh1 = Corpus4000.GetValueToKey(lineTuple.RH1);
                valueInfo.Xh1 = Corpus4000.GetValueToKey(lineTuple.XH1);
                valueInfo.Rh2 = Corpus4000.GetValueToKey(lineTuple.RH2);
                valueInfo.Xh2 = Corpus4000.GetValueToKey(lineTuple.XH2);

                Corpus4000.GetValueToKey(lineTuple.CHK);
            }

            // The expected checksum sums Mathematics.QuerSumme over the six values. A received Chk
            // of zero or less skips the comparison; a mismatch throws.
            int sum = Mathematics.QuerSumme(valueInfo.Rz);
            sum += Mathematics.QuerSumme(valueInfo.Xc);
            sum += Mathematics.QuerSumme(valueInfo.Rh1);
            sum += Mathematics.QuerSumme(valueInfo.Xh1);
            sum += Mathematics.QuerSumme(valueInfo.Rh2);
            sum += Mathematics.QuerSumme(valueInfo.Xh2);

            if ((0 < valueInfo.Chk) && (sum != valueInfo.Chk))
            {
                throw new BelvaLorException(string.Format("USB-Checksum is invalid (received: {0}, expected: {1}).", valueInfo.Chk, sum));
            }
        }

        #endregion
    }
}
