/*
 * A typed list of SMeasureInfo that adds no members of its own.
 */
using System.Collections.Generic;

namespace BelvaLor.Info
{
    public class SMeasureCollection : List<SMeasureInfo>
    {
    }
}
