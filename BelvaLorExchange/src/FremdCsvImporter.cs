/*
 * Imports patients and their measurements from a pair of delimited files; rows in the second file
 * point back to the first by the value in column 0. Execute creates a new category for the run,
 * then reads the patient file fully before the measurement file. This order lets every measurement
 * line find its patient through the IMPORT_REF stored in the first pass. Each file is read by its
 * own CsvImporter, and the callbacks here do the field mapping and saving; either callback can
 * stop both readers. A failing patient line aborts and rolls back the patient file, while a
 * failing measurement line is recorded in _errorList and the import continues.
 */
using System;
using BelvaLor.BusinessLogic;
using BelvaLor.Info;
using BelvaLor.Utils;

namespace BelvaLor.Exchange
{
    public class FremdCsvImporter : Importer             
    {
        /// <summary>
        /// Passed to CsvImporter as its column description; only the first entries carry names.
        /// </summary>
        private String[] _fields = new String[] { "NP Nr.", "Name", "Vorname", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        private String _fileName;

        private String[] _fieldsMeasure = new String[] { "NP Nr.", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        private String _fileNameMeasure;

        private int _count;
        private ImportCallback _importCb;
        private CsvImporter _importer;
        private ImportCallback _importCbMeasure;
        private CsvImporter _importerMeasure;

        /// <summary>
        /// Shared by every measurement line for updates; the patient callback creates its own
        /// manager for each line.
        /// </summary>
        private PatientManager _pM = new PatientManager();

        public FremdCsvImporter(Boolean useSun, String filename, String filenameMeasure, String defaultPrintLanguage)
            : base(useSun, defaultPrintLanguage)
        {
            if (null == filename || 0 == filename.Length)
            {
                throw new ArgumentException("Filename expected.");
            }
            if (null == filenameMeasure || 0 == filenameMeasure.Length)
            {
                throw new ArgumentException("Dateiname für Messungen fehlt!");
            }

            // Both files are checked up front, so a missing measurement file is reported before
            // any patient is written.
            if (!System.IO.File.Exists(filename))
            {
                throw new System.IO.FileNotFoundException("Datei nicht gefunden", filename);
            }            
            if (!System.IO.File.Exists(filenameMeasure))
            {
                throw new System.IO.FileNotFoundException("Zugehörige Messungsdatei nicht gefunden", filenameMeasure);
            }            

            _fileName = filename;
            _fileNameMeasure = filenameMeasure;

            _importCb = new ImportCallback(this.csvImport);
            _importer = new CsvImporter(_importCb, _fields);

            _importCbMeasure = new ImportCallback(this.csvImportMeasure);
            _importerMeasure = new CsvImporter(_importCbMeasure, _fieldsMeasure);
        }

        public override event EventHandler OnPatientImportedEvent;

        public override event EventHandler OnMeasurementImportedEvent;

        public override void Execute()
        {
            this.clearModificationFlag();

            this.doImport();
        }

        public override int RecordsToImport
        {
            get
            {
                // Both files are counted without skipping a header, matching doImport. The sum
                // therefore covers every line of both files, including lines the readers skip.
                int patients = _importer.GetLinesCount(_fileName, false);
                int measures = _importerMeasure.GetLinesCount(_fileNameMeasure, false);
                return patients + measures;
            }
        }

        private void doImport()
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(_fileName);
            // Combines the file name with the current date and time in the current culture's short
            // formats. The result is cut to 60 characters, so a long file name can push the time
            // or date out.
            String newCat = fi.Name + "_" + DateTime.Now.ToShortDateString() + "_" + DateTime.Now.ToShortTimeString();

            if (60 < newCat.Length)
            {
                newCat = newCat.Substring(0, 60);
            }

            Guid categoryId = BusinessLogic.Category.ImportCategory(newCat, "import from csv", ROOT_PK, 0);

            // Order matters: measurement lines look up patients by IMPORT_REF, which only the
            // patient pass sets.
            _importer.Read(_fileName, false, categoryId);
            _importerMeasure.Read(_fileNameMeasure, false, categoryId);
        }
        
        private void csvImport(Int32 line, Guid categoryId, params String[] fields)
        {
            try
            {
                // Cancelling both readers also stops the measurement file. The current line is
                // still imported, and the reader stops after it.
                if (DoCancel())
                {
                    _importer.CancelImport();
                    _importerMeasure.CancelImport();
                }

                // check patient already imported
                Int32 importRef = 0;

                // Rows without a reference in column 0 are skipped, but the progress event in
                // finally still fires for them.
                if (String.IsNullOrEmpty(fields[0]))
                {
                    return;
                }

                importRef = Converter.ToInt32(fields[0]);

                String name = fields[1];
                String firstname = fields[2];
                // An empty first name is stored as "_", and the duplicate lookup below also uses
                // this value.
                if (String.IsNullOrEmpty(firstname))
                    firstname = "_";
                
                String geschlecht = fields[13];

                // The birthdate must parse in the current culture, or the line fails. Column 4 is
                // optional and falls back to DateTime.MinValue.
                DateTime birthdate = DateTime.Parse(fields[3]);
                DateTime dat = DateTime.MinValue;
                try
                {
                    dat = DateTime.Parse(fields[4]);
                }
                catch (Exception)
                {
                }

                PatientInfo p = null;
                // A patient with the same name, first name and birthdate is reused rather than
                // duplicated and gets status 2. For a reused patient only IMPORT_REF, group and
                // DELETED change; sex, admission date and print language are set only for new
                // patients.
                p = PatientManager.GetPatientByNameBirthdate(name, firstname, birthdate, true);
                if(null != p)
                {
                    p.RECORD_STATUS = 2;
                    p.IMPORT_REF = importRef;
                }
                else
                {
                    p = new PatientInfo();
                    p.NAME = name;
                    p.VORNAME = firstname;
                    p.GEB_DATUM = birthdate;
                    // Column 13 equal to WEIBLICH, in any letter case, gives Female; every other
                    // value, including empty, gives Male.
                    p.GESCHLECHT = "WEIBLICH" == geschlecht.ToUpper() ? SexEnum.Female : SexEnum.Male;
                    p.AUF_DATUM = dat;
                    p.PRINT_LANG = this.DefaultPrintLanguage;
                    p.RECORD_STATUS = 1;
                    p.IMPORT_REF = importRef;
                }
                
                p.DELETED = 0;
                // Existing patients are moved into this run's category as well, so the category
                // lists every patient in the file.
                p.GRUPPE_ID = categoryId;
                PatientManager patientManager = new PatientManager();
                // Status 1 marks a patient built above; status 2 marks one found by the lookup.
                if (1 == p.RECORD_STATUS)
                {
                    patientManager.Create(p);
                }
                else
                {
                    patientManager.Update(p);
                }               
            }
            catch (Exception e)
            {
                // Rethrowing lets CsvImporter roll back the whole patient file.
                throw e;
            }
            finally
            {
                if (null != OnPatientImportedEvent)
                {
                    // Raised once per callback, even for skipped or failing lines, so progress
                    // advances by one for each line.
                    OnPatientImportedEvent(new object(), EventArgs.Empty);
                }
            }
        }

        private void csvImportMeasure(Int32 line, Guid categoryId, params String[] fields)
        {
            try
            {
                if (this.DoCancel())
                {
                    _importer.CancelImport();
                    _importerMeasure.CancelImport();
                }

                String importRefInString = fields[0];
                // Lines without a reference are skipped. Lines whose reference matches no patient
                // are ignored without an error entry.
                if (String.IsNullOrEmpty(importRefInString))
                {
                    return;
                }
                Int32 importRef = Converter.ToInt32(importRefInString);

                PatientInfo p = PatientManager.GetPatientByImportRef(importRef);
                if(null != p)
                {
                    String datum = fields[3];
                    String uhrzeit = fields[4];
                    
                    // The date and time columns are joined and parsed as one value in the current
                    // culture.
                    DateTime dat = DateTime.Parse(datum + " " + uhrzeit);

                    Double gewicht = Converter.ToDouble(fields[5]);
                    // Scaled by 100 and truncated: 1.755 becomes 175.
                    Int32 groesse = (int) (Converter.ToDouble(fields[6]) * 100);

                    // Columns 8 and 11 feed both these integer fields and RarbRz50 and RarbXc50
                    // below.
                    Int32 rzRarb = Converter.ToInt32(fields[8]);
                    Int32 xcRarb = Converter.ToInt32(fields[11]);

                    MeasureInfo m = new MeasureInfo();
                    m.Sitzung_Nr = 1;
                    m.Datum = dat;
                    m.Groesse = groesse;
                    m.Gewicht = gewicht;
                    m.RzRARB = rzRarb;
                    m.XcRARB = xcRarb;                    
                    
                    // A conversion failure anywhere in this block leaves MultiData unset, but the
                    // measurement itself is still stored.
                    try
                    {
                        MultiDataInfo multiData = new MultiDataInfo();
                        multiData.RarbRz5 = Converter.ToDouble(fields[7]);
                        multiData.RarbXc5 = Converter.ToDouble(fields[10]);
                        multiData.RarbRz50 = Converter.ToDouble(fields[8]);
                        multiData.RarbXc50 = Converter.ToDouble(fields[11]);
                        multiData.RarbRz100 = Converter.ToDouble(fields[9]);
                        multiData.RarbXc100 = Converter.ToDouble(fields[12]);
                        multiData.RzhHand = Converter.ToDouble(fields[13]);
                        multiData.RzhFoot = Converter.ToDouble(fields[14]);
                        multiData.Name = p.NAME;
                        multiData.Firstname = p.VORNAME;
                        multiData.Gender = p.GESCHLECHT;
                        // The age is taken at the measurement date.
                        multiData.Age = Time.GetAge(p.GEB_DATUM, dat);
                        multiData.Height = groesse;
                        multiData.Weight = gewicht;
                        
                        m.MultiData = multiData;
                    }
                    catch
                    {
                    }

                    p.MeasureList.Add(m);

                    // Recalculates the patient after the new measurement has been added to its
                    // list.
                    Recalculation.Recalculate(p, _calculateSegmentalMeasureWithSun);
                    
                    _pM.Update(p);
                }
            }
            catch (Exception e)
            {
                // The error entry keeps the line number and the reference so the bad row can be
                // located; the import goes on with the next line.
                String info = "NP Nr: " + Converter.ToStringSafty(fields[0]);
                XlsError error = new XlsError(line, info, "", e.Message);
                _errorList.Add(error);
            }
            finally
            {
                if (null != OnPatientImportedEvent)
                {
                    // Measurement lines also report progress through OnPatientImportedEvent, so
                    // one handler sees the lines of both files.
                    OnPatientImportedEvent(new object(), EventArgs.Empty);
                }
            }
        }
    }
}
