/*
 * Imports a version 8/9 database file into the current data store, mapping its categories,
 * patients and measurements onto CategoryInfo, PatientInfo and MeasureInfo. The constructor copies
 * the source file to a temporary file, finds which of two password variants opens it, and compacts
 * the copy. Execute then reads the category, patient and measurement tables in full and walks them
 * category by category. For each category it creates or reuses a category, converts each valid
 * patient with their measurements, and either creates the patient or updates an existing one.
 * Dispose deletes the temporary copy, so it must be called after the import.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;

using BelvaLor.BusinessLogic;
using BelvaLor.DataAccess;
using BelvaLor.Core;
using BelvaLor.Info;
using BelvaLor.Kernel;

#endregion

namespace BelvaLor.Exchange
{
    /// <summary>
    /// Importer for version 8/9 files; state is set up by the constructor and read by Execute, so
    /// one instance serves one source file.
    /// </summary>
    public class BelvaLor8Importer : Importer
    {
        /// <summary>
        /// Format template: {0} takes the database file path and {1} takes the password.
        /// </summary>
        private const string C_CONNECTIONSTRING = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}; Jet OLEDB:Database Password={1};";
        private OleDbHelper _dbHelper;
        /// <summary>
        /// Maps source category ids (int) to target category keys (Guid), filled before any
        /// category is created so parent keys resolve whatever the row order.
        /// </summary>
        private Hashtable _categoryHash;
        /// <summary>
        /// When false, patients flagged deleted and the children of source category 3 are left out;
        /// measurements flagged deleted are always left out.
        /// </summary>
        private bool _importDeleted;
        /// <summary>
        /// Path of the private copy of the source file; every query after construction runs against
        /// this copy.
        /// </summary>
        private string _tempSourceFilename;

        public BelvaLor8Importer(bool useSun, string filename, bool importDeleted, string defaultPrintLanguage)
            : this(useSun, filename, importDeleted, C_CONNECTIONSTRING, defaultPrintLanguage)
        {
        }

        /// <summary>
        /// Takes a custom connection-string template with the same {0}/{1} placeholders as
        /// C_CONNECTIONSTRING; a null or empty filename throws before any file is touched.
        /// </summary>
        public BelvaLor8Importer(bool useSun, string filename, bool importDeleted, string connectionString, string defaultPrintLanguage)
            : base(useSun, defaultPrintLanguage)
        {
            if (filename == null || filename.Length == 0)
            {
                throw new ArgumentException("Filename expected.");
            }

            // Can throw WrongDbException if neither password opens the copy, or a file exception
            // if the copy fails.
            initTempSourceFile(filename, connectionString);

            _importDeleted = importDeleted;
            _categoryHash = new Hashtable();
        }

        /// <summary>
        /// Base disposal runs first, then the temporary copy is removed if it still exists.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            deleteTempSourceFile();
        }

        public override event EventHandler OnPatientImportedEvent;

        public override event EventHandler OnMeasurementImportedEvent;
        
        /// <summary>
        /// The import itself runs synchronously on the calling thread.
        /// </summary>
        public override void Execute()
        {
            clearModificationFlag();
            doImport();
        }

        /// <summary>
        /// -1 means "not yet counted"; the count is queried once and then cached.
        /// </summary>
        private int _recordsToImport = -1;
        
        public override int RecordsToImport
        {
            get
            {
                // Any value below zero triggers the query, so the first read hits the database and
                // later reads return the cached count.
                if (0 > _recordsToImport)
                {
                    // Uses the same deleted filter as getPatients, so the count matches the rows
                    // loaded for import, including patients later skipped as invalid.
                    using (var oleDbCommand = new OleDbCommand(
                        string.Format("SELECT count(*) FROM patient {0}",
                            _importDeleted ? "" : "WHERE deleted=0")))
                    {
                        _recordsToImport = getInt(_dbHelper.ExecuteScalar(oleDbCommand));
                    }
                }

                return _recordsToImport;
            }
        }

        /// <summary>
        /// Opens the given file directly, not a copy, and tries only the first password variant. It
        /// returns true only when a count on the patient table succeeds. An empty name, a bad
        /// password or a missing table all give false rather than an exception.
        /// </summary>
        public static bool IsRightDatabaseVersion(string fullFilename)
        {
            bool ret = false;

            try
            {
                if (String.IsNullOrEmpty (fullFilename))
                {
                    throw new ArgumentException("Filename expected.");
                }

                // Only the first password variant is tried here, unlike initConnectionstring,
                // which also falls back to the second.
                string connectionString = string.Format(C_CONNECTIONSTRING, fullFilename, "<DB_PASSWORD>");

                OleDbHelper dbHelper = new OleDbHelper();
                dbHelper.ConnectionString = connectionString;

                try
                {
                    string sql = "SELECT COUNT(patient_key) FROM patient";
                    dbHelper.ExecuteScalar(sql);
                    ret = true;
                }
                catch 
                {
                    ret = false;
                }
                finally
                {
                    // Runs whether the probe succeeded or not, so no connection stays open after
                    // the check.
                    dbHelper.CloseConnection();
                    dbHelper.ConnectionString = string.Empty;
                }
            }
            catch
            {
            }

            return ret;
        }

        private void initTempSourceFile(string sourceFilename, string connectionString)
        {
            // A hyphen-free GUID plus a fixed suffix gives a unique name in Env.TEMP_DIRECTORY, so
            // concurrent importers do not collide.
            string tempfilename = System.Guid.NewGuid().ToString().Replace("-", "") + "-belvalor.mdb";
            _tempSourceFilename = Path.Combine(Env.TEMP_DIRECTORY, tempfilename);

            if (File.Exists(_tempSourceFilename))
            {
                File.Delete(_tempSourceFilename);
            }

            // Copying first means the connection test and the compaction act only on the copy,
            // leaving the source file as it was.
            File.Copy(sourceFilename, _tempSourceFilename);

            initConnectionstring(connectionString, _tempSourceFilename);

            // Compaction needs _dbHelper, so it must follow initConnectionstring, which creates
            // the helper and sets a working connection string.
            _dbHelper.CompactDB();
        }

        /// <summary>
        /// Safe to call more than once; it does nothing when the file is already gone.
        /// </summary>
        private void deleteTempSourceFile()
        {
            if (File.Exists(_tempSourceFilename))
            {
                File.Delete(_tempSourceFilename);
            }
        }

        /// <summary>
        /// Creates the shared helper, then tries the first password, then the second, keeping
        /// whichever connection string first answers the test query.
        /// </summary>
        private void initConnectionstring(string connectionString, string filename)
        {
            _dbHelper = new OleDbHelper();

            if (this.setConnectionString(connectionString, filename))
            {
                return;
            }

            if (this.setConnectionString2(connectionString, filename))
            {
                return;
            }

            // Reached only when both variants failed; each attempt has already cleared the
            // helper's connection string.
            throw new WrongDbException();
        }
        
        /// <summary>
        /// Formats the template with the target file and the first password. The connection string
        /// is kept only if a count on the patient table succeeds, so a file without that table also
        /// counts as a failure.
        /// </summary>
        private bool setConnectionString(string connectionString, string filename)
        {
            bool workedOk = false;

            string sConnectionString = string.Format(connectionString, filename, "<DB_PASSWORD>");
            _dbHelper.ConnectionString = sConnectionString;

            try
            {
                string sql = "SELECT COUNT(patient_key) FROM patient";
                _dbHelper.ExecuteScalar(sql);
                workedOk = true;
            }
            catch
            {
                workedOk = false;
                
                // Clearing the string on failure leaves the helper without a half-valid connection
                // before the next variant is tried.
                _dbHelper.ConnectionString = string.Empty;
            }

            return workedOk;
        }

        /// <summary>
        /// Same test as setConnectionString but with the alternate password; called only after the
        /// first variant failed.
        /// </summary>
        private bool setConnectionString2(string connectionString, string filename)
        {
            bool workedOk = false;

            string sConnectionString = string.Format(connectionString, filename, "<DB_PASSWORD_ALT>");
            _dbHelper.ConnectionString = sConnectionString;

            try
            {
                string sql = "SELECT COUNT(patient_key) FROM patient";
                _dbHelper.ExecuteScalar(sql);
                workedOk = true;
            }
            catch
            {
                workedOk = false;
                
                _dbHelper.ConnectionString = string.Empty;
            }

            return workedOk;
        }

        private bool isDbVersionCorrect()
        {
            try
            {
                using (var oleDbCommand = new OleDbCommand(
                    "SELECT [dbversion] FROM [system]"))
                {
                    double version = GetDouble(_dbHelper.ExecuteScalar(oleDbCommand));

                    if (15d > version)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// The start log line and the finish log line bracket the import; the finish line is
        /// written even if importCategories throws.
        /// </summary>
        private void doImport()
        {
            Core.Logging.Logger.Instance.Write("Starting BelvaLorosition V8/V9 Importer ...");

            if (_importDeleted)
            {
                Core.Logging.Logger.Instance.Write("import deleted data = TRUE");
            }

            try
            {
                importCategories();
            }
            finally
            {
                Core.Logging.Logger.Instance.Write("Finished BelvaLorosition V8/V9 Importer");
            }

            // Reached only when importCategories returns normally, including after a cancel; an
            // exception skips this close.
            OleDbStaticHelper.GetInstance().CloseConnection();
        }

        /// <summary>
        /// Loads all three tables up front and filters the patient and measurement views per
        /// category and per patient. Source categories 1 and 3, and all their patients, are never
        /// imported directly. The first pass gives category 3 the recycler key and every other
        /// category except 1 a new key. Category 1 has no entry, so references to it fall back to
        /// ROOT_PK.
        /// </summary>
        private void importCategories()
        {
            DataTable V8_CategoryTable = getCategories();
            DataTable V8_PatientTable = getPatients();
            DataViewEx patientView = new DataViewEx(V8_PatientTable);

            DataTable V8_MeasureTable = getMeasures();
            DataViewEx measureView = new DataViewEx(V8_MeasureTable);

            List<PatientInfo> patientList = new List<PatientInfo>();

            PatientManager patientManager = new PatientManager();

            try
            {
                // resolve category recyler
                foreach (DataRow row in V8_CategoryTable.Rows)
                {
                    BelvaLor8.V8_CategoryInfo v8CategoryInfo = new BelvaLor8.V8_CategoryInfo(row);
                    // Repeated each iteration but stored only once, because addCategoryImportRef
                    // ignores ids already present.
                    addCategoryImportRef(3, Importer.RECYCLER_PK);

                    if (1 != v8CategoryInfo.CategoryID)
                    {
                        addCategoryImportRef(v8CategoryInfo.CategoryID, System.Guid.NewGuid());
                    }
                }

                // Second pass: creates or reuses categories and imports their patients; a cancel
                // request stops the import before the next category or patient.
                foreach (DataRow row in V8_CategoryTable.Rows)
                {
                    if (DoCancel())
                    {
                        return;
                    }

                    BelvaLor8.V8_CategoryInfo v8CategoryInfo = new BelvaLor8.V8_CategoryInfo(row);

                    // Children of the recycler category are skipped along with all their patients
                    // unless deleted data is wanted.
                    if (!_importDeleted && 3 == v8CategoryInfo.ParentCategoryID)
                    {
                        continue;
                    }

                    if (1 == v8CategoryInfo.CategoryID || 3 == v8CategoryInfo.CategoryID)
                    {
                        continue;
                    }

                    // An existing category with the same name is reused, and its patients are
                    // added to it instead of a new category being created.
                    Guid categoryKey = existCategory(v8CategoryInfo.Name);

                    if (Guid.Empty == categoryKey)
                    {
                        // Uses the key assigned in the first pass, so children created earlier
                        // already point at this key as their parent.
                        categoryKey = getCategoryID(v8CategoryInfo.CategoryID);

                        CategoryInfo newCategoryInfo = new CategoryInfo();
                        newCategoryInfo.Category_PK = categoryKey;
                        newCategoryInfo.Name = v8CategoryInfo.Name;
                        newCategoryInfo.Description = v8CategoryInfo.Description;
                        newCategoryInfo.Deleted = v8CategoryInfo.Deleted;
                        newCategoryInfo.IsAnalyseGroup = v8CategoryInfo.IsAnalyseGroup;
                        // A parent id with no entry in the hash, such as 1, becomes ROOT_PK; for
                        // example, a category whose parent is 1 ends up directly under the root.
                        newCategoryInfo.ParentCategory_FK = getCategoryID(v8CategoryInfo.ParentCategoryID);
                        newCategoryInfo.Changed_at = DateTime.Now;

                        // Names are cut to their first 60 characters; a 75-character name keeps
                        // characters 0–59.
                        if (newCategoryInfo.Name.Length > 60)
                        {
                            newCategoryInfo.Name = newCategoryInfo.Name.Substring(0, 60);
                        }

                        CategoryManager.Create(newCategoryInfo);
                    }

                    // Selects this source category's patients from the preloaded table, already
                    // ordered by name.
                    patientView.RowFilter = string.Format("category_fkey = {0}", v8CategoryInfo.CategoryID);
                    using (var patientTable = patientView.ToTable())
                    {
                        if (null != patientTable && 0 < patientTable.Rows.Count)
                        {
                            foreach (DataRow patientRow in patientTable.Rows)
                            {
                                if (DoCancel())
                                {
                                    return;
                                }

                                BelvaLor8.V8_PatientInfo v8PatientInfo = new BelvaLor8.V8_PatientInfo(patientRow);

                                // Patients without a surname or first name are not imported, but
                                // they still raise OnPatientImportedEvent below.
                                if (isPatientValid(v8PatientInfo))
                                {
                                    PatientInfo patientInfo = getPatientFromV8(v8PatientInfo, categoryKey);

                                    // Gathers this patient's non-deleted measurements in date
                                    // order and attaches them before recalculation.
                                    measureView.RowFilter = string.Format("patient_fkey = {0}", v8PatientInfo.PATIENT_ID);

                                    using (var measureTable = measureView.ToTable())
                                    {
                                        if (null != measureTable && 0 < measureTable.Rows.Count)
                                        {
                                            foreach (DataRow measureRow in measureTable.Rows)
                                            {
                                                BelvaLor8.V8_MeasureInfo v8MeasureInfo = new BelvaLor8.V8_MeasureInfo(measureRow);
                                                v8MeasureInfo.Messung_ID = 0;

                                                MeasureInfo measureInfo = getMeasureFromV8(v8MeasureInfo);
                                                patientInfo.MeasureList.Add(measureInfo);
                                            }
                                        }
                                    }

                                    // Recalculation runs on the freshly mapped measurements,
                                    // before any merge with a patient created earlier in this run.
                                    Recalculation.Recalculate(patientInfo, _calculateSegmentalMeasureWithSun);

                                    // Duplicates are found by surname, first name and birth date,
                                    // first in the target store and then among patients created
                                    // earlier in this run.
                                    Guid patientKey = ExistPatient(patientInfo.NAME, patientInfo.VORNAME, patientInfo.GEB_DATUM, _importDeleted);

                                    if (Guid.Empty == patientKey)
                                    {
                                        // Handles the same person appearing twice in the source,
                                        // for example once in each of two categories. The earlier
                                        // record's key is reused and its measurements are appended
                                        // to the current list, so the update writes both sets.
                                        var patientInfoToMerge = patientList.Where(p => p.NAME == patientInfo.NAME && p.VORNAME == patientInfo.VORNAME && p.GEB_DATUM == patientInfo.GEB_DATUM).FirstOrDefault();
                                        if (patientInfoToMerge != null)
                                        {
                                            patientKey = patientInfoToMerge.PATIENT_ID;

                                            // The merged patient counts as deleted only if both
                                            // source records were deleted: 1 and 0 gives 0.
                                            if (patientInfo.DELETED == 1 && patientInfoToMerge.DELETED == 0)
                                            {
                                                patientInfo.DELETED = 0;
                                            }

                                            foreach (var measure in patientInfoToMerge.MeasureList)
                                            {
                                                patientInfo.MeasureList.Add(measure);
                                            }
                                        }
                                    }
                                    
                                    // Only new patients get calcNeededData and enter the cache and
                                    // patientList; updates keep the target values they were given.
                                    if (Guid.Empty == patientKey)
                                    {
                                        patientInfo = calcNeededData(patientInfo);

                                        patientInfo.RECORD_STATUS = 1;
                                        patientKey = patientManager.Create(patientInfo);

                                        BusinessLogic.Controller.CacheController.Patients.Add(patientInfo);

                                        patientList.Add(patientInfo);
                                    }
                                    else
                                    {
                                        // The update overwrites the found record with the newly
                                        // mapped data, including its category assignment.
                                        patientInfo.PATIENT_ID = patientKey;
                                        patientInfo.RECORD_STATUS = 2;

                                        patientManager.Update(patientInfo);
                                    }
                                }

                                // Raised once per source patient row processed, valid or not, so
                                // listeners can advance progress against RecordsToImport.
                                EventHandler doPatientImportedEvent = OnPatientImportedEvent;
                                if (null != doPatientImportedEvent)
                                {
                                    doPatientImportedEvent(new object(), EventArgs.Empty);
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // The tables and views live for the whole import and are released here even on
                // cancel or exception.
                V8_CategoryTable.Dispose();
                V8_PatientTable.Dispose();
                patientView.Dispose();
                V8_MeasureTable.Dispose();
                measureView.Dispose();
            }
        }

        /// <summary>
        /// Field-by-field copy into a new PatientInfo placed in the given category; the key is left
        /// unset, and VersicherungsNr has no source field and is set to empty.
        /// </summary>
        private PatientInfo getPatientFromV8(BelvaLor8.V8_PatientInfo v8PatientInfo, Guid parentCategoryKey)
        {
            PatientInfo patientInfo = new PatientInfo();

            patientInfo.GRUPPE_ID = parentCategoryKey;

            patientInfo.TITEL = v8PatientInfo.TITEL;
            patientInfo.NAME = v8PatientInfo.NAME;
            patientInfo.VORNAME = v8PatientInfo.VORNAME;
            patientInfo.DELETED = v8PatientInfo.DELETED;
            patientInfo.GEB_DATUM = v8PatientInfo.GEB_DATUM;
            patientInfo.GESCHLECHT = v8PatientInfo.GESCHLECHT;
            patientInfo.ANSCHRIFT = v8PatientInfo.ANSCHRIFT;
            patientInfo.PLZ = v8PatientInfo.PLZ;
            patientInfo.ORT = v8PatientInfo.ORT;
            patientInfo.BEMERK = v8PatientInfo.BEMERK;
            patientInfo.E_MAIL = v8PatientInfo.E_MAIL;
            patientInfo.TELEFON = v8PatientInfo.TELEFON;
            patientInfo.FAX = v8PatientInfo.FAX;
            patientInfo.AUF_DATUM = v8PatientInfo.AUF_DATUM;
            patientInfo.Bmi = v8PatientInfo.Bmi;
            patientInfo.Country = v8PatientInfo.Country;
            patientInfo.PRINT_LANG = v8PatientInfo.PRINT_LANG;
            patientInfo.ANZ_MESSUNG = v8PatientInfo.ANZ_MESSUNG;
            patientInfo.ANZ_STA_MES = v8PatientInfo.ANZ_STA_MES;
            patientInfo.CALCFUNCTION = v8PatientInfo.CALCFUNCTION;
            patientInfo.ConstitutionType = v8PatientInfo.ConstitutionType;
            patientInfo.DEFIBRILATOR = v8PatientInfo.DEFIBRILATOR;
            patientInfo.FoodType = v8PatientInfo.FoodType;
            patientInfo.Hausarzt = v8PatientInfo.Hausarzt;
            patientInfo.HERZ_SCH = v8PatientInfo.HERZ_SCH;
            patientInfo.Krankenkasse = v8PatientInfo.Krankenkasse;
            patientInfo.LAST_INV = v8PatientInfo.LAST_INV;
            patientInfo.LAST_STA_INV = v8PatientInfo.LAST_STA_INV;
            patientInfo.ManualTargetWeight = v8PatientInfo.ManualTargetWeight;
            patientInfo.MEDIKAMENT = v8PatientInfo.MEDIKAMENT;
            patientInfo.NoProgressControl = v8PatientInfo.NoProgressControl;
            patientInfo.PAL = v8PatientInfo.PAL;
            patientInfo.PrdPos = v8PatientInfo.PrdPos;
            patientInfo.ST_GEW = v8PatientInfo.ST_GEW;
            patientInfo.ST_GROESSE = v8PatientInfo.ST_GROESSE;
            patientInfo.TargetWeightFrom = v8PatientInfo.TargetWeightFrom;
            patientInfo.TargetWeightTo = v8PatientInfo.TargetWeightTo;
            patientInfo.Weight = v8PatientInfo.Weight;
            patientInfo.ZIELBMI = v8PatientInfo.ZIELBMI;
            patientInfo.ZIELGEWICHT = v8PatientInfo.ZIELGEWICHT;
            patientInfo.VersicherungsNr = "";

            return patientInfo;
        }

        /// <summary>
        /// Copies measurement values into a new MeasureInfo; the record id is not carried over,
        /// while Measure_Guid is.
        /// </summary>
        private MeasureInfo getMeasureFromV8(BelvaLor8.V8_MeasureInfo v8MeasureInfo)
        {
            MeasureInfo measureInfo = new MeasureInfo();

            measureInfo.Datum = v8MeasureInfo.Datum;
            measureInfo.Age = v8MeasureInfo.Age;
            measureInfo.Groesse = v8MeasureInfo.Groesse;
            measureInfo.Gewicht = v8MeasureInfo.Gewicht;
            // Source fields with suffixes LF, RF and RFLF map to target fields with LB, RB and
            // RBLB; pairs such as RzRALA keep the same name.
            measureInfo.RzLALB = v8MeasureInfo.RzLALF;
            measureInfo.RzRALA = v8MeasureInfo.RzRALA;
            measureInfo.RzRARB = v8MeasureInfo.RzRARF;
            measureInfo.RzRBLB = v8MeasureInfo.RzRFLF;
            measureInfo.XcLALB = v8MeasureInfo.XcLALF;
            measureInfo.XcRALA = v8MeasureInfo.XcRALA;
            measureInfo.XcRARB = v8MeasureInfo.XcRARF;
            measureInfo.XcRBLB = v8MeasureInfo.XcRFLF;
            measureInfo.Calc = v8MeasureInfo.Calc;
            measureInfo.Calcfunction = v8MeasureInfo.Calcfunction;
            measureInfo.Belly_length = v8MeasureInfo.Belly_length;
            measureInfo.Country = v8MeasureInfo.Country;
            measureInfo.CrdeNomogram = v8MeasureInfo.CrdeNomogram;
            measureInfo.Decubitus = v8MeasureInfo.Decubitus;
            measureInfo.Dialysis_status = v8MeasureInfo.Dialysis_status;
            measureInfo.DrinkFood = v8MeasureInfo.DrinkFood;
            measureInfo.DryWeight = v8MeasureInfo.DryWeight;
            measureInfo.EnergySurcharge = v8MeasureInfo.EnergySurcharge;
            measureInfo.Fever = v8MeasureInfo.Fever;
            measureInfo.FiltrationQuantity = v8MeasureInfo.FiltrationQuantity;
            measureInfo.FoodType = v8MeasureInfo.FoodType;
            measureInfo.Is_manual_Sta = v8MeasureInfo.Is_manual_Sta;
            measureInfo.Measure_Guid = v8MeasureInfo.Measure_Guid;
            measureInfo.MeterType = v8MeasureInfo.MeterType;
            measureInfo.Sitzung_Nr = v8MeasureInfo.Sitzung_Nr;
            measureInfo.Tumor = v8MeasureInfo.Tumor;
            measureInfo.Waterbalance = v8MeasureInfo.Waterbalance;
            measureInfo.Created_at = v8MeasureInfo.Created_at;

            return measureInfo;
        }

        /// <summary>
        /// Ordered by category_key; both passes over this table rely only on the id hash, not on
        /// that order.
        /// </summary>
        private DataTable getCategories()
        {
            DataTable table;

            using (var oleDbCommand = new OleDbCommand(
                "SELECT * FROM category ORDER BY category_key"))
            {
                table = _dbHelper.GetData(oleDbCommand);
            }

            return table;
        }

        /// <summary>
        /// Unknown ids, including ids never registered such as 1, resolve to ROOT_PK instead of
        /// throwing.
        /// </summary>
        private Guid getCategoryID(int importReference)
        {
            if (false == _categoryHash.Contains(importReference))
            {
                return Importer.ROOT_PK;
            }

            return (Guid)_categoryHash[importReference];
        }

        /// <summary>
        /// The first registration wins; later calls with the same id keep the existing key.
        /// </summary>
        private void addCategoryImportRef(int importReference, Guid categoryID)
        {
            if (false == _categoryHash.Contains(importReference))
            {
                _categoryHash.Add(importReference, categoryID);
            }
        }

        /// <summary>
        /// A record is valid only if NAME and VORNAME are both non-null and non-empty.
        /// </summary>
        private bool isPatientValid(BelvaLor8.V8_PatientInfo patientInfo)
        {
            bool ret = true;

            if (String.IsNullOrEmpty (patientInfo.NAME))
            {
                ret = false;
            }

            if (String.IsNullOrEmpty(patientInfo.VORNAME))
            {
                ret = false;
            }

            return ret;
        }

        private void importPatients()
        {
            DataTable patientTable = getPatients();
            DataTable measureTable = getMeasures();
            DataViewEx viewMeasure = new DataViewEx(measureTable);

            try
            {
                PatientManager patientManager = new PatientManager();

                foreach (DataRow row in patientTable.Rows)
                {
                    if (_cancelImport)
                    {
                        return;
                    }

                    if (!this.canImportNewRecord())
                    {
                        return;
                    }

                    PatientInfo patientInfo = new PatientInfo(row);
                }
            }
            finally
            {
                patientTable.Dispose();
                measureTable.Dispose();
                viewMeasure.Dispose();
            }
        }

        /// <summary>
        /// Fills ZIELGEWICHT and ZIELBMI only when no manual target weight is set (0) and at least
        /// one measurement exists; otherwise the patient is returned unchanged.
        /// </summary>
        private PatientInfo calcNeededData(PatientInfo patient)
        {
            if (0 == patient.ManualTargetWeight)
            {
                MeasureInfo lastMeasure = null;

                // --- Letzten Messwert auslesen
                if (0 < patient.MeasureList.Count)
                {
                    // The last list entry is the latest by date for a single record, but after a
                    // merge it is the last measurement appended from the earlier record.
                    lastMeasure = patient.MeasureList[patient.MeasureList.Count - 1] as MeasureInfo;
                }

                if (null != lastMeasure)
                {
                    // --- Zielgewicht berechnen
                    double targetWeight = getTargetWeight(patient.RealAge, lastMeasure.Gewicht,
                        lastMeasure.Groesse, lastMeasure.RzRARB, lastMeasure.XcRARB, patient.GESCHLECHT);
                    // The BMI is derived from the last measurement's height and the target weight
                    // just computed.
                    double targetBMI = getTargetBMI(((double)lastMeasure.Groesse), targetWeight);

                    patient.ZIELGEWICHT = targetWeight;
                    patient.ZIELBMI = targetBMI;
                }
            }

            return patient;
        }

        /// <summary>
        /// The deleted filter matches RecordsToImport so the progress count and the rows processed
        /// agree.
        /// </summary>
        private DataTable getPatients()
        {
            string sql = string.Format("SELECT * FROM patient {0} ORDER BY name",
                _importDeleted ? "" : "WHERE deleted=0");

            DataTable table = new DataTable();

            using (var oleDbCommand = new OleDbCommand(sql))
            {
                table = _dbHelper.GetData(oleDbCommand);
            }

            return table;
        }

        private DataTable getMeasures()
        {
            // Deleted measurements are excluded regardless of _importDeleted; ordering by datum
            // makes each patient's list chronological.
            string sql = "SELECT * FROM messung WHERE deleted=0 ORDER BY datum";

            DataTable table = new DataTable();

            using (var oleDbCommand = new OleDbCommand(sql))
            {
                table = _dbHelper.GetData(oleDbCommand);
            }

            return table;
        }
    }
}
