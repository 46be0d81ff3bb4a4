using System.Collections.Generic;

namespace BelvaLor.Info
{
    /// <summary>
    /// List of RecipeInfo with nothing added.
    /// </summary>
    public class RecipeCollection : List<RecipeInfo>
    {
    }
}
