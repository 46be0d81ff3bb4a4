/*
 * Contract for metabolic controls: save, cancel, and load a given patient.
 */
namespace BelvaLor.Controls.MetabolicControls
{
    interface IMetabolicControl
    {
        void Save();
        void Cancel();
        void LoadPatient(BelvaLor.Info.PatientInfo patientInfo);
    }
}
