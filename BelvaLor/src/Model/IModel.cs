/*
 * Model that imports data for an ID into a pool of nodes.
 */
using System;
using System.Collections.Generic;

namespace BelvaLor.Model
{
    public interface IModel
    {
        void ImportDataModel(Guid id);
        List<IDataNode> DataPool { get; }
    }
}
