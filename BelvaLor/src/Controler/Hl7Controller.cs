namespace BelvaLor.Controler
{
    using BelvaLor.BusinessLogic;
    using BelvaLor.BusinessLogic.Controller;
    using BelvaLor.Controls;
    using BelvaLor.Core;
    using BelvaLor.Core.Logging;
    using BelvaLor.Definitions;
    using BelvaLor.Exchange.Hl7;
    using BelvaLor.Helpers;
    using BelvaLor.Info;
    using BelvaLor.Kernel.Settings;
    using System;
    using System.IO;

    /// <summary>
    /// Controls Hl7 Import.
    /// </summary>
    public class Hl7Controller
    {
        private readonly PatientDetails _view;
        private PatientInfo _patientInfo;

        private static readonly SettingsControler _settingsController = SettingsControler.Instance;


        /// <summary>
        /// reads Hl7-File if given and checks if it is in proper Hl7-Format
        /// </summary>
        /// <param name="filename">HL7 file which should be read</param>
        /// <exception cref="FileNotFoundException">'Hl7File' not found</exception>
        public Hl7Controller(PatientDetails view, string filename)
        {
            Logger.Instance.DebugWrite(string.Format("analyzing HL7-File '{0}'", filename));

            // The file must exist before a reader is created. A null or empty name is reported as
            // not found as well.
            if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
            {
                throw new FileNotFoundException(string.Format("'{0}' not found.", filename));
            }
            this._view = view;
            this.Filename = filename;

            this.Hl7Reader = new Hl7Reader(filename,
                                            SettingsControler.Instance.Settings.Hl7SendingApplication,
                                            SettingsControler.Instance.Settings.Hl7ImportEncoding);
        }

        /// <summary>
        /// This constructor and the one below leave Hl7Reader and Filename unset, so only the
        /// export methods can be used with them.
        /// </summary>
        public Hl7Controller(PatientDetails view)
        {
            _view = view;
        }

        public Hl7Controller()
        {
        }

        /// <summary>
        /// Gets the HL7 reader.
        /// </summary>
        /// <value>The hl7 reader.</value>
        public Hl7Reader Hl7Reader { get; private set; }

        /// <summary>
        /// Gets the filename.
        /// </summary>
        /// <value>The filename.</value>
        public string Filename { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid
        {
            get
            {
                // Requires an instance built with a file name, because only that constructor sets
                // Hl7Reader.
                return this.Hl7Reader.IsValid();
            }
        }

        /// <summary>
        /// Gets the full filename for the PDF file, including the path,
        /// that will be exported with the HL7-export results.
        /// </summary>
        public static string GetFullFilenameForPdf(PatientInfo patientInfo, MeasureInfo measureInfo, bool isPufferPossible)
        {
            if (patientInfo == null)
            {
                throw new BelvaLorException("Kein Patient uebergeben.");
            }

            // The name is built from the sending facility, the patient's GDT reference, the
            // receiving facility and the measurement time. For example "LAB", "4711" and "HIS"
            // give "LAB_4711_HIS_" followed by the 14-digit measurement timestamp and ".pdf". The
            // same measurement always maps to the same file name.
            var exportFilename = string.Format("{0}_{1}_{2}_{3:yyyyMMddHHmmss}.pdf",
                SettingsControler.Instance.Settings.Hl7SendingFacility, patientInfo.GdtImportReference,
                SettingsControler.Instance.Settings.Hl7ReceivingFacility, measureInfo.Datum);

            exportFilename = Path.Combine(ImportRequestController.GetExportPath(ImportRequestController.ImportFileType.HL7,
                                          ImportRequestController.ExportFileType.Doc, isPufferPossible),
                                          exportFilename);
            return exportFilename;
        }

        /// <summary>
        /// Imports the patient from the current Hl7file into the Database.
        /// </summary>
        /// <returns><c>true</c>, if the patient was imported successfully. Otherwise <c>false</c>.</returns>
        public bool ImportPatientFromHl7ToDatabase()
        {
            bool successful = false;

            if (getOrCreatePatientFromHl7File() != null)
            {
                successful = true;
            }

            // The file is archived only after the patient was stored, so an unreadable or failed
            // file stays in place.
            if (successful && !string.IsNullOrEmpty(Filename))
            {
                ImportRequestController.MoveFileToArchive(Filename);
            }

            return successful;
        }

        /// <summary>
        /// Imports the patient from the current Hl7file.
        /// </summary>
        /// <returns><c>true</c>, if the patient was imported successfully. Otherwise <c>false</c>.</returns>
        /// <exception cref="BelvaLorException">Fehler beim Hl7-Export vom Patient '{patientInfo}'.</exception>
        public bool ImportPatientFromHl7()
        {
            bool successful = false;

            var patientInfo = getOrCreatePatientFromHl7File();
            if (patientInfo != null)
            {
                var categoryInfo = CategoryManager.Get(CategoryHelper.GetGuid(CategoryType.Inputqueue));
                // Read before StartNewMeasure runs, so exportLastMeasureToHl7 can tell whether a
                // new measurement was added. Moving this below the StartNewMeasure call would make
                // both ids equal and suppress the export.
                var lastMeasure = MeasureManager.GetLastMeasurement(patientInfo.PATIENT_ID);

                _view.LoadPatient(patientInfo, categoryInfo);
                // The archive step below depends on this result. A patient that was stored but
                // whose measurement was not started leaves the file unarchived.
                successful = _view.StartNewMeasure(Hl7Reader.GewichtKg, Hl7Reader.BehandelnderArzt);

                // Thrown before the archive step, so on a failed export the HL7 file stays where
                // it was and is not archived.
                if (!exportLastMeasureToHl7(lastMeasure))
                {
                    throw new BelvaLorException(string.Format("Fehler beim HL7-Export vom Patient '{0}'", _patientInfo));
                }
            }

            if (successful && !string.IsNullOrEmpty(Filename))
            {
                ImportRequestController.MoveFileToArchive(Filename);
            }

            return successful;
        }

        /// <summary>
        /// Exports this the current Persons Measurements to Hl7.
        /// </summary>
        /// <returns>if export succeeded</returns>
        public bool ExportMeasureFromPatient(PatientInfo patientInfo, MeasureInfo measureInfo)
        {
            if (patientInfo != null)
            {
                _patientInfo = patientInfo;
                var categoryInfo = CategoryManager.Get(CategoryHelper.GetGuid(CategoryType.Inputqueue));
                // Without a given measurement the patient's latest one is exported.
                if (measureInfo == null)
                {
                    measureInfo = MeasureManager.GetLastMeasurement(patientInfo.PATIENT_ID);
                }

                if (!exportMeasureToHl7(measureInfo))
                {
                    FormHelper.ShowWarning(string.Format("Fehler beim HL7-Export vom Patient '{0}'", _patientInfo));
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gets and sets the Patient.
        /// </summary>
        /// <returns></returns>
        private PatientInfo getOrCreatePatientFromHl7File()
        {
            // Clearing _patientInfo makes the later export steps return false instead of using a
            // patient from an earlier call.
            if (!Hl7Reader.IsValid())
            {
                _patientInfo = null;
                return null;
            }

            PatientInfo patientByGdtId = null;
            PatientInfo patient;

            //search patient
            var patientInfo = PatientManager.GetPatientByGdtId(Hl7Reader.Patientennummer);

            // A patient with this id whose name, first name or birth date differ is not
            // overwritten. A new record with an empty PATIENT_ID is created instead, which
            // createOrUpdatePatient then inserts.
            if (patientInfo == null)
            {
                patient = getUpdatedPatientFromHl7Reader(new PatientInfo());
            }
            else if (patientInfo.NAME == Hl7Reader.Name &&
                     patientInfo.VORNAME == Hl7Reader.Vorname &&
                     patientInfo.GEB_DATUM == Hl7Reader.Geburtsdatum)
            {
                patient = getUpdatedPatientFromHl7Reader(patientInfo);
            }
            else
            {
                patient = getUpdatedPatientFromHl7Reader(new PatientInfo());
            }

            patientByGdtId = createOrUpdatePatient(patient);
            _patientInfo = patientByGdtId;
            return patientByGdtId;
        }


        /// <summary>
        /// Creates a new record for the patient or updates it in the database.
        /// </summary>
        /// <param name="patientInfo">The patient information.</param>
        /// <returns></returns>
        private PatientInfo createOrUpdatePatient(PatientInfo patientInfo)
        {
            if (patientInfo == null)
            {
                return null;
            }

            PatientManager patientManager = new PatientManager();

            // An empty PATIENT_ID marks a record not yet in the database, so it is created. Any
            // other id is updated in place.
            if (patientInfo.PATIENT_ID == Guid.Empty)
            {
                var categoryInfo = CategoryManager.Get(CategoryHelper.GetGuid(CategoryType.Inputqueue));

                // The input-queue category is created on first use so the new patient always gets
                // a GRUPPE_ID.
                if (categoryInfo == null)
                {
                    categoryInfo = new CategoryInfo("HL7", "HL7-Import",
                                                    CategoryHelper.GetGuid(CategoryType.Inputqueue), CategoryHelper.GetGuid(CategoryType.Patientlist), false);

                    CategoryManager.Create(categoryInfo);
                }

                patientInfo.GRUPPE_ID = categoryInfo.Category_PK;

                // An empty Guid from Create means the insert failed. Returning null keeps the
                // import from reporting success.
                if (patientManager.Create(patientInfo) == Guid.Empty)
                {
                    FormHelper.ShowError("Fehler beim Anlegen vom Patient.");
                    return null;
                }
            }
            else
            {
                patientManager.Update(patientInfo);
            }

            return patientInfo;
        }

        /// <summary>
        /// Gets an updated patient.
        /// </summary>
        /// <param name="patientInfo">The patient information.</param>
        /// <returns></returns>
        private PatientInfo getUpdatedPatientFromHl7Reader(PatientInfo patientInfo)
        {
            if (patientInfo == null)
            {
                return null;
            }

            patientInfo.GdtImportReference = Hl7Reader.Patientennummer;
            patientInfo.NAME = Hl7Reader.Name;
            patientInfo.VORNAME = Hl7Reader.Vorname;
            patientInfo.TITEL = Hl7Reader.Titel;
            patientInfo.GEB_DATUM = Hl7Reader.Geburtsdatum;
            patientInfo.ORT = Hl7Reader.Wohnort;
            patientInfo.PLZ = Hl7Reader.Postleitzahl;
            patientInfo.ANSCHRIFT = Hl7Reader.Strasse;

            // A height already stored on the patient is kept. Only an unset height (0) is taken
            // from the HL7 file.
            if (patientInfo.ST_GROESSE == 0)
            {
                patientInfo.ST_GROESSE = Hl7Reader.GroesseCm;
            }

            patientInfo.GESCHLECHT = Hl7Reader.Geschlecht;
            patientInfo.PRINT_LANG = SettingsControler.Instance.Settings.DefaultPrintLanguage;
            patientInfo.Country = Hl7Reader.Land;

            patientInfo.Hl7PatientID = Hl7Reader.Patientennummer;
            patientInfo.Hl7VisitNumber = Hl7Reader.Fallnummer;
            // Set on every import, including updates of an existing patient.
            patientInfo.Hl7CreatedAt = DateTime.Now;

            return patientInfo;
        }

        /// <summary>
        /// Exports the last measure to hl7.
        /// </summary>
        /// <returns><c>true</c>, if the last measure could be exported. Otherwise <c>false</c></returns>
        private bool exportLastMeasureToHl7(MeasureInfo lastMeasure)
        {
            if (_patientInfo == null)
            {
                return false;
            }

            // Read after the new measurement was started, so this is the newest measurement of the
            // imported patient.
            var currentMeasure = MeasureManager.GetLastMeasurement(_patientInfo.PATIENT_ID);

            if (currentMeasure == null)
            {
                return false;
            }

            //exporting the last measure with Hl7 if the measure exists and is different from the last measure
            //otherwise there is no export
            if (lastMeasure == null || currentMeasure.Messung_ID != lastMeasure.Messung_ID)
            {
                return exportMeasureToHl7(currentMeasure);
            }

            return false;
        }

        /// <summary>
        /// exports a Measurement 
        /// </summary>
        /// <param name="measure">Measurement which should be exported</param>
        /// <returns>true if export was successfully, false if not</returns>
        private bool exportMeasureToHl7(MeasureInfo measure)
        {
            if (_patientInfo == null)
            {
                return false;
            }

            if (measure != null)
            {
                // Recalculated first so the exported values match the current settings.
                Recalculation.Recalculate(_patientInfo, measure, SettingsControler.Instance.Settings.CalculateSegmentalMeasureWithSun);

                //export measures to hl7
                exportHl7File(_patientInfo, measure);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Print and export of Reports willnow be done
        /// files ore generated and placed in the correct places 
        /// which are specified in the settings
        /// 
        /// HL7-File, which should be exported is generated and saved
        /// in the specified folders in the settings and saved in the archive
        /// 
        /// PDF-Reports are created in pdf and also placed in specified folders
        /// </summary>
        /// <param name="lastMeasure"></param>
        private void exportHl7File(PatientInfo patientInfo, MeasureInfo lastMeasure)
        {
            if (lastMeasure == null)
            {
                return;
            }

            var curDateTime = DateTime.Now;
            // The HL7 file name comes from the current time to the second. Two exports in the same
            // second get the same name.
            var dateStr = curDateTime.ToString("yyyyMMddHHmmss");
            var filenameHl7 = dateStr + ".hl7";

            string fileNamePdf = string.Empty;

            //HL7-File in work-folder
            filenameHl7 = Path.Combine(ImportRequestController.GetExportPath(ImportRequestController.ImportFileType.HL7,
                                        ImportRequestController.ExportFileType.Result, true),
                                        filenameHl7);

            //export pdf measurereports to pdf-file
            if (_view != null)
            {
                fileNamePdf = GetFullFilenameForPdf(patientInfo, lastMeasure, false);

                // The name repeats for the same measurement, so an earlier report is removed
                // before printing.
                if (File.Exists(fileNamePdf))
                {
                    File.Delete(fileNamePdf);
                }

                // The PDF is printed before the HL7 writer is loaded, because the writer gets
                // fileNamePdf. Without a view, fileNamePdf stays empty and no report is printed.
                _view.PrintMeasureReportsToPdf(PrintTarget.Hl7);
            }

            // ORU exports use Hl7Writer and return here. Every other export type falls through to
            // the MDM writer.
            if (SettingsControler.Instance.Settings.Hl7ExportType == Hl7Exporttype.ORU)
            {
                //getting hl7 headerdata from declared settings 
                var hl7 = new Hl7Writer(filenameHl7, dateStr, SettingsControler.Instance.Settings.CountBcm);
                hl7.LoadHl7HeaderData(FormHelper.AppVer,
                                            _settingsController.Settings.Hl7SendingApplication,
                                            _settingsController.Settings.Hl7SendingFacility,
                                            _settingsController.Settings.Hl7ReceivingApplication,
                                            _settingsController.Settings.Hl7ReceivingFacility);

                // versuche Fallnummer aus der Hl7-Datei auszulesen
                var hl7VisitId = Hl7Reader?.Fallnummer;
                // falls ich sie dort nicht gefunden habe, versuche sie aus der Patienten-Datei auszulesen
                if (string.IsNullOrEmpty(hl7VisitId))
                {
                    hl7VisitId = patientInfo.Hl7VisitNumber;
                }

                // lade nun Daten in HL7-Exporter
                hl7.LoadExportPatientWithMeasure(patientInfo,
                                                lastMeasure,
                                                fileNamePdf,
                                                hl7VisitId,
                                                SettingsControler.Instance.Settings.Hl7ExportEncoding);

                hl7.StartExport();

                return;
            }

            var hl7Mdm = new Hl7WriterForMdm(filenameHl7, dateStr, SettingsControler.Instance.Settings.CountBcm);
            hl7Mdm.LoadHl7HeaderData(FormHelper.AppVer,
                                         _settingsController.Settings.Hl7SendingApplication,
                                         _settingsController.Settings.Hl7SendingFacility,
                                         _settingsController.Settings.Hl7ReceivingApplication,
                                         _settingsController.Settings.Hl7ReceivingFacility);

            // versuche Fallnummer aus der Hl7-Datei auszulesen
            var visitId = Hl7Reader?.Fallnummer;
            // falls ich sie dort nicht gefunden habe, versuche sie aus der Patienten-Datei auszulesen
            if (string.IsNullOrEmpty(visitId))
            {
                visitId = patientInfo.Hl7VisitNumber;
            }

            hl7Mdm.LoadExportPatientWithMeasure(patientInfo,
                                        lastMeasure,
                                        fileNamePdf,
                                        visitId,
                                        SettingsControler.Instance.Settings.Hl7ExportEncoding,
                                        SettingsControler.Instance.Settings.Hl7ExportType);

            hl7Mdm.StartExport();
        }
    }
}
