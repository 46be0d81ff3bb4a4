/*
 * Imports patients and their measurements from the dBase tables STAMM.DBF and MESS.DBF in one
 * directory into the patient database. The constructor checks that the directory and both files
 * exist, and Initialize reads both tables into memory. Execute requires a successful Initialize;
 * it creates a new import category and then walks the patient rows, skipping those without a
 * birthdate and without the age and first-measurement date needed to derive one. Each remaining
 * patient gets its MESS.DBF rows, selected by patnr, as measurements and is recalculated. It is
 * then created, or updated when a patient with the same name, first name and birthdate exists.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;
using BelvaLor.Info;
using BelvaLor.Kernel;
using BelvaLor.Utils;
using BelvaLor.Core.Logging;
using BelvaLor.BusinessLogic;
using BelvaLor.BusinessLogic.Controller;

namespace BelvaLor.Exchange
{
	/// <summary>
	/// Import für dBase V (STAMM.DBF & MESS.DBF)
	/// </summary>
  public class dBaseImporter : BelvaLor.Exchange.Importer
	{
		#region attributes
    /// <summary>
    /// Bare file names; the constructor prefixes the working directory before the existence checks.
    /// </summary>
    private string _patientFile = "STAMM.DBF";
    private string _measureFile = "MESS.DBF";
    private string _workingDirectory;
    private bool _isInitialized;
    /// <summary>
    /// Set by createCategory at the start of each import; getPatientFromDbasePatient puts every
    /// patient it builds into this category.
    /// </summary>
    private Guid _parentCategory = Guid.Empty;
    private DataTable _patients;
    private DataTable _measures;
    private ArrayList _invalidPatients = new ArrayList();
		#endregion

		#region Constructor / Destructor

		/// <summary>
		/// Konstruktor.
		/// </summary>
		/// <param name="useSun">auch bei Fremdgeräten BelvaLor-Algorithmus verwenden</param>
    /// <param name="directory">Arbeitsverzeichnis</param>
    /// <param name="defaultPrintLanguage">Druckprache des Patienten</param>
    public dBaseImporter(bool useSun,string directory, string defaultPrintLanguage)
      : base(useSun, defaultPrintLanguage)
		{
      // Missing directories or files make construction fail, so Initialize can assume both paths
      // exist.
      if (!Directory.Exists(directory))
      {
        throw new DirectoryNotFoundException(string.Format("Directory \"{0}\" not found.", directory));
      }
      else
      {
        _workingDirectory = directory;
        _patientFile= Path.Combine(directory, _patientFile);
        _measureFile = Path.Combine(directory, _measureFile);
      }
      existFile(_patientFile);
      existFile(_measureFile);
		}

		/// <summary>
		/// Destruktor. Gibt alle angeforderten Ressourcen vom Betriebssystem wieder frei.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
		}
		#endregion

		#region properties
    /// <summary>
    /// Counts every STAMM.DBF row, including rows that listPatientsWithMeasure later skips; it
    /// throws until Initialize has succeeded.
    /// </summary>
    public override int RecordsToImport
    {
			get
			{
        if(! _isInitialized)
        {
          throw new Exception("DB-Connection is not initialized!");
        }
        if (_patients != null)
        {
          return _patients.Rows.Count;
        }
        return 0;
			}
		}
		#endregion

		#region methods

		#region public

		/// <summary>
		/// Initialisiert die Datenbankverbindung 
		/// </summary>
		public override bool Initialize()
		{
			bool ret = false;
      try
      {
        if (null != BeforeInitialize)
        {
          BeforeInitialize(new object(), new EventArgs());
        }
        try
        {
          // Both tables are read fully into memory. A failure is logged and rethrown with only its
          // message, so callers see a plain Exception rather than the original type.
          _patients = dBaseHelper.ReadDBF(_patientFile);
          _measures = dBaseHelper.ReadDBF(_measureFile);
        }
        catch (Exception ex)
        {
          Logger.Instance.Write("dBaseImporter", ex);
          throw new Exception(ex.Message);
        }
        // Must be set before RecordsToImport is read, because its getter throws while this is
        // false.
        _isInitialized = true;
        int recordCount = this.RecordsToImport;
        base.Initialize();
        this.clearModificationFlag();
        ret = true;
      }
      finally
      {
        // ret stays false if anything above threw, so AfterInitialize is raised only after a
        // complete initialization; the exception itself still propagates.
        if (ret && null != AfterInitialize)
        {
          AfterInitialize(new object(), new EventArgs());
        }
      }
			return ret;
		}
    /// <summary>
    /// Führt den Import aus.
    /// </summary>
    /// <exception cref="Exception">Wenn die Datenbankverbindung
    /// nicht geöffnet ist.</exception>
    public override void Execute()
    {
      if (!_isInitialized)
      {
        throw new Exception("DB-Connection is not initialized!");
      }
      doImport();
    }
		#endregion
    #region private
    private void existFile(string fileName)
    {
      // The name already includes the working directory at this point, so the check tests it as
      // given.
      if (!File.Exists(fileName))
      {
        throw new FileNotFoundException(string.Format("'{0}' not found.", fileName), fileName);
      }
    }
 		private void doImport()
		{
      // The category must exist first, because getPatientFromDbasePatient copies _parentCategory
      // into each patient.
      createCategory();
      importPatientsAndMeasures();
		}
    private bool existMeasure(int patientID)
    { 
      bool ret=false;
      using (DataTable table=_measures)
      {
        using (DataViewEx view = new DataViewEx(table))
        {
          view.RowFilter = string.Format("patnr = {0}", patientID);
          using (DataTable table2=view.ToTable(false,new string[] { "patnr" }))
          {
            if (null != table2)
            {
              if (0 < table2.Rows.Count)
              {
                ret = true;
              }
            }
          }
        }
      }
      return ret;
    }
    private dBasePatientCollection listPatientsWithMeasure(DataTable patients)
    {
      dBasePatientCollection coll = new dBasePatientCollection();
      if(null==_patients)
      {
        return coll;
      }
      // A row is kept when it has a birthdate, or a positive age together with a first-measurement
      // date, which getCorrectedBirthdate needs; MESS.DBF is not consulted here.
      foreach (DataRow row in patients.Rows)
      {
        dBasePatient dbPatientInfo = new dBasePatient(row);
        if (( DateTime.MinValue < dbPatientInfo.GEBURT)||
          ((0<dbPatientInfo.ALTER)&&(DateTime.MinValue < dbPatientInfo.ERSTE)))
        {
        coll.Add(dbPatientInfo);
        }
      }
      return coll;
    }
    private void createCategory()
    {
			// The name uses the current date and time in the current culture's short formats, and
			// the category is created below the root.
			string groupName = string.Format("Imported_{0}_{1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());
      Guid root=BusinessLogic.Category.RootCategory.Category_PK;
      Guid g = BusinessLogic.Category.ImportCategory(groupName, "", root, 0);
      _parentCategory = g;
    }

		/// <summary>
		/// Liefert das Geburstdatum, gegebenenfalls errechnet
		/// </summary>
		/// <param name="age">Alter</param>
		/// <param name="birthdate">Geburtsdatum</param>
		/// <param name="firstMeasureDate">Datum der ersten Messung</param>
		/// <returns></returns>
		private DateTime getCorrectedBirthdate(int age , DateTime birthdate, DateTime firstMeasureDate)
		{
			DateTime ret = birthdate;

			// Example: ALTER 45 with ERSTE 2001-06-12 gives 1956-06-12; a known birthdate is
			// returned unchanged.
			if(DateTime.MinValue == birthdate)
			{
				ret = firstMeasureDate.AddYears(-1 * age);
			}

			return ret;
		}

    /// <summary>
    /// erkennt in den ersten 5 Zeichen eine Zahl
    /// und gibt diese als Postleitzahl zurüvk
    /// </summary>
    /// <param name="ort"></param>
    /// <returns></returns>
    private string getCorrectedPostcode(string ort)
    {
      string ret = string.Empty;
      if (null != ort)
      {
        // Only strings longer than five characters are split, so a bare "80331" gives no postcode
        // and stays whole as the city.
        if (5 < ort.Length)
        {
          // Example: "80331 München" gives postcode "80331". A leading zero is kept, so
          // "01067 Dresden" gives "01067".
          int postleitzahl = Converter.ToInt32(ort.Substring(0, 5));
          if (0 < postleitzahl)
          {
            ret = ort.Substring(0, 5).Trim();
          }
        }
      }
      return ret;
    }
    /// <summary>
    /// erkennt in den ersten 5 Zeichen eine Zahl
    /// und gibt den Rest aus dem String zurück
    /// </summary>
    /// <param name="ort"></param>
    /// <returns></returns>
    private string getCorrectedCity(string ort)
    { 
      string ret = ort;
      if (null != ort)
      {
        if (5 < ort.Length)
        {
          int postleitzahl = Converter.ToInt32(ort.Substring(0, 5));
          if (0 < postleitzahl)
          {
            // Everything after the first five characters, trimmed: "80331 München" gives
            // "München".
            ret = ort.Substring(5).Trim();
          }
        }
      }
      return ret;
    }
    /// <summary>
		/// Import der Daten
		/// </summary>
    private void importPatientsAndMeasures()
		{
      dBasePatientCollection dbasePatients = this.listPatientsWithMeasure(_patients);

      PatientManager patManager = new PatientManager();
      // Pooling is switched on for the loop and off in the finally block, which also runs after a
      // cancel return.
      patManager.UseConnectionPool = true;
			DataViewEx dvMeasures = new DataViewEx(_measures);
			try
			{
        for (int i = 0; i < dbasePatients.Count; i++)
        {
          dBasePatient dbasePatientInfo = dbasePatients[i];
          // Cancellation and the record limit are checked before each patient, so patients already
          // processed stay saved.
          if (_cancelImport)
          {
            return;
          }
          if (!canImportNewRecord())
          {
            return;
          }
          // The birthdate is corrected first so that the new record and the duplicate lookup below
          // use the same date.
          dbasePatientInfo.GEBURT = getCorrectedBirthdate(dbasePatientInfo.ALTER, dbasePatientInfo.GEBURT, dbasePatientInfo.ERSTE);

          PatientInfo inf= getPatientFromDbasePatient(dbasePatientInfo, dvMeasures);
          Recalculation.Recalculate(inf,_calculateSegmentalMeasureWithSun);
          // An existing patient is found by name, first name and birthdate only.
          Guid pid =
            ExistPatient(dbasePatientInfo.NAME, dbasePatientInfo.VORNAME, dbasePatientInfo.GEBURT, false);
          if (Guid.Empty == pid)
          {
            //patient don't exist, create new
            pid=patManager.Create(inf);
            CacheController.Patients.Add(inf);
            inf.RECORD_STATUS = (int)RecordStatus.New;
          }
          else
          {
            // patient exist, update
            PatientInfo inf_old = PatientManager.GetPatientById(pid);
            // An existing patient keeps its old group, so a re-import does not move it into the
            // new import category.
            if (null != inf_old)
            {
              inf.GRUPPE_ID = inf_old.GRUPPE_ID;
            }
            inf.PATIENT_ID = pid;
            inf.RECORD_STATUS = (int)RecordStatus.Changed;
            patManager.Update(inf);
          }

          if(null != OnPatientImportedEvent)
          {
            OnPatientImportedEvent(new object(), new EventArgs());
          }
        }
			}
			finally
			{
				dvMeasures.Dispose();
        patManager.UseConnectionPool = false;
			}
		}
    private PatientInfo getPatientFromDbasePatient(dBasePatient dbasePatientInfo, DataViewEx dvMeasures)
    {
      PatientInfo info = new PatientInfo();

      info.GRUPPE_ID = _parentCategory; 
      info.NAME = dbasePatientInfo.NAME;
      info.VORNAME = dbasePatientInfo.VORNAME;
      info.GEB_DATUM = dbasePatientInfo.GEBURT;
      info.IMPORT_REF = dbasePatientInfo.PATNR;
      info.ANSCHRIFT = dbasePatientInfo.STRASSE;
      // Every imported patient gets country "-" and the fixed admission date 1 January 1980.
      info.Country = "-";
      info.PLZ = getCorrectedPostcode(dbasePatientInfo.ORT);
      info.ORT = getCorrectedCity(dbasePatientInfo.ORT);
      // "M" in any case is male; every other value, including empty, is female.
      info.GESCHLECHT = (("M" == dbasePatientInfo.GESCHLECHT.ToUpper()) ? SexEnum.Male : SexEnum.Female);
      info.BEMERK = dbasePatientInfo.KENNUNG;
      info.PRINT_LANG = this.DefaultPrintLanguage;
      info.AUF_DATUM = new DateTime(1980, 1, 1);

      // Measures
      dvMeasures.RowFilter = string.Format("patnr = {0}", dbasePatientInfo.PATNR);
			using (DataTable table = dvMeasures.ToTable())
			{
				if(null!=table)
				{
					if (0 < table.Rows.Count)
					{
						foreach (DataRow row in table.Rows)
						{
							dBaseMeasure dbMeasure = new dBaseMeasure(row);

							MeasureInfo measInfo = new MeasureInfo();
							// Every imported measurement gets session number 1.
							measInfo.Sitzung_Nr = 1;
              DateTime dateOnly = dbMeasure.MESSDAT;
              DateTime timeOnly= dbMeasure.MESSZEIT;
              // The date comes from MESSDAT and only the time of day from MESSZEIT; the date part
              // of MESSZEIT is ignored.
              measInfo.Datum = dateOnly.Add(timeOnly.TimeOfDay);
              measInfo.Gewicht = Framework.Mathematics.CommercialRound(dbMeasure.GEWICHT_KG, 1);
							// Converts metres back to centimetres; the int cast drops any
							// fraction.
							measInfo.Groesse = (int)(dbMeasure.GROESSE * 100d);
							// W50 becomes the Rz value and REAKT the Xc value of the whole-body
							// reading.
							measInfo.RzRARB = dbMeasure.W50;
							measInfo.XcRARB = dbMeasure.REAKT;
							info.MeasureList.Add(measInfo);
							// Raised once per measurement row, before the patient itself is saved.
							if(null != OnMeasurementImportedEvent)
							{
								OnMeasurementImportedEvent(new object(), new EventArgs());
							}
						}
					}
				}
			}
      return info;
    }
    #endregion
    #region delegates

    /// <summary>
    /// All four events are raised with a new object as sender and empty EventArgs.
    /// </summary>
    public override event EventHandler BeforeInitialize;

    public override event EventHandler AfterInitialize;

    public override event EventHandler OnPatientImportedEvent;

    public override event EventHandler OnMeasurementImportedEvent;

    #endregion
		#endregion

  }
}
