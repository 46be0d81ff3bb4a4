namespace BelvaLor.Info
{
    /// <summary>
    ///     Möglichen Körpertypen.
    /// </summary>
    public enum ConstitutionTypeEnum
    {
        /// <summary>
        ///     Mischtypus.
        /// </summary>
        Mischtypus = 0,

        /// <summary>
        ///     Athletisch.
        /// </summary>
        Athletisch,

        /// <summary>
        ///     Ektomorph.
        /// </summary>
        Ektomorph,
        
        /// <summary>
        ///     Endomorph.
        /// </summary>
        Endomorph
    }
}
