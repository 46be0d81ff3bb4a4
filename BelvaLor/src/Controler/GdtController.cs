/*
 * Connects GDT exchange files with the patient view. The file-based constructor reads an incoming
 * GDT file. ImportPatientFromGdt then finds the patient by the GDT patient number, or creates the
 * patient and the patient category. It loads the patient into the view, starts a measurement,
 * writes a GDT result file and archives the input. ExportMeasureFromPatient recalculates and
 * exports a given or the latest measurement without any input file. Both paths share _patientInfo,
 * which must be set before a result file is written. Result files get a running numeric extension,
 * found by scanning the GDT folder.
 */
using System;
using System.IO;
using BelvaLor.BusinessLogic;
using BelvaLor.BusinessLogic.Controller;
using BelvaLor.Core;
using BelvaLor.Definitions;
using BelvaLor.Exchange.Gdt;
using BelvaLor.Helpers;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using BelvaLor.Utils;
using BelvaLor.Core.Logging;
using BelvaLor.Controls;

namespace BelvaLor.Controler
{
    public class GdtController
    {
        public GdtReader GdtReader { get; private set; }
        public string Filename { get; private set; }
        public bool IsValid
        {
            // Delegates to the reader, which only the file-based constructor assigns.
            get { return GdtReader.IsValid(); }
        }

        private readonly PatientDetails _view;
        private PatientInfo _patientInfo;

        private static readonly SettingsControler _settingsController = SettingsControler.Instance;

        /// <summary>
        /// Chains to the view constructor first, then throws FileNotFoundException for a null,
        /// empty or missing path. Filename and GdtReader are therefore set only for an existing
        /// file.
        /// </summary>
        public GdtController(PatientDetails view, string filename) :this(view)
        {
            Logger.Instance.DebugWrite("analyzing GDT-File '" + filename +"'");
            if (!String.IsNullOrEmpty(filename) && File.Exists(filename))
            {
                Filename = filename;
                GdtReader = new GdtReader(filename);
            }
            else
                throw new FileNotFoundException("'" + filename + "' not found.");
        }

        /// <summary>
        /// Leaves Filename and GdtReader null, which is enough for ExportMeasureFromPatient but not
        /// for the import path.
        /// </summary>
        public GdtController(PatientDetails view)
        {
            _view = view;
        }

        /// <summary>
        /// The base name is the GDT import reference, or NAME_VORNAME when that reference is empty,
        /// sanitized by toFileNamePart. The format writes day, month, four-digit year and then the
        /// month again before the time. The folder comes from the GDT document export path.
        /// </summary>
        public static string GetFullFilenameForPdf(PatientInfo patientInfo, MeasureInfo measureInfo, bool isPufferPossible)
        {
            if (patientInfo == null)
            {
                throw new BelvaLorException("Kein Patient uebergeben.");
            }
            string name = patientInfo.GdtImportReference;
            if (String.IsNullOrEmpty(name))
            {
                name = patientInfo.NAME + "_" + patientInfo.VORNAME;
            }
            var outputFilename = String.Format("{0}_{1:ddMMyyyyMM_HHmmss}.pdf", toFileNamePart(name), measureInfo.Datum);
            return Path.Combine(ImportRequestController.GetExportPath(ImportRequestController.ImportFileType.GDT, ImportRequestController.ExportFileType.Doc, isPufferPossible), outputFilename);
        }

        /// <summary>
        /// Each character that is invalid in file names becomes '_', so "A/B" yields "A_B". A null
        /// value passes through unchanged.
        /// </summary>
        private static string toFileNamePart(string value)
        {
            if (value == null) return value;
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                value = value.Replace(c, '_');
            }
            return value;
        }

        /// <summary>
        /// Returns true or throws. When the GDT file is invalid, no patient is loaded, but the
        /// input file is still archived.
        /// </summary>
        public bool ImportPatientFromGdt()
        {
            var patient = getOrCreatePatientFromGdtFile();
            if (patient != null)
            {
                var category = CategoryManager.Get(CategoryHelper.GetGuid(CategoryType.PatientCategory));
                // Captured before the view loads the patient and starts a measurement, so
                // exportLastMeasureToGdt can tell whether a new measurement was stored since.
                var lastMeasure = MeasureManager.GetLastMeasurement(patient.PATIENT_ID);

                _view.LoadPatient(patient, category);
                _view.StartNewMeasure(GdtReader.GewichtKg, null);

                // Throws when no measurement exists afterwards or when the latest one still has
                // the same Messung_ID as before.
                if (!exportLastMeasureToGdt(lastMeasure))
                {
                    throw new BelvaLorException(string.Format("Fehler beim GDT-Export vom Patient '{0}'", _patientInfo));
                }
            }
            if (!string.IsNullOrEmpty(Filename))
            {
                ImportRequestController.MoveFileToArchive(Filename);
            }
            return true;
        }

