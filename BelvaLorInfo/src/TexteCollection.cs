using System.Collections.Generic;

namespace BelvaLor.Info
{
    /// <summary>
    /// List of TexteInfo with nothing added.
    /// </summary>
    public class TexteCollection : List<TexteInfo>
    {
    }
}
