using System;
using System.IO;
using System.Xml.Serialization;
using BelvaLor.BusinessLogic;
using BelvaLor.Controls;
using BelvaLor.Core.Logging;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using BelvaLor.Utils;

namespace BelvaLor.Controler
{
    /// <summary>
    /// A request file of the companion app in the app import folder: an XML document with the
    /// patients to measure, encrypted with the app import password (as the QR codes for the app
    /// are).
    /// </summary>
    public class ImportAppController
    {
        private readonly PatientDetails _view;

        public string Filename { get; private set; }

        /// <summary>
        /// The request's content; null when the file can't be decrypted or read.
        /// </summary>
        public document AppXmlReader { get; private set; }

        public ImportAppController(PatientDetails view, string filename)
        {
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
                throw new FileNotFoundException(string.Format("'{0}' not found.", filename));
            _view = view;
            Filename = filename;
            try
            {
                using (StringReader reader = new StringReader(QrController.GetDecryptedText(File.ReadAllText(filename))))
                    AppXmlReader = (document)new XmlSerializer(typeof(document)).Deserialize(reader);
            }
            catch (Exception exc)
            {
                Logger.Instance.Write("app file '" + filename + "' not read: " + exc.Message);
            }
        }

        /// <summary>
        /// Shows the request's (first) patient, made where none with that name and birthday
        /// exists, takes its new measurement and archives the file. False when the file holds no
        /// patient or no measurement is taken.
        /// </summary>
        public bool ImportPatientFromFile()
        {
            if (AppXmlReader == null || AppXmlReader.patients == null || AppXmlReader.patients.Length == 0)
                return false;
            documentPatient request = AppXmlReader.patients[0];
            DateTime birthday = Converter.ToDateTime(request.birthdate);
            PatientInfo patient = PatientManager.GetPatientByNameBirthdate(request.name, request.firstname, birthday, false);
            if (patient == null)
            {
                patient = new PatientInfo
                {
                    NAME = request.name,
                    VORNAME = request.firstname,
                    GEB_DATUM = birthday,
                    GESCHLECHT = request.gender == "1" ? SexEnum.Male : SexEnum.Female,
                    PRINT_LANG = SettingsControler.Instance.Settings.DefaultPrintLanguage,
                    GRUPPE_ID = Category.ROOT_PK
                };
                new PatientManager().Create(patient);
            }
            _view.LoadPatient(patient, CategoryManager.Get(patient.GRUPPE_ID));
            if (!_view.StartNewMeasure(0, null))
                return false;
            ImportRequestController.MoveFileToArchive(Filename);
            return true;
        }
    }

    /// <summary>
    /// The companion app's request document.
    /// </summary>
    public class document
    {
        [XmlArrayItem("patient")]
        public documentPatient[] patients;
    }

    public class documentPatient
    {
        public string name;
        public string firstname;
        public string birthdate;
        /// <summary>
        /// "1" for male.
        /// </summary>
        public string gender;
    }
}
