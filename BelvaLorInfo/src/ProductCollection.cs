using System.Collections.Generic;

namespace BelvaLor.Info
{
    /// <summary>
    /// List of ProductInfo with nothing added.
    /// </summary>
    public class ProductCollection : List<ProductInfo>
    {
    }
}
