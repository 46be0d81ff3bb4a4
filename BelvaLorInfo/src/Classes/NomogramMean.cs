using System;

namespace BelvaLor.Info.Classes
{
    /// <summary>
    ///     Informationsobjekt für die Mittelwerte des Gnomogramms.
    /// </summary>
    [Serializable]
    public class NomogramMean
    {
        /// <summary>
        ///     Alter vom oberen Durchschnittswert bis zum unteren Durchschnittswert.
        /// </summary>
        public MinMax AgeFromTo { get; set; }

        /// <summary>
        ///     Das durchschnittliche Alter.
        /// </summary>
        public double MeanAge { get; set; }

        /// <summary>
        ///     BMI vom oberen Durchschnittswert bis zum unteren Durchschnittswert.
        /// </summary>
        public MinMax BmiFromTo { get; set; }

        /// <summary>
        ///     Der durchschnittliche BMI.
        /// </summary>
        public double MeanBmi { get; set; }

        /// <summary>
        ///     Grösse vom oberen Durchschnittswert bis zum unteren Durchschnittswert.
        /// </summary>
        public MinMax HeightFromTo { get; set; }

        /// <summary>
        ///     Der durchschnittliche Grösse.
        /// </summary>
        public double MeanHeight { get; set; }

        /// <summary>
        ///     Gewicht vom oberen Durchschnittswert bis zum unteren Durchschnittswert.
        /// </summary>
        public MinMax WeightFromTo { get; set; }

        /// <summary>
        ///     Das durchschnittliche Gewicht.
        /// </summary>
        public double MeanWeight { get; set; }

        /// <summary>
        ///     Fettmasse vom oberen Durchschnittswert bis zum unteren Durchschnittswert.
        /// </summary>
        public MinMax FmFromTo { get; set; }

        /// <summary>
        ///     Die durchschnittliche Fettmasse.
        /// </summary>
        public double MeanFm { get; set; }

        /// <summary>
        ///     Körperzellmasse vom oberen Durchschnittswert bis zum unteren Durchschnittswert.
        /// </summary>
        public MinMax BcmFromTo { get; set; }

        /// <summary>
        ///     Die durchschnittliche Körperzellmasse.
        /// </summary>
        public double MeanBcm { get; set; }

        /// <summary>
        ///     Der durchschnittliche Phasenwinkel.
        /// </summary>
        public double MeanPa { get; set; }

        /// <summary>
        ///     Parameterloser Kontruktor. Bereitet die anderen Objekte vor.
        /// </summary>
        public NomogramMean()
        {
            // Each range is created here so callers can set Min and Max without a null check. Both
            // start at 0 until filled, and a 0 to 0 range cannot be told apart from a range that
            // was never filled. The mean values and MeanPa also start at 0. Replacing a range with
            // null through its setter brings the null check back for every reader.
            AgeFromTo = new MinMax();
            BmiFromTo = new MinMax();
            HeightFromTo = new MinMax();
            WeightFromTo = new MinMax();
            FmFromTo = new MinMax();
            BcmFromTo = new MinMax();
        }
    }
}
