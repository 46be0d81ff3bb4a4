/*
 * Patient model whose DataPool hides IModel's, typed as patient nodes.
 */
using System.Collections.Generic;

namespace BelvaLor.Model
{
    public interface IPatientModel : IModel
    {
        new List<IPatientDataNode> DataPool { get; }
    }
}
