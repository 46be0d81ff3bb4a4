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

        Vor = Before,

        /// <summary>
        /// Nach der Dialyse.
        /// </summary>
        After,

        /// <summary>
        /// Während der Dialyse.
        /// </summary>
        While,

        // The names the imports, exports and views give the states.
        none = Without, Controll = Without,
        pre = Before, Prae_Dialysis = Before, contained = Before,
        post = After, Post_Dialysis = After, nocareChanged = After,
        Dry_Weight_Dialysis = While, nocareEqual = While
    }
}
