/*
 * Contract for new-measure controls: load patient or measure, save, print-and-save, check meter,
 * cancel.
 */
using BelvaLor.Info;

namespace BelvaLor.Controls.NewMeasureControls
{
    interface INewMeasureControl
    {
        void LoadPatient(PatientInfo patientInfo);
        void LoadMeasure(MeasureInfo measureInfo, bool doHideSaveAndPrint);
        void PrintAndSave();
        void Save();
        void CheckMeter();
        void Cancel();

    }
}
