using System.Collections.Generic;

namespace BelvaLor.Info
{
    /// <summary>
    /// List of IssuerInfo with nothing added.
    /// </summary>
    public class IssuerCollection : List<IssuerInfo>
    {
    }
}
