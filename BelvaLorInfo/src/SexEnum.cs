using System;

namespace BelvaLor.Info
{
    /// <summary>
    ///     Mögliche Auswahlen für ein Geschlecht.
    /// </summary>
    [Serializable]
    public enum SexEnum
    {
        /// <summary>
        ///     Männlich.
        /// </summary>
        Male,

        /// <summary>
        ///     Weiblich.
        /// </summary>
        Female,

        /// <summary>
        ///     Beide Geschlechter (für Nomogramme).
        /// </summary>
        Both,

        /// <summary>
        ///     Nicht angegeben.
        /// </summary>
        Unknown
    }
}
