using System.Collections.Generic;

namespace BelvaLor.Info
{
    /// <summary>
    /// Summary description for SValueCollection.
    /// </summary>
    public class SValueCollection : List<SValueInfo>
    {
        public SValueCollection()
        {

        }
    }
}
