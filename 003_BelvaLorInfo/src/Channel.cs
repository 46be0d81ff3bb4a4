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
        Nothing = 6,

        // The names the plausibility checks give the channels: Sum is the whole body (RA to RB), Left
        // RA to LA, Right RB to LB, LeftLeft LA to LB, RightLeft RA to LB, LeftRight RB to LA; None and
        // B4 stand for a value without a channel.
        Sum = RARB, Left = RALA, RA_LA = RALA, Right = RBLB, LeftLeft = LALB, RightLeft = RALB, LeftRight = RBLA,
        None = Nothing, B4 = Nothing
    }
}
