namespace BelvaLor.Info
{
    /// <summary>
    ///     Wasseraufnahmewerte für Bien8-Versuche.
    /// </summary>
    public enum WaterTypes : uint
    {
        /// <summary>
        ///     Normale Wasseraufnahme
        /// </summary>
        Normal = 0,

        /// <summary>
        ///     Erhöhte Wasseraufnahme
        /// </summary>
        Wasser = 1,

        /// <summary>
        ///     Verminderte Wasseraufnahme
        /// </summary>
        Trocken = 2
    }
}
