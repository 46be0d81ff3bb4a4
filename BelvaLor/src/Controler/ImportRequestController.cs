/*
 * Manages patient import files of four kinds (HL7, GDT, Multimeasure and XML), which arrive in
 * folders taken from the settings. The List methods read each file through its type-specific
 * controller to collect patient data for display. The Import methods hand a file to that
 * controller and rename it with an '.error' suffix when the import fails. The Move methods set
 * files aside or bring them back by adding or removing the '.later', '.error' or '.archive'
 * suffix. RefreshFilesCount imports waiting HL7 files at once and only counts the other kinds.
 * Importing HL7 or GDT sets a static buffer flag that GetExportPath reads: while an output folder
 * is missing, results go to subfolders of the temporary path, and MovePufferdFilesToDestination
 * moves them once both folders exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BelvaLor.BusinessLogic.Controller;
using BelvaLor.Controls;
using BelvaLor.Core;
using BelvaLor.Exchange.Gdt;
using BelvaLor.Exchange.Hl7;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using BelvaLor.Utils;

namespace BelvaLor.Controler
{
    /// <summary>
    /// All state is static and shared by every caller, so the buffer flags and the HL7 running flag
    /// carry over from one call to the next.
    /// </summary>
    public static class ImportRequestController
    {
        /// <summary>
        /// The settings singleton is captured once, when the class is initialised; every folder and
        /// pattern is read from its Settings at the moment of use, not cached here.
        /// </summary>
        private static readonly SettingsControler _settingsController = SettingsControler.Instance;
        //
        // Hl7-Ergebnisdateien werden zwischengespeichert. 
        //
        private static bool _doPufferHl7ResultFiles = false;
        //
        // Gdt-Ergebnisdateien werden zwischengespeichert. 
        //
        private static bool _doPufferGdtResultFiles = false;

        /// <summary>
        /// Set while RefreshFilesCount runs its HL7 import loop, so that a call arriving during
        /// that loop skips the HL7 pass instead of importing the same files a second time.
        /// </summary>
        private static bool _isHl7ImportRunning = false;
        /// <summary>
        /// Datencontainer für die Anzeige in der Patientenauswahl.
        /// </summary>
        public class FileContentInfo
        {
            /// <summary>
            /// Vollständiger Dateiname.
            /// </summary>
            public string FullFilename;
            /// <summary>
            /// Nachname, Vorname
            /// </summary>
            public string PatientName;
            /// <summary>
            /// Geburtstag.
            /// </summary>
            public DateTime Birthday;
            /// <summary>
            /// Geschlecht.
            /// </summary>
            public SexEnum Sex;
        }

        /// <summary>
        /// Art der Exportdatei.
        /// </summary>
        public enum ExportFileType
        {
            /// <summary>
            /// Hl7/GDT-Dateien.
            /// </summary>
            Result,
            /// <summary>
            /// Pdf-Dateien.
            /// </summary>
            Doc
        }

        /// <summary>
        /// Selects the inbound folder and file pattern in getFiles; Multimeasure is the type used
        /// by the App methods, and only GDT and HL7 have export and buffer folders.
        /// </summary>
        public enum ImportFileType
        {
            GDT,
            HL7,
            Multimeasure,
            Xml
        }

        /// <summary>
        /// The three suffixes are appended to the full file name to set a file aside; getFiles
        /// leaves out files ending in them unless it is asked for that suffix. They are lowercase,
        /// and the filter compares against the lowercased name.
        /// </summary>
        private const String SearchPatternForLater = ".later";
        private const String SearchPatternForError = ".error";
        private const String SearchPatternForArchive = ".archive";

        /// <summary>
        /// Ereignis, wenn Meldung ausgegeben wird.
        /// </summary>
        public static event EventHandler OnMessageEvent;
        /// <summary>
        /// Imports every waiting HL7 file, then reports to the view how many GDT, App and XML files
        /// wait for selection and how many buffered result files exist. HL7 files are not included
        /// in the count, because they are imported here instead of being selected.
        /// </summary>
        public static void RefreshFilesCount(PatientDetails view)
        {
            // Both counters start at zero, so if an exception escapes part way through, the
            // finally block reports the partial totals gathered so far.
            int count = 0;
            int pufferedCount = 0;
            try
            {
                //
                // HL7-Import.
                //
                if (!_isHl7ImportRunning)
                {
                    // The flag is reset in finally, so a failed import cannot leave the HL7 pass
                    // blocked for later calls.
                    _isHl7ImportRunning = true;
                    try
                    {
                        // get all Hl7-Files
                        string[] files = getHl7Files();
                        // An exception from one file ends the whole loop, because the catch sits
                        // outside it. Example: with three files where the second fails, the first
                        // is imported, the second is renamed to '.error' by ImportHl7File, the
                        // third waits for the next call, and the cache is not reloaded.
                        foreach (string filename in files)
                        {
                            // import file
                            ImportRequestController.ImportHl7File((BelvaLor.Controls.PatientDetails)null, filename);
                        }
                        // Reached only when no file failed; it runs once after the loop rather
                        // than after each file.
                        if (files.Length > 0)
                        {
                            // at this moment there is a new device in the database
                            // so the cache must be reloaded
                            CacheController.ReloadCache();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Errors of the HL7 pass are swallowed above, so counting the other kinds
                        // still happens after a failed HL7 import.
                        _isHl7ImportRunning = false;
                    }
                }
                //
                // Gdt-File.
                //
                count += getGdtFiles().Length;
                //
                // App-Files.
                //
                count += getAppFiles().Length;
                //
                // Xml-Files.
                //
                count += getXmlFiles().Length;
                //
                // puffered ...
                //
                pufferedCount = getPufferedFiles().Count();
            }
            finally
            {
                // Runs even when counting throws, so the view always gets an update; that
                // exception then still propagates to the caller.
                view.AddMeasureRequest(count, pufferedCount);
            }
        }
        /// <summary>
        /// Liefert alle vorhandenen Hl7-Dateien mit deren Patienteninformationen.
        /// </summary>
        /// <returns>Vollständiger Dateiname.</returns>
        public static List<FileContentInfo> ListHl7Files()
        {
            // Any exception, including one from a single unreadable file, discards the whole list
            // and returns an empty one.
            try
            {
                string[] files = getHl7Files();
                List<FileContentInfo> resultList = new List<FileContentInfo>();
                foreach (string filename in files)
                {
                    //
                    // Lese die Datei.
                    //
                    Hl7Controller hl7Controller = new Hl7Controller(null, filename);
                    Hl7Reader hl7Reader = hl7Controller.Hl7Reader;
                    // Files the reader rejects are skipped silently, so the list can be shorter
                    // than the number of HL7 files in the folder.
                    if (hl7Reader.IsValid())
                    {
                        FileContentInfo fileInfo = new FileContentInfo
                        {
                            FullFilename = filename,
                            PatientName = hl7Reader.Name + ", " + hl7Reader.Vorname,
                            Birthday = hl7Reader.Geburtsdatum,
                            Sex = hl7Reader.Geschlecht
                        };
                        resultList.Add(fileInfo);
                    }
                }
                return resultList;
            }
            catch
            {
                return new List<FileContentInfo>();
            }
        }
        /// <summary>
        /// Lists the GDT files of the inbound folder with their patient data. Unlike the HL7
        /// variant, a file that cannot be read is logged and skipped, so one bad file does not
        /// empty the list.
        /// </summary>
        public static List<FileContentInfo> ListGdtFiles()
        {
            try
            {
                string[] files = getGdtFiles();
                List<FileContentInfo> resultList = new List<FileContentInfo>();
                foreach (string filename in files)
                {
                    GdtController gdtController;
                    try
                    {
                        gdtController = new GdtController(null, filename);
                    }
                    catch (Exception exc)
                    {
                        Core.Logging.Logger.Instance.Write("ERROR on read file '" + filename + "': " + exc.Message);
                        continue;
                    }
                    // A file that loads but is not valid is dropped without a log entry.
                    if (gdtController.IsValid)
                    {
                        GdtReader gdtReader = gdtController.GdtReader;
                        FileContentInfo fileInfo = new FileContentInfo
                        {
                            FullFilename = filename,
                            PatientName = gdtReader.Name +
                                           ", " + gdtReader.Vorname,
                            Birthday = gdtReader.Geburtsdatum,
                            Sex = gdtReader.Geschlecht
                        };
                        resultList.Add(fileInfo);
                    }
                }
                return resultList;
            }
            catch
            {
                return new List<FileContentInfo>();
            }
        }
        /// <summary>
        /// Lists the App (Multimeasure) files with the patient data of the first patient in each
        /// document. There is no outer try, so an exception while finding the files reaches the
        /// caller; errors while reading one file are logged and that file is skipped.
        /// </summary>
        public static List<FileContentInfo> ListAppFiles()
        {
            string[] files = getAppFiles();
            List<FileContentInfo> resultList = new List<FileContentInfo>();

            foreach (string filename in files)
            {
                try
                {
                    ImportAppController importController = new ImportAppController(null, filename);
                    document document = importController.AppXmlReader;
                    FileContentInfo fileInfo = null;
                    // A file whose controller yields no document is still listed, but with only
                    // its file name; name, birthday and sex keep their default values.
                    if (document != null)
                    {
                        // Only the first entry of patients is used; further patients in the same
                        // file do not appear in the list.
                        DateTime birthday = Converter.ToDateTime(document.patients[0].birthdate);
                        fileInfo = new FileContentInfo
                        {
                            FullFilename = filename,
                            PatientName = document.patients[0].name +
                                           ", " + document.patients[0].firstname,
                            Birthday = birthday,
                            Sex = document.patients[0].gender.ToLower() == "1" ? SexEnum.Male : SexEnum.Female
                        };

                    }
                    else
                    {
                        fileInfo = new FileContentInfo
                        {
                            FullFilename = filename
                        };
                    }
                    resultList.Add(fileInfo);
                }
                catch(Exception exc)
                {
                    Core.Logging.Logger.Instance.Write("ERROR on read file '" + filename + "': " + exc.Message);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Lists the XML files by name only. The controller is created just to check that the file
        /// can be read; a file whose construction throws is logged and left out.
        /// </summary>
        public static List<FileContentInfo> ListXmlFiles()
        {
            string[] files = getXmlFiles();
            List<FileContentInfo> resultList = new List<FileContentInfo>();

            foreach (string filename in files)
            {
                try
                {
                    ImportXmlController importController = new ImportXmlController(null, filename);
                    FileContentInfo fileInfo = null;
                    fileInfo = new FileContentInfo
                    {
                        FullFilename = filename
                    };
                    resultList.Add(fileInfo);
                }
                catch (Exception exc)
                {
                    Core.Logging.Logger.Instance.Write("ERROR on read file '" + filename + "': " + exc.Message);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Liefert alle später zu bearbeitenden Files.
        /// </summary>
        /// <returns>Vollständiger Dateiname.</returns>
        public static List<string> ListLaterFiles()
        {
            // Entries come from all four kinds in the order HL7, GDT, Multimeasure, XML; an
            // exception yields an empty list.
            try
            {
                return getLaterFiles();
            }
            catch
            {
                return new List<string>();
            }
        }
        /// <summary>
        /// Liefert alle ungültigen Files.
        /// </summary>
        /// <returns>Vollständiger Dateiname.</returns>
        public static List<string> ListErrorFiles()
        {
            try
            {
                return getErrorFiles();
            }
            catch
            {
                return new List<string>();
            }
        }
        /// <summary>
        /// Liefert alle bearbeiteten Files.
        /// </summary>
        /// <returns>Vollständiger Dateiname.</returns>
        public static List<string> ListArchiveFiles()
        {
            try
            {
                return getArchiveFiles();
            }
            catch
            {
                return new List<string>();
            }
        }
        /// <summary>
        /// Returns the buffered GDT and HL7 result files; the buffered document files are not
        /// included.
        /// </summary>
        public static List<string> ListPufferdFiles()
        {
            try
            {
                return getPufferedFiles().ToList<string>();
            }
            catch
            {
                return new List<string>();
            }
        }

        /// <summary>
        /// Bestimmt das Verzeichnis in das pdf- und Gdt-Dateien geschrieben werden sollen.
        /// </summary>
        /// <param name="importFileType">Dateityp: z.B. Hl7 oder Gdt.</param>
        /// <param name="exportFileType">Datentyp: 'Rohdaten' oder 'Dokument'.</param>
        /// <param name="isPufferPosible">Liegt ein differenzierter Datentyp vor (true), bei 'false' immer das normale Ausgabeverzeiceichnis.</param>
        /// <returns>Verzeichnis.</returns>
        public static string GetExportPath(ImportFileType importFileType, ExportFileType exportFileType, bool isPufferPosible)
        {
            // Picks the output folder for an export of the given kind, either the configured
            // folder or a buffer folder below the temporary path. Only GDT and HL7 are handled:
            // for any other kind both normal paths stay empty and the method throws.
            string exportPath = string.Empty;
            //
            string normalResultPath = string.Empty;
            string normalExportPath = string.Empty;
            bool doPuffer = false;
            switch (importFileType)
            {
                case ImportFileType.GDT:
                    normalResultPath = _settingsController.Settings.GdtPath;
                    normalExportPath = _settingsController.Settings.GdtDocumentsPath;
                    doPuffer = _doPufferGdtResultFiles;
                    break;
                case ImportFileType.HL7:
                    normalResultPath = _settingsController.Settings.Hl7PathOut;
                    normalExportPath = _settingsController.Settings.Hl7DocumentsPath;
                    doPuffer = _doPufferHl7ResultFiles;
                    break;
            }
            // Both configured paths must be set even when the buffer will be used, so an empty
            // setting fails here in every case.
            if (string.IsNullOrEmpty(normalResultPath) || string.IsNullOrEmpty(normalExportPath))
            {
                throw new BelvaLorException("Exportpath for results expected.");
            }

            // Buffering needs both the caller's consent and the flag set by the last ImportGdtFile
            // or ImportHl7File call. Example: GDT with the flag set gives TemporaryPath\GDT for
            // Result and TemporaryPath\GDT-Doc for Doc; with the flag clear it gives GdtPath or
            // GdtDocumentsPath.
            if (isPufferPosible && doPuffer)
            {
                //
                // Hier wird das Load- bzw. das Savefile geholt.
                //
                var temporaryPath = ApplicationControler.ApplicationSettings.TemporaryPath;
                string fileType = importFileType.ToString();
                switch (importFileType)
                {
                    case ImportFileType.GDT:
                        if (exportFileType == ExportFileType.Doc)
                        {
                            // These folder names must match the ones read by getPufferedGdtFiles
                            // and getPufferedHl7Files, or buffered files would never be counted or
                            // moved.
                            fileType = "GDT-Doc";
                        }
                        exportPath = Path.Combine(temporaryPath, fileType);
                        break;
                    case ImportFileType.HL7:
                        if (exportFileType == ExportFileType.Doc)
                        {
                            fileType = "HL7-Doc";
                        }
                        exportPath = Path.Combine(temporaryPath, fileType);
                        break;
                    case ImportFileType.Multimeasure:
                        break;
                    default:
                        break;
                }
                // The buffer folder is created on demand, so the first buffered export of a kind
                // works without any setup.
                if (!Directory.Exists(exportPath))
                {
                    Directory.CreateDirectory(exportPath);
                }
            }
            else
            {
                exportPath = normalResultPath;
                if (exportFileType == ExportFileType.Doc)
                {
                    exportPath = normalExportPath;
                }
            }
            return exportPath;
        }

        private static string[] getHl7Files()
        {
            return getFiles(ImportFileType.HL7);
        }
        private static string[] getGdtFiles()
        {
            return getFiles(ImportFileType.GDT);
        }
        private static string[] getAppFiles()
        {
            return getFiles(ImportFileType.Multimeasure);
        }

        private static string[] getXmlFiles()
        {
            return getFiles(ImportFileType.Xml);
        }

        /// <summary>
        /// Collects the buffered result files of GDT first, then HL7, for counting and listing.
        /// </summary>
        private static List<string> getPufferedFiles()
        {
            List<string> resultList = getPufferedGdtFiles(doDocumentPath: false);
            List<string> names = getPufferedHl7Files(doDocumentPath: false);
            resultList.AddRange(names);

            return resultList;
        }
        /// <summary>
        /// Returns the files directly in the GDT buffer folder, or in its document folder when
        /// doDocumentPath is true. A folder that does not exist yet yields an empty list, not an
        /// error.
        /// </summary>
        private static List<string> getPufferedGdtFiles(bool doDocumentPath = false)
        {
            var temporaryPath = ApplicationControler.ApplicationSettings.TemporaryPath;
            string fileType = ImportFileType.GDT.ToString();
            if (doDocumentPath)
            {
                fileType = "GDT-Doc";
            }
            string pufferedExportPath = Path.Combine(temporaryPath, fileType);
            List<string> resultList = new List<string>();
            if (!Directory.Exists(pufferedExportPath))
            {
                return resultList;
            }
            resultList = Directory.GetFiles(pufferedExportPath, "*.*", SearchOption.TopDirectoryOnly).ToList();
            return resultList;
        }
        /// <summary>
        /// Same as the GDT variant, for the HL7 and HL7-Doc buffer folders.
        /// </summary>
        private static List<string> getPufferedHl7Files(bool doDocumentPath = false)
        {
            var temporaryPath = ApplicationControler.ApplicationSettings.TemporaryPath;
            string fileType = ImportFileType.HL7.ToString();
            if (doDocumentPath)
            {
                fileType = "HL7-Doc";
            }
            string pufferedExportPath = Path.Combine(temporaryPath, fileType);
            List<string> resultList = new List<string>();
            if (!Directory.Exists(pufferedExportPath))
            {
                return resultList;
            }
            resultList = Directory.GetFiles(pufferedExportPath, "*.*", SearchOption.TopDirectoryOnly).ToList();
            return resultList;
        }
        /// <summary>
        /// Each of the three helpers asks getFiles for one kind with a suffix appended to its
        /// patterns, so only files set aside with that suffix are found.
        /// </summary>
        private static string[] getErrorFiles(ImportFileType importFileType)
        {
            return getFiles(importFileType, SearchPatternForError);
        }
        private static string[] getLaterFiles(ImportFileType importFileType)
        {
            return getFiles(importFileType, SearchPatternForLater);
        }
        private static string[] getArchiveFiles(ImportFileType importFileType)
        {
            return getFiles(importFileType, SearchPatternForArchive);
        }

        /// <summary>
        /// Liefert für einen bestimmten ImportFileType die Dateien mit der in der Datenbank-Einstellung festgelegte Dateiendung.
        /// </summary>
        /// <param name="importFileType"></param>
        /// <returns></returns>
        private static string[] getFiles(ImportFileType importFileType, string extension = "")
        {
            // Finds the files of one kind in its inbound folder. With an empty extension, files
            // carrying one of the three suffixes are left out; with an extension, it is appended
            // to each pattern, so "*.hl7" with ".error" becomes "*.hl7.error".
            string fileNamePatterns = getFilenamePattern(importFileType);
            string inPath;
            switch (importFileType)
            {
                case ImportFileType.HL7:
                    inPath = _settingsController.Settings.Hl7PathIn;
                    break;
                case ImportFileType.GDT:
                    inPath = _settingsController.Settings.GdtPath;
                    break;
                case ImportFileType.Multimeasure:
                    inPath = _settingsController.Settings.AppImportPath;
                    break;

                case ImportFileType.Xml:
                    inPath = _settingsController.Settings.ImportPath;
                    break;
                default:
                    throw new BelvaLorException("No ImportFileType defined.");
            }
            List<string> resultList = new List<string>();
            // A missing inbound folder gives an empty array rather than an exception.
            if (Directory.Exists(inPath))
            {
                // The Xml kind has two patterns separated by ';'; the results of all patterns are
                // concatenated in pattern order.
                string[] patterns = fileNamePatterns.Split(';');
                foreach (string fileNamePattern in patterns)
                {
                    string fileNameFinal = fileNamePattern;
                    if (!string.IsNullOrEmpty(extension))
                    {
                        fileNameFinal += extension;
                    }
                    // A failing search for one pattern is ignored and the remaining patterns are
                    // still searched.
                    try
                    {
                        List<string> names = Directory.GetFiles(inPath,
                                                                      fileNameFinal,
                                                                      SearchOption.TopDirectoryOnly).ToList();
                        List<string> resultFiles = new List<string>();

                        names.ForEach(filename =>
                        {
                            // When a suffix was requested, the pattern already limits the match to
                            // that suffix, so every name is kept.
                            if (!string.IsNullOrEmpty(extension))
                            {
                                resultFiles.Add(filename);
                                return;
                            }
                            // Needed because a pattern such as the GDT one ending in '.*' also
                            // matches a renamed file like 'name.001.error'; without this filter
                            // set-aside files would be offered for import again.
                            if (!filename.ToLower().EndsWith(SearchPatternForError) &&
                                 !filename.ToLower().EndsWith(SearchPatternForLater) &&
                                 !filename.ToLower().EndsWith(SearchPatternForArchive)
                                )
                            {
                                resultFiles.Add(filename);
                            }
                        });
                        resultList.AddRange(resultFiles);
                    }
                    catch
                    {
                    }
                }
            }
            return resultList.ToArray();
        }

        /// <summary>
        /// The three aggregating helpers concatenate the results for HL7, GDT, Multimeasure and XML
        /// in that order, so the public List methods see every kind in one list.
        /// </summary>
        private static List<string> getErrorFiles()
        {
            string[] hl7List = getErrorFiles(ImportRequestController.ImportFileType.HL7);
            string[] gdtList = getErrorFiles(ImportRequestController.ImportFileType.GDT);
            string[] appList = getErrorFiles(ImportRequestController.ImportFileType.Multimeasure);
            string[] xmlList = getErrorFiles(ImportRequestController.ImportFileType.Xml);
            List<string> resultList = hl7List.ToList<string>();
            resultList.AddRange(gdtList.ToList<string>());
            resultList.AddRange(appList.ToList<string>());
            resultList.AddRange(xmlList.ToList<string>());
            return resultList;
        }
        private static List<string> getLaterFiles()
        {
            string[] hl7List = getLaterFiles(ImportRequestController.ImportFileType.HL7);
            string[] gdtList = getLaterFiles(ImportRequestController.ImportFileType.GDT);
            string[] appList = getLaterFiles(ImportRequestController.ImportFileType.Multimeasure);
            string[] xmlList = getLaterFiles(ImportRequestController.ImportFileType.Xml);
            List<string> resultList = hl7List.ToList<string>();
            resultList.AddRange(gdtList.ToList<string>());
            resultList.AddRange(appList.ToList<string>());
            resultList.AddRange(xmlList.ToList<string>());
            return resultList;
        }
        private static List<string> getArchiveFiles()
        {
            string[] hl7List = getArchiveFiles(ImportRequestController.ImportFileType.HL7);
            string[] gdtList = getArchiveFiles(ImportRequestController.ImportFileType.GDT);
            string[] appList = getArchiveFiles(ImportRequestController.ImportFileType.Multimeasure);
            string[] xmlList = getArchiveFiles(ImportRequestController.ImportFileType.Xml);
            List<string> resultList = hl7List.ToList<string>();
            resultList.AddRange(gdtList.ToList<string>());
            resultList.AddRange(appList.ToList<string>());
            resultList.AddRange(xmlList.ToList<string>());

            return resultList;
        }

        /// <summary>
        /// Checks that the file exists and reports every step through OnMessageEvent, without
        /// throwing.
        /// </summary>
        public static bool ExistImportFile(string filename)
        {
            fireMessage("check existing import-file: '" + filename + "' ...");
            if (!File.Exists(filename))
            {
                fireMessage("file is not existing");
                return false;
            }
            fireMessage("file exist");
            return true;
        }

        #region Import public
        /// <summary>
        /// Imports one HL7 file into the database. A missing file throws FileNotFoundException and
        /// is left untouched; an invalid file, an import that returns false, or any exception
        /// renames the file to '.error' and rethrows.
        /// </summary>
        public static void ImportHl7File(PatientDetails view, string filename)
        {
            string normalOut = _settingsController.Settings.Hl7PathOut;
            string normalDocumentPath = _settingsController.Settings.Hl7DocumentsPath;
            //
            // Wenn die Pufferung nicht gewünscht wird, generelles Ausgabeverzeichnis nutzen.
            //
            _doPufferHl7ResultFiles = (!Directory.Exists(normalOut) || !Directory.Exists(normalDocumentPath));

            fireMessage("importiere HL7-Datei: '" + filename + "' ...");
            if (!File.Exists(filename))
            {
                fireMessage("Fehler beim HL7 Import; Datei '" + filename + "' nicht gefunden");
                throw new FileNotFoundException(filename + " not found");
            }

            //
            // Lese die Datei.
            //
            try
            {
                Hl7Controller hl7Controller = new Hl7Controller(view, filename);
                bool isImportCompleted = false;
                if (hl7Controller.IsValid)
                {
                    isImportCompleted = hl7Controller.ImportPatientFromHl7ToDatabase();
                }
                if (isImportCompleted)
                {
                    fireMessage("");
                }
                else
                {
                    // Also covers an invalid file, since isImportCompleted stays false; this
                    // exception is caught just below, so the file is renamed before the caller
                    // sees it.
                    throw new BelvaLorException("Import abgebrochen.");
                }
            }
            catch (Exception exc)
            {
                // If the rename itself throws, that exception replaces the original one.
                moveFileToErrorFile(filename);
                throw exc;
            }
        }
        /// <summary>
        /// Imports one GDT file. Unlike HL7, an import that returns false only renames the file to
        /// '.error' and does not throw; exceptions also rename it and are rethrown.
        /// </summary>
        public static void ImportGdtFile(PatientDetails view, string filename)
        {
            string normalOut = _settingsController.Settings.GdtPath;
            string normalDocumentPath = _settingsController.Settings.GdtDocumentsPath;
            //
            // Wenn die Pufferung nicht gewünscht wird, generelles Ausgabeverzeichnis nutzen.
            //
            _doPufferGdtResultFiles = (!Directory.Exists(normalOut) || !Directory.Exists(normalDocumentPath));

            fireMessage("importiere GDT-Datei: '" + filename + "' ...");
            if (!File.Exists(filename))
            {
                fireMessage("Fehler beim GDT Import; Datei '" + filename + "' nicht gefunden");
                throw new FileNotFoundException(filename + " not found");
            }
            try
            {
                GdtController gdtController = new GdtController(view, filename);
                if (gdtController.ImportPatientFromGdt())
                {
                    fireMessage("");
                }
                else
                {
                    moveFileToErrorFile(filename);
                }
            }
            catch (Exception exc)
            {
                moveFileToErrorFile(filename);
                throw exc;
            }
            finally
            {
                // Refreshes the view after every attempt that got past the existence check. This
                // also starts the pending HL7 import pass in RefreshFilesCount.
                RefreshFilesCount(view);
            }
        }

        /// <summary>
        /// Imports one App (Multimeasure) file with the same error handling as GDT: false renames
        /// to '.error', exceptions rename and rethrow, and the view is refreshed afterwards. No
        /// buffer flag is set for this kind.
        /// </summary>
        public static void ImportAppFile(PatientDetails view, string filename)
        {
            fireMessage("importiere APP-Datei: '" + filename + "' ...");
            if (!File.Exists(filename))
            {
                fireMessage("Fehler beim APP Import; Datei '" + filename + "' nicht gefunden");
                throw new FileNotFoundException(filename + " not found");
            }
            try
            {
                ImportAppController importController = new ImportAppController(view, filename);
                if (importController.ImportPatientFromFile())
                {
                    fireMessage("");
                }
                else
                {
                    moveFileToErrorFile(filename);
                }
            }
            catch (Exception exc)
            {
                moveFileToErrorFile(filename);
                throw exc;
            }
            finally
            {
                RefreshFilesCount(view);
            }
        }

        /// <summary>
        /// Imports one XML file with the same error handling and refresh as the App import.
        /// </summary>
        public static void ImportXmlFile(PatientDetails view, string filename)
        {
            fireMessage("importiere XML-Datei: '" + filename + "' ...");
            if (!File.Exists(filename))
            {
                fireMessage("Fehler beim XML Import; Datei '" + filename + "' nicht gefunden");
                throw new FileNotFoundException(filename + " not found");
            }
            try
            {
                ImportXmlController importController = new ImportXmlController(view, filename);
                if (importController.ImportPatientFromXml())
                {
                    fireMessage("");
                }
                else
                {
                    moveFileToErrorFile(filename);
                }
            }
            catch (Exception exc)
            {
                moveFileToErrorFile(filename);
                throw exc;
            }
            finally
            {
                RefreshFilesCount(view);
            }
        }

        /// <summary>
        /// All Move methods rename through moveFileToErrorFile(source, dest), so an existing file
        /// under the target name is overwritten.
        /// </summary>
        public static void MoveFileToLater(string filename)
        {
            string laterFilename = filename + SearchPatternForLater;
            moveFileToErrorFile(filename, laterFilename);
        }
        public static void MoveLaterToFile(string filename)
        {
            // Replace removes every occurrence of '.later' in the path, not only a trailing one.
            // If there is none, source and target are equal and the rename is skipped.
            string laterFilename = filename.Replace(SearchPatternForLater, "");
            moveFileToErrorFile(filename, laterFilename);
        }
        public static void MoveErrorFileBack(string filename)
        {
            string laterFilename = filename.Replace(SearchPatternForError, "");
            moveFileToErrorFile(filename, laterFilename);
        }
        public static void MoveFileToArchive(string filename)
        {
            string laterFilename = filename + SearchPatternForArchive;
            moveFileToErrorFile(filename, laterFilename);
        }
        public static void MoveArchiveToFile(string filename)
        {
            string laterFilename = filename.Replace(SearchPatternForArchive, "");
            moveFileToErrorFile(filename, laterFilename);
        }
        /// <summary>
        /// Uses the non-short-circuit '&amp;' so the HL7 move runs even when the GDT move fails;
        /// true only when both succeed.
        /// </summary>
        public static bool MovePufferdFilesToDestination()
        {
            return
                movePufferdFilesToDestination(ImportFileType.GDT) &
                movePufferdFilesToDestination(ImportFileType.HL7);
        }

        /// <summary>
        /// Moves buffered result and document files of GDT or HL7 into the configured folders.
        /// Returns false for any other kind, when either folder is still missing (nothing is moved
        /// then), or when any single move fails.
        /// </summary>
        private static bool movePufferdFilesToDestination(ImportFileType importFileType)
        {
            // These GDT values are only defaults; the switch below sets them again for GDT and HL7
            // and returns before using them for every other kind.
            List<string> GdtPufferedFiles = getPufferedGdtFiles(doDocumentPath: false);
            List<string> GdtPufferedDocumentFiles = getPufferedGdtFiles(doDocumentPath: true);
            string normalOut = _settingsController.Settings.GdtPath;
            string normalDocumentPath = _settingsController.Settings.GdtDocumentsPath;

            switch (importFileType)
            {
                case ImportFileType.GDT:
                    GdtPufferedFiles = getPufferedGdtFiles(doDocumentPath: false);
                    GdtPufferedDocumentFiles = getPufferedGdtFiles(doDocumentPath: true);
                    normalOut = _settingsController.Settings.GdtPath;
                    normalDocumentPath = _settingsController.Settings.GdtDocumentsPath;
                    break;
                case ImportFileType.HL7:
                    GdtPufferedFiles = getPufferedHl7Files(doDocumentPath: false);
                    GdtPufferedDocumentFiles = getPufferedHl7Files(doDocumentPath: true);
                    normalOut = _settingsController.Settings.Hl7PathOut;
                    normalDocumentPath = _settingsController.Settings.Hl7DocumentsPath;
                    break;
                case ImportFileType.Multimeasure:
                    return false;
                default:
                    return false;
            }
            bool canMove = false;
            if (Directory.Exists(normalOut) && Directory.Exists(normalDocumentPath))
            {
                canMove = true;

                // A failing file only clears canMove; the remaining files are still tried, so a
                // partial move is possible.
                foreach (string resultFile in GdtPufferedFiles)
                {
                    FileInfo info = new FileInfo(resultFile);
                    string destFile = Path.Combine(normalOut, info.Name);
                    try
                    {
                        // Deleting first lets a buffered file replace an older one of the same
                        // name, since File.Move does not overwrite.
                        if (File.Exists(destFile))
                        {
                            File.Delete(destFile);
                        }
                        File.Move(resultFile, destFile);
                        fireMessage(resultFile + " nach " + destFile + " verschoben");
                    }
                    catch
                    {
                        canMove = false;
                    }
                }
                foreach (string resultFile in GdtPufferedDocumentFiles)
                {
                    FileInfo info = new FileInfo(resultFile);
                    string destFile = Path.Combine(normalDocumentPath, info.Name);
                    try
                    {
                        if (File.Exists(destFile))
                        {
                            File.Delete(destFile);
                        }
                        File.Move(resultFile, destFile);
                        fireMessage(resultFile + " nach " + destFile + " verschoben");
                    }
                    catch
                    {
                        canMove = false;
                    }
                }
            }
            return canMove;
        }
        #region Import private
        /// <summary>
        /// Sets a file aside as failed by appending '.error', so getFiles no longer offers it for
        /// import.
        /// </summary>
        private static void moveFileToErrorFile(string filename)
        {
            string errorFilename = filename + SearchPatternForError;
            moveFileToErrorFile(filename, errorFilename);
        }
        /// <summary>
        /// Renames a file, deleting any file already under the target name. Names that differ only
        /// in case count as equal and nothing is done, which also covers a suffix that was not
        /// found. Exceptions from the delete or the move reach the caller.
        /// </summary>
        private static void moveFileToErrorFile(string sourceFilename, string destFilename)
        {
            if (string.Equals(sourceFilename, destFilename, StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            if (File.Exists(destFilename))
            {
                File.Delete(destFilename);
            }
            File.Move(sourceFilename, destFilename);
            fireMessage(sourceFilename + " in " + destFilename + " umbenannt");
        }
        //
        // Events.
        //
        private static void fireMessage(string message)
        {
            // The message itself is passed as the sender, so handlers must cast sender to string;
            // with no subscriber the message is dropped.
            if (OnMessageEvent != null)
            {
                OnMessageEvent(message, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns the search pattern of a kind, possibly several separated by ';'. The GDT pattern
        /// joins GdtTargetId and GdtId from the settings and accepts any extension.
        /// </summary>
        private static string getFilenamePattern(ImportFileType importFileType)
        {
            string pattern = string.Empty;
            switch (importFileType)
            {
                case ImportFileType.HL7:
                    pattern = "*.hl7";
                    break;
                case ImportFileType.GDT:
                    pattern = _settingsController.Settings.GdtTargetId + _settingsController.Settings.GdtId + ".*";
                    break;
                case ImportFileType.Multimeasure:
                    pattern = "*.xml";
                    break;
                case ImportFileType.Xml:
                    pattern = "*.xml;*.xml.zip";
                    break;
                default:
                    throw new BelvaLorException("No ImportFileType defined.");
            }
            return pattern;
        }
        #endregion Import private
        #endregion Import public
    }
}
