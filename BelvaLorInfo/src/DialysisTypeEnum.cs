namespace BelvaLor.Info
{
    /// <summary>
    /// Misst Messungen zu Dialysen.
    /// </summary>
    public enum DialysisTypeEnum : uint
    {
        /// <summary>
        /// Keine Dialyse.
        /// </summary>
        Without = 0,

        /// <summary>
        /// Vor der Dialyse.
        /// </summary>
        Before = 1,

        /// <summary>
        /// Nach der Dialyse.
        /// </summary>
        After,

        /// <summary>
        /// Während der Dialyse.
        /// </summary>
        While
    }
}
