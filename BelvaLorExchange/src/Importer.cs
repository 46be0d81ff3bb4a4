/*
 * Base class for importers that bring patients, categories and measurements into the local data.
 * The constructor runs the demo patient check and stores the calculation and print-language
 * settings. Initialize, or the lookup helpers on first use, cache the category and measurement
 * tables so existCategory and existMeasure can filter them in memory. DoCancel combines the flag
 * set by CancelImport with the demo licence limit. Import references are mapped to patient keys
 * through addPatientImportRef and getPatientID, and parse and target-weight helpers support the
 * conversion of source values.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using BelvaLor.Core;
using BelvaLor.Kernel;
using BelvaLor.Info;
using BelvaLor.BusinessLogic;
using BelvaLor.Licensing;
using cUtils = BelvaLor.BusinessLogic.Calculation.Utils;

namespace BelvaLor.Exchange
{
	public abstract class Importer : IDisposable
	{
		protected IgnoreMeasureStatusEnum _ignoreMeasureStatus;

        /// <summary>
        /// Exposed to callers through ErrorList; nothing in this class adds entries to it.
        /// </summary>
        protected ArrayList _errorList = new ArrayList();
		/// <summary>
		/// Passed to the target-weight calculation; the constructor overwrites this default with
		/// useSun.
		/// </summary>
		protected bool _calculateSegmentalMeasureWithSun = true;

		private string _importReferenceColumn;
		private string _recordStatusColumn;
		/// <summary>
		/// Tri-state cache for isSta: -1 means not yet read from the licence, 1 is calnevia, 0 is
		/// not.
		/// </summary>
		private int _isSta = -1;

		/// <summary>
		/// Maps int import references to patient Guids; filled by addPatientImportRef and read by
		/// getPatientID.
		/// </summary>
		protected Hashtable _patientHash;
		/// <summary>
		/// Set by CancelImport and checked by DoCancel; nothing here resets it, so one cancel stays
		/// in force for the rest of this instance.
		/// </summary>
		protected bool _cancelImport;
		/// <summary>
		/// Cached category table, loaded once by Initialize or by the first existCategory call and
		/// not reloaded by this class.
		/// </summary>
		private DataTable _targetCategories;
		/// <summary>
		/// Cached measurement table, loaded once by Initialize or by the first existMeasure call
		/// and not reloaded by this class.
		/// </summary>
		private DataTable _targetMeasures;

        /// <summary>
        /// Same key that the name lookup in existCategory writes as a literal in its filter to
        /// exclude that category.
        /// </summary>
        protected static readonly Guid ROOT_PK = new Guid("{4C8498D4-FB70-4F78-83C5-7DC3F64CF8C5}");
        protected static readonly Guid RECYCLER_PK = new Guid("{34C0D984-C85E-4173-89F1-616845865D80}");

        /// <summary>
        /// Importer - Service 
        /// </summary>
        /// <param name="useSun"></param>
        /// <param name="defaultPrintLanguage"></param>
        public Importer(bool useSun, string defaultPrintLanguage)
        {
            // The demo-licence patient check runs before any field is set; an exception from it
            // propagates out of the constructor.
            DemoController.CheckCreatePatient();

            _importReferenceColumn = "import_ref";
            _recordStatusColumn = "record_status";

            _calculateSegmentalMeasureWithSun = useSun;

            this.DefaultPrintLanguage = defaultPrintLanguage;

            _patientHash = new Hashtable();
        }

        protected string DefaultPrintLanguage { get; private set; }

        /// <summary>
        /// The base class reports 0; it is virtual so a derived importer can report its own count.
        /// </summary>
        public virtual int RecordsToImport
        {
            get { return 0; }
        }

        public abstract event EventHandler OnPatientImportedEvent;
        public abstract event EventHandler OnMeasurementImportedEvent;

        public IgnoreMeasureStatusEnum IgnoreMeasureStatus
        {
            set { _ignoreMeasureStatus = value; }
        }

        /// <summary>
        /// ErrorList
        /// </summary>
        public ArrayList ErrorList
        {
            get { return _errorList; }
        }

        public virtual event EventHandler BeforeInitialize;
        public virtual event EventHandler AfterInitialize;
        public virtual event PlausibilityErrorEventHandler OnPlausibilityErrorEvent;
        public virtual event AgePlausibilityErrorEventHandler OnAgePlausibilityErrorEvent;

        /// <summary>
        /// Main Entry
        /// </summary>
        public abstract void Execute();

		/// <summary>
		/// Initialize
		/// </summary>
        public virtual bool Initialize()
        {
            // load base start point data
            if (null == _targetCategories)
            {
                // Both tables load only while still null, so calling Initialize again reuses the
                // first snapshot; this base version always returns true.
                _targetCategories = Category.GetCategoriesTable();
            }

            if (null == _targetMeasures)
            {
                Measure dm = new Measure();
                _targetMeasures = dm.GetMeasurements();
            }

            return true;
        }

        #region Manage export content

        /// <summary>
        /// Import abbrechen
        /// </summary>
        public void CancelImport()
        {
            // Only raises the flag; it takes effect the next time DoCancel is called.
            _cancelImport = true;
        }

        /// <summary>
        /// Clear Modification times and flags
        /// </summary>
        protected virtual void clearModificationFlag()
        {			
            // Clears the stored import references for categories first and then for all patients.
            Category.ResetImportReferences();
            PatientManager.ResetAllImportReferences();
		}

        /// <summary>
        /// do cancel if cancel flag set or lat record is reached
        /// </summary>
        /// <returns></returns>
        protected virtual bool DoCancel()
        {
            // An explicit cancel is checked first; otherwise the demo check in canImportNewRecord
            // decides, so under a full licence only a cancel stops the import.
            if (_cancelImport)
            {
                return true;
            }
            if (! canImportNewRecord())
            {
                return true;
            }
            return false;
        }

        #endregion Manage export content

        #region Categories

        /// <summary>
        /// Aktuelles Datum und Uhrzeit als Zusatz für Kategorienamen.
        /// </summary>
        /// <returns></returns>
        protected virtual string GetDateTimeAsCategoryText()
        {
            // Builds a suffix of the form "_<short date>_<short time>" in the current culture;
            // DateTime.Now is read twice, so date and time come from two separate readings.
            return string.Format("_{0}_{1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());
        }

        /// <summary>
        /// Kategorie mit dem angebenen Key existiert?
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        protected virtual Guid existCategory(Guid categoryId)
        {
            // Returns the key itself when a row with that category_pk exists and Guid.Empty
            // otherwise; the match is done in memory through a row filter on the Guid's string
            // form.
            Guid ret = Guid.Empty;

            if (null == _targetCategories)
            {
                _targetCategories = Category.GetCategoriesTable();
            }

            using (DataViewEx dv = new DataViewEx(_targetCategories))
            {
                dv.RowFilter = String.Format(@"category_pk = '{0}'", categoryId.ToString());

                using (DataTable dt = dv.ToTable())
                {
                    try
                    {
                        if (null != dt && 0 < dt.Rows.Count)
                        {
                            ret = (Guid)dt.Rows[0]["category_pk"];
                        }
                    }
                    catch 
                    {
                        // A failed cast or column read counts as not found.
                        ret = Guid.Empty;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Kategorie mit dem angebenen Namen existiert?
        /// </summary>
        /// <param name="categoryName"></param>
        /// <returns></returns>
        protected virtual Guid existCategory(string categoryName)
        {
            Guid ret = Guid.Empty;

            if (null == _targetCategories)
            {
                _targetCategories = Category.GetCategoriesTable();
            }

            using (DataViewEx dv = new DataViewEx(_targetCategories))
            {
                // Single quotes are doubled so a name such as Mom's still forms a valid filter
                // literal.
                string escapedName = null == categoryName ? null : categoryName.Replace("'", "''");
                // The root category key is excluded, so a category carrying the root's name is
                // never returned by this lookup.
                dv.RowFilter = String.Format(@"categoryname = '{0}' AND category_pk <> '4C8498D4-FB70-4F78-83C5-7DC3F64CF8C5' ", escapedName);

                using (DataTable dt = dv.ToTable())
                {
                    try
                    {
                        if (null != dt && 0 < dt.Rows.Count)
                        {
                            // With several categories of the same name, the first row of the
                            // filtered view is returned.
                            ret = (Guid)dt.Rows[0]["category_pk"];
                        }
                    }
                    catch
                    {
                        ret = Guid.Empty;
                    }
                }
            }
            return ret;
        }
        #endregion Categories

        #region Measures

        /// <summary>
        /// Messung existiert?
        /// </summary>
        /// <param name="patientID"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        protected virtual bool existMeasure(Guid patientID, DateTime date)
        {
            bool ret = false;


            if (null == _targetMeasures)
            {
                Measure dm = new Measure();
                _targetMeasures = dm.GetMeasurements();
            }

            using (DataViewEx dv = new DataViewEx(_targetMeasures))
            {
                // Matches on patient and date together; the date goes into the filter through
                // DateTime's default string form, which carries no fractional seconds.
                dv.RowFilter = string.Format("patient_fk = '{0}' AND datum = '{1}'", patientID, date);

                // Only messung_pk is copied out, since just the presence of a row matters.
                using (DataTable dt = dv.ToTable(false, new string[] { "messung_pk" }))
                {
                    if (null != dt && 0 < dt.Rows.Count)
                    {
                        ret = true;
                    }
                }
            }
            return ret;
        }
        #endregion Measures

        /// <summary>
        /// In der Demo-Version prüfen, ob weitere Patienten angelegt werden dürfen.
        /// </summary>
        /// <returns></returns>
        protected bool canImportNewRecord()
        {
            // Full licences skip the demo check entirely and always allow another record.
            if (!LicenseController.Licenser.LicenseData.IsDemo)
            {
                return true;
            }

            if (LicenseController.Licenser.LicenseData.IsDemo)
            {
                try
                {
                    // In demo mode the check throws DemoException once no more patients may be
                    // created; that case becomes false, while any other exception propagates.
                    DemoController.CheckCreatePatient();
                }
                catch (DemoException)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Patient mit den angebenen 
        /// Name, Vorname und Geburtsdatum wird gesucht.
        /// 
        /// wird kein passender Patient gefunden, 
        /// wird Guid.Empty zurückgegeben
        /// </summary>
        /// <param name="name"></param>
        /// <param name="firstname"></param>
        /// <param name="birthDate"></param>
        /// <returns>GUID</returns>
        protected virtual Guid ExistPatient(string name, string firstname, DateTime birthDate, bool importDeleted = false)
        {            
            // Name and first name match case-insensitively through ToLower, the birth date must be
            // equal and disabled patients are skipped; name and firstname must not be null.
            IEnumerable<PatientInfo> patients = BelvaLor.BusinessLogic.Controller.CacheController.Patients.Cast<PatientInfo>()
                .Where(p => p.NAME.ToLower().Equals(name.ToLower()) && p.VORNAME.ToLower().Equals(firstname.ToLower()) && p.GEB_DATUM == birthDate && !p.IsDisabled);

            // gelöschte Patienten werden nur mit importDeleted berücksichtigt
            if (!importDeleted)
            {
                // Only patients with DELETED equal to 0 remain as candidates here.
                patients = patients.Where(p => p.DELETED == 0);
            }

            // sorted by Name
            PatientInfo pi = patients.OrderBy(p => p.NAME).FirstOrDefault();
            
            // OrderBy on NAME picks the first of several matches; with no match Guid.Empty is
            // returned.
            if (null == pi)
            {
                return Guid.Empty;
            }
            return pi.PATIENT_ID;
        }

        /// <summary>
        /// Prüfung auf existierende PatientId
        /// </summary>
        /// <param name="patientId"></param>
        /// <returns></returns>
        protected virtual Guid GetPatientIdFromDataTable(Guid patientId)
        {
            // Looks the key up in the cached patient list without regard to deleted or disabled
            // flags and returns the same key if present, Guid.Empty if not.
            PatientInfo pi = BelvaLor.BusinessLogic.Controller.CacheController.Patients
                .Cast<PatientInfo>().Where(p => p.PATIENT_ID == patientId)
                .FirstOrDefault();

            if (null == pi)
            {
                return Guid.Empty;
            }
            return pi.PATIENT_ID;
        }

        /// <summary>
        /// Import Refrerenzschüssel
        /// Patient-ID des referenzierten Patienten
        /// </summary>
        /// <param name="importReference"></param>
        /// <param name="patientID"></param>
        protected void addPatientImportRef(int importReference, Guid patientID)
        {
            // The first patient registered for a reference wins; later calls with the same
            // reference are ignored without error.
            if (!_patientHash.ContainsKey(importReference))
            {
                _patientHash.Add(importReference, patientID);
            }
        }

        /// <summary>
        /// Patient-ID zur Patienten-Importreferenz ermitteln
        /// </summary>
        /// <param name="importReference"></param>
        protected Guid getPatientID(int importReference)
        {
            // Unknown references give Guid.Empty rather than an exception, so callers have to test
            // for it.
            if (!_patientHash.ContainsKey(importReference))
            {
                return Guid.Empty;
            }
            return (Guid)_patientHash[importReference];
        }

        #region Data Conversion

        /// <summary>
        /// get data in requested format
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected int getInt(object obj)
        {
            // no data?
            int ret = 0;
            // null and DBNull both give 0; any other value is parsed from its text, so "12" gives
            // 12, while "12.0" throws FormatException and values beyond int range throw
            // OverflowException.
            if (null != obj && System.DBNull.Value != obj)
            {
                ret = int.Parse(obj.ToString());
            }
            return ret;
        }

        /// <summary>
        /// get data in requested format
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        protected double GetDouble(object obj)
        {
            // no data?
            double ret = 0;
            if (null != obj && System.DBNull.Value != obj)
            {
                // Parsing uses the current culture, so "72.5" reads as 72.5 only where the period
                // is the decimal separator.
                ret = double.Parse(obj.ToString());
            }
            return ret;
        }

        #endregion Data Conversion

        #region Calculation

        /// <summary>
        /// Calnevia Version
        /// </summary>
        protected bool isSta
        {
            get
            {
                // get value from license
                if (-1 == _isSta)
                {
                    // The licence is read once per importer on first access; later reads use the
                    // cached 0 or 1.
                    if (BelvaLor.Licensing.LicenseController.Licenser.IsCalnevia)
                    {
                        _isSta = 1;
                    }
                    else
                    {
                        _isSta = 0;
                    }
                }
                return (1 == _isSta);
            }
        }

        /// <summary>
        /// Sollgewicht errechnen
        /// </summary>
        /// <param name="age"></param>
        /// <param name="weight"></param>
        /// <param name="height"></param>
        /// <param name="rz"></param>
        /// <param name="xc"></param>
        /// <param name="sex"></param>
        /// <returns></returns>
		protected double getTargetWeight(double age, double weight, double height, double rz, double xc, SexEnum sex)
		{
            // Height is truncated to whole centimetres before the call, so 175.9 becomes 175, and
            // the sun setting from the constructor is passed along.
            return cUtils.GetZielWeight(age, sex, (int)height, weight, rz, xc, _calculateSegmentalMeasureWithSun);
		}

        protected double getTargetBMI(double age, double weight, double height, double rz, double xc, SexEnum sex)
		{
			// Derives the target weight first, then converts it to a BMI using the same height.
			double targetWeight = getTargetWeight(age, weight, height, rz, xc, sex);
			return getTargetBMI(height, targetWeight);
		}

		protected double getTargetBMI(double height, double targetWeight)
		{
			// Height is in centimetres and converted to metres: 72.9 kg at 180 cm gives 72.9 /
			// (1.8 × 1.8) = 22.5; a height of 0 yields infinity or NaN rather than an exception.
			return targetWeight / ((height/100) * (height/100));
		}

        #endregion Calculation
        #region IDisposable Member

        /// <summary>
        /// Empty in the base class; virtual so derived importers can release their own resources.
        /// </summary>
        public virtual void Dispose()
        {

        }

        #endregion
    }
}
