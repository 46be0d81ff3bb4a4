using System.Collections.Generic;

namespace BelvaLor.Info
{
    /// <summary>
    /// List of AnalysisGroupInfo with nothing added.
    /// </summary>
    public class AnalysisGroupCollection : List<AnalysisGroupInfo>
    {
    }
}
