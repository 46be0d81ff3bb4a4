using System.IO;
using BelvaLor.BusinessLogic;
using BelvaLor.Controls;
using BelvaLor.Backup;
using BelvaLor.Exchange;
using BelvaLor.Kernel.Settings;

namespace BelvaLor.Controler
{
    /// <summary>
    /// A patient file (the XML export of this program, zipped with the export password where it
    /// ends in .zip) in the import folder: its patient and measurements are stored and shown.
    /// </summary>
    public class ImportXmlController
    {
        private readonly PatientDetails _view;

        public string Filename { get; private set; }

        public ImportXmlController(PatientDetails view, string filename)
        {
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
                throw new FileNotFoundException(string.Format("'{0}' not found.", filename));
            _view = view;
            Filename = filename;
        }

        /// <summary>
        /// Imports the file, shows its patient and archives the file; false when the file holds
        /// no patient that can be imported.
        /// </summary>
        public bool ImportPatientFromXml()
        {
            string xmlFilename = Filename;
            if (Path.GetExtension(Filename).ToLower() == ".zip")
            {
                string temporaryPath = ApplicationControler.ApplicationSettings.TemporaryPath;
                string password = SettingsControler.Instance.Settings.ExportPwd;
                ZipHelper.Unzip(Filename, temporaryPath, string.IsNullOrEmpty(password) ? string.Empty : SettingsControler.Instance.DecodeSettingValue(password));
                xmlFilename = Path.Combine(temporaryPath, Path.GetFileNameWithoutExtension(Filename));
            }
            XmlWorker worker = new XmlWorker(SettingsControler.Instance.Settings.CalculateSegmentalMeasureWithSun, xmlFilename, SettingsControler.Instance.Settings.DefaultPrintLanguage);
            bool imported = worker.ReadPatient(ApplicationControler.ApplicationSettings.Issuer.Issuer_key);
            if (xmlFilename != Filename)
                File.Delete(xmlFilename);
            if (!imported)
                return false;
            _view.LoadPatient(worker.ImportedPatient, CategoryManager.Get(worker.ImportedPatient.GRUPPE_ID));
            ImportRequestController.MoveFileToArchive(Filename);
            return true;
        }
    }
}
