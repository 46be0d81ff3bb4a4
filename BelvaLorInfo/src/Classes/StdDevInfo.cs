using System;

namespace BelvaLor.Info.Classes
{
    /// <summary>
    ///     Informationsobjekt für die Standardabeichungswerte im Nomogramm.
    /// </summary>
    [Serializable]
    public class StdDevInfo
    {
        /// <summary>
        ///     Die Standardabweichung auf der Alterseite.
        /// </summary>
        public double SdAge { get; set; }

        /// <summary>
        ///     Die Standardabweichung auf der Grössenseite.
        /// </summary>
        public double SdHeight { get; set; }

        /// <summary>
        ///     Die Standardabweichung auf der Gewichtsseite.
        /// </summary>
        public double SdWeight { get; set; }

        /// <summary>
        ///     Die Standardabweichung auf der BMI-Seite.
        /// </summary>
        public double SdBmi { get; set; }

        /// <summary>
        ///     Die Standardabweichung auf der Fettmassenseite.
        /// </summary>
        public double SdFm { get; set; }

        /// <summary>
        ///     Die Standardabweichung auf der Körperzellmassenseite.
        /// </summary>
        public double SdBcm { get; set; }

        /// <summary>
        ///     Die Standardabweichung auf der Phasenwinkelseite.
        /// </summary>
        public double SdPa { get; set; }
    }
}