        /// <summary>
        /// Returns false for a null patient or a failed export; a failure also shows a warning. A
        /// null measureInfo falls back to the patient's latest stored measurement.
        /// </summary>
        public bool ExportMeasureFromPatient(PatientInfo patientInfo, MeasureInfo measureInfo)
        {
            if (patientInfo != null)
            {
                _patientInfo = patientInfo;
                CategoryManager.Get(CategoryHelper.GetGuid(CategoryType.PatientCategory));
                if (measureInfo == null)
                {
                    measureInfo = MeasureManager.GetLastMeasurement(patientInfo.PATIENT_ID);
                }
                if (!exportMeasureToGdt(measureInfo))
                {
                    FormHelper.ShowWarning(string.Format("Fehler beim GDT-Export vom Patient '{0}'", patientInfo));
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns null for an invalid GDT file. Otherwise it sets _patientInfo, which both export
        /// paths require.
        /// </summary>
        private PatientInfo getOrCreatePatientFromGdtFile()
        {
            if (GdtReader.IsValid())
            {
                var patient = PatientManager.GetPatientByGdtId(GdtReader.Patientennummer);
                var category = CategoryManager.Get(CategoryHelper.GetGuid(CategoryType.PatientCategory));
                // Creates the GDT patient category with fixed names and GUIDs the first time it is
                // missing.
                if (category == null)
                {
                    category = new CategoryInfo(
                        "GDT",
                        "GDT-Import",
                        CategoryHelper.GetGuid(CategoryType.PatientCategory),
                        CategoryHelper.GetGuid(CategoryType.SubCategory),
                        false);
                    CategoryManager.Create(category);
                }

                if (patient == null)
                {
                    // A new patient is filled from the GDT fields, with the default print
                    // language, country "D" and the GDT category as group.
                    patient = new PatientInfo
                                  {
                                      GdtImportReference = GdtReader.Patientennummer,
                                      NAME = GdtReader.Name,
                                      VORNAME = GdtReader.Vorname,
                                      TITEL = GdtReader.Titel,
                                      GEB_DATUM = GdtReader.Geburtsdatum,
                                      ORT = GdtReader.Wohnort,
                                      PLZ = GdtReader.Postleitzahl,
                                      ANSCHRIFT = GdtReader.Strasse,
                                      ST_GROESSE = GdtReader.GroesseCm,
                                      GESCHLECHT = GdtReader.Geschlecht,
                                      PRINT_LANG = SettingsControler.Instance.Settings.DefaultPrintLanguage,
                                      Country = "D",
                                      GRUPPE_ID = category.Category_PK
                                  };
                    var pManager = new PatientManager();
                    pManager.Create(patient);
                }
                _patientInfo = patient;
                return patient;
            }
            return null;
        }

        private bool exportLastMeasureToGdt(MeasureInfo lastMeasure)
        {
            if (_patientInfo == null) return false;
            var measureAfterReCalc = MeasureManager.GetLastMeasurement(_patientInfo.PATIENT_ID);
            if (measureAfterReCalc == null) return false;

            // A matching ID means nothing new was stored, which counts as a failed export.
            if (lastMeasure != null && measureAfterReCalc.Messung_ID == lastMeasure.Messung_ID) return false;

            exportGdtFile(Filename, _patientInfo, measureAfterReCalc);
            return true;
        }

        private bool exportMeasureToGdt(MeasureInfo measure)
        {
            if (_patientInfo == null) return false;

            if (measure != null)
            {
                // Recalculates with the segmental setting before writing, so the exported values
                // are current.
                Recalculation.Recalculate(_patientInfo, measure, SettingsControler.Instance.Settings.CalculateSegmentalMeasureWithSun);
                exportGdtFile(Filename, _patientInfo, measure);
                return true;
            }
            return false;
        }

        private void exportGdtFile(string gdtFilename, PatientInfo patientInfo, MeasureInfo lastMeasure)
        {
            if (lastMeasure != null)
            {
                // The base name is GdtId followed directly by GdtTargetId; existing files with any
                // extension after it are scanned.
                var outputExportFilename = string.Format("{0}{1}", _settingsController.Settings.GdtId, _settingsController.Settings.GdtTargetId);

                string searchPattern = outputExportFilename + ".*";
                string[] files = Directory.GetFiles(_settingsController.Settings.GdtPath, searchPattern);
                int index = 1;
                foreach (string file in files)
                {
                    FileInfo fi = new FileInfo(file);
                    string extension = fi.Extension;

                    extension = extension.TrimStart('.');
                    int nr = 0;
                    // Extensions that fail to convert are ignored and leave nr at 0. For existing
                    // ".001" and ".007", index becomes 8; with no matches it stays 1.
                    try
                    {
                        nr = Converter.ToInt(extension);
                    }
                    catch
                    {
                    }

                    if (nr != 0)
                    {
                        if (nr >= index)
                        {
                            index = nr + 1;
                        }
                    }
                }

                string targetPath = ImportRequestController.GetExportPath(
                    ImportRequestController.ImportFileType.GDT,
                    ImportRequestController.ExportFileType.Result, true);
                // D3 pads to three digits, so index 8 gives ".008"; values above 999 simply get
                // more digits.
                outputExportFilename = string.Format("{0}.{1:D3}", outputExportFilename, index);
                outputExportFilename = Path.Combine(targetPath, outputExportFilename);

                // Computed with buffering disallowed and handed to the exporter, so the GDT record
                // and the printed report use the same PDF path.
                string pdfFilename = GetFullFilenameForPdf(patientInfo, lastMeasure, false);

                var gdtExport = new GdtExporter(outputExportFilename);

                gdtExport.LoadExportPatientWithMeasure(patientInfo, lastMeasure, pdfFilename);

                gdtExport.StartExport();
                if (_view != null)
                {
                    if (_settingsController.Settings.GdtDoExportDocuments)
                    {
                        // Runs only with a view and document export enabled. Any old PDF of that
                        // name is deleted before the report is printed to the GDT target.
                        if (File.Exists(pdfFilename)) File.Delete(pdfFilename);
                        _view.PrintMeasureReportsToPdf(PrintTarget.Gdt);
                    }
                }
            }
        }
    }
}
