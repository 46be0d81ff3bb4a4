using System.Collections.Generic;

namespace BelvaLor.Info
{
    /// <summary>
    /// List of MetabolicInfo with nothing added.
    /// </summary>
    public class MetabolicCollection : List<MetabolicInfo>
    {
    }
}
