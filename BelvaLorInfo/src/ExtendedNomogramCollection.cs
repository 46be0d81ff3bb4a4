using System.Collections.Generic;

namespace BelvaLor.Info
{
    /// <summary>
    /// List of ExtendedNomogramInfo with nothing added.
    /// </summary>
    public class ExtendedNomogramCollection : List<ExtendedNomogramInfo>
    {
    }
}
