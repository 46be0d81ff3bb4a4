/*
 * Tree node contract: fixed ID and child count, editable name, expansion, group flags and depth
 * level.
 */
using System;

namespace BelvaLor.Model
{
    public interface IDataNode
    {
        Guid ID { get; }
        int CountChildren { get; }
        string Name { get; set;}
        bool IsExpanded { get; set; }
        bool IsGroup { get; set; }
        bool IsInAnalysisGroup { get; set; }
        int Level { get; set; }
    }
}
