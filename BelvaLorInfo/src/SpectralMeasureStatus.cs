namespace BelvaLor.Info
{
    /// <summary>
    ///     Enumeration für verschiedene Statoiausdrücke bei Spektralmessungen.
    /// </summary>
    public enum SpectralMeasureStatus : uint
    {
        /// <summary>
        ///     Messung ists Ok.
        /// </summary>
        Ok = 0,

        /// <summary>
        ///     Messung ist fehlgeschlagen.
        /// </summary>
        Fail = 1,

        /// <summary>
        ///     Die Zeile trägt keinen Status.
        /// </summary>
        Error = 2,

        /// <summary>
        ///     Die Messung zeigt eine Singularität.
        /// </summary>
        SpectralMeasureStatusSingularitaet = 3,
    }
}
