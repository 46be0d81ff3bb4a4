using System.Collections.Generic;

namespace BelvaLor.Info
{
    /// <summary>
    /// List of AnamneseInfo with nothing added.
    /// </summary>
    public class AnamneseCollection : List<AnamneseInfo>
    {
    }
}
