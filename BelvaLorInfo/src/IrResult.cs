using System;

namespace BelvaLor.Info
{
    /// <summary>
    ///     Struktur für die Rückgabewerte der Berechnung (nach LUKASKI).
    /// </summary>
    public class IrResult
    {
        /// <summary>
        ///     Datum der Analyse
        /// </summary>
        public DateTime Date;

        /// <summary>
        ///     ID der Analyse.
        /// </summary>
        public int SessionID;

        /// <summary>
        ///     Hautfalte.
        /// </summary>
        public double SkinFat;

        /// <summary>
        ///     Alter.
        /// </summary>
        public short Age;

        /// <summary>
        ///     Geschlecht.
        /// </summary>
        public SexEnum Sex;

        /// <summary>
        ///     Größe.
        /// </summary>
        public short Height;

        /// <summary>
        ///     Gewiht.
        /// </summary>
        public double Weight;

        /// <summary>
        ///     Errechneter Bmi.
        /// </summary>
        public double Bmi;

        /// <summary>
        ///     Errechnete Fettfreimasse.
        /// </summary>
        public double Ffm;

        /// <summary>
        ///     Errechnete Fettmasse.
        /// </summary>
        public double Fm;

        /// <summary>
        ///     Errechneter Fett/Fettfreiindex.
        /// </summary>
        public double Ffm_Fm;

        /// <summary>
        ///     Errechneter prozentiualer Fettanteil.
        /// </summary>
        public double FmPercent;

        /// <summary>
        ///     Errechneter prozentualer Fettfreianteil.
        /// </summary>
        public double FfmPercent;

        /// <summary>
        ///     Errechnete Gesamtwassermasse.
        /// </summary>
        public double Tbw;

        /// <summary>
        ///     Errechneter prozentueller Gesamtwasseranteil.
        /// </summary>
        public double TbwPercent;

        /// <summary>
        ///     Errechneter Ruheumsatz
        /// </summary>
        public double Bmr;
    }
}
