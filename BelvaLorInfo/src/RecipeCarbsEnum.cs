namespace BelvaLor.Info
{
    /// <summary>
    ///  Carbs Enum
    ///  </summary>
    public enum RecipeCarbsEnum : uint
    {
        /// <summary>
        /// Low Carb 20 or below
        /// </summary>
        LowCarb20 = 1,

        /// <summary>
        /// Low Carb 40 or below
        /// </summary>
        LowCarb40 = 2,
    }
}
