using System.Collections.Generic;

namespace BelvaLor.Info
{
    /// <summary>
    /// List of FindriskInfo with nothing added.
    /// </summary>
    public class CheckriskCollection : List<FindriskInfo>
    {
    }
}
