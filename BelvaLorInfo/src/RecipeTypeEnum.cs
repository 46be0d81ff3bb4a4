namespace BelvaLor.Info
{
    /// <summary>
    ///  Recipe Type Enum
    ///  </summary>
    public enum RecipeTypeEnum : uint
    {
        /// <summary>
        ///  Recipe Type Breakfast
        ///  </summary>
        Breakfast = 1,

        /// <summary>
        ///  Recipe Type Lunch
        ///  </summary>
        Lunch = 2,

        /// <summary>
        ///  Recipe Type Dinner
        ///  </summary>
        Dinner = 3,

        /// <summary>
        ///  Recipe Type Snack
        ///  </summary>
        Snack = 4,
    }
}
