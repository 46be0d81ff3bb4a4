/*
 * Loads data by ID into a node pool; imports or removes a node's children at a position.
 */
using System;
using System.Collections.Generic;

namespace BelvaLor.Model
{
    public interface IGroupPatientModel
    {
        void ImportDataModel(Guid id);
        void ImportChilds(IGroupPatientDataNode parentNode, int pos);
        void RemoveChilds(IGroupPatientDataNode parentNode, int pos);
        List<IGroupPatientDataNode> DataPool { get;}
    }
}
