/*
 * Node in a tree holding categories and patients, with a mutable list of child nodes.
 */
using BelvaLor.Info;
using System.Collections.Generic;

namespace BelvaLor.Model
{
    public interface IGroupPatientDataNode : IDataNode
    {
        CategoryInfo CategoryInfo { get; }
        PatientInfo PatientInfo { get; }
        void AddChild(IGroupPatientDataNode child);
        List<IGroupPatientDataNode> Children { get; }
    }
}
