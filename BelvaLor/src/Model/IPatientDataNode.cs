/*
 * Data node that also exposes a patient and a sex value.
 */
using BelvaLor.Info;

namespace BelvaLor.Model
{
    public interface IPatientDataNode : IDataNode
    {
        PatientInfo PatientInfo { get;}
        SexEnum Sex { get; }
    }
}
