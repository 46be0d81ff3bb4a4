namespace BelvaLor.Info
{
    /// <summary>
    ///     Auflistung wo die Messspannung gemessen wurde.
    /// </summary>
    public enum Channel
    {
        /// <summary>
        ///     RA am RA.
        /// </summary>
        RARB = 0,

        /// <summary>
        ///     RA am LA.
        /// </summary>
        RALA = 1,

        /// <summary>
        ///     RB am LB.
        /// </summary>
        RBLB = 2,

        /// <summary>
        ///     LA am LB.
        /// </summary>
        LALB = 3,

        /// <summary>
        ///     RA am LB.
        /// </summary>
        RALB = 4,

        /// <summary>
        ///     RB am LA.
        /// </summary>
        RBLA = 5,

        /// <summary>
        ///     Unbekannt. Wird auf RARB gesetzt.
        /// </summary>
        Nothing = 6
    }
}
