/*
 * Imports patients and their measurements from a Jet database file into the shared AnalysisMeasure
 * store, optionally narrowed by the sex, age and BMI settings of a CrdeImportFilterInfo. doImport
 * reads all non-deleted patients (sex-filtered in SQL) and all qualifying measures once, then
 * filters the measures in memory by patient_fk for each patient. Each measure goes through the
 * Rz/Xc plausibility check and the inherited _ignoreMeasureStatus rules, then the age and BMI
 * ranges, a duplicate check, recalculation and a weight limit. The accepted measures of each
 * patient are written with their own CreateMeasures call, and RecordsToImport counts patients
 * because progress is reported per patient.
 */
using System;
using System.Data;
using System.Data.OleDb;
using BelvaLor.DataAccess;
using BelvaLor.Kernel;
using BelvaLor.Info;
using BelvaLor.BusinessLogic;
using BelvaLor.Core;
using BelvaLor.Core.Logging;

namespace BelvaLor.Exchange
{
	public class AnalysisDBImporter : Importer
	{
    #region Member & Const
    /// <summary>
    /// Jet 4.0 OLE DB format: {0} takes the database file path and {1} the database password.
    /// </summary>
    private const string C_CONNECTIONSTRING= "Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}; Jet OLEDB:Database Password={1};";
    private OleDbHelper _dbHelper;
    private string _country;
    private string _meterType;
    private CrdeImportFilterInfo _crdeImportFilterInfo;
    #endregion

    #region Ctor
    /// <summary>
    /// Create a new instance of BelvaLor.Exchange.AnalysisDBImporter
    /// </summary>
    public AnalysisDBImporter(bool useSun, CrdeImportFilterInfo crdeImportFilterInfo, string country, string meterType, string filename, string defaultPrintLanguage)
      : base(useSun, defaultPrintLanguage)
		{
      // A null crdeImportFilterInfo is allowed and means no sex, age or BMI filtering.
      if ((null == filename) || (0==filename.Length))
      {
        throw new ArgumentException("Filename expected.");
      }

      if ((null == country) || (0 == country.Length))
      {
        throw new ArgumentException("Country expected.");
      }
      if ((null == meterType) || (0 == meterType.Length))
      {
        throw new ArgumentException("Type of meter expected.");
      }
      
      this._crdeImportFilterInfo = crdeImportFilterInfo;
      this._country = country;
      this._meterType = meterType;

      // Only the connection string is prepared here and no connection is opened, so a wrong path
      // or password shows up when the first query runs.
      string connectionString = string.Format(C_CONNECTIONSTRING, filename, "DB_PASSWORD_PLACEHOLDER");

      _dbHelper = new OleDbHelper();
      _dbHelper.ConnectionString = connectionString;
		}
    #endregion

    #region Events
    /// <summary>
    /// Fires after a patient is processed
    /// </summary>
    public override event EventHandler OnPatientImportedEvent;
    
    /// <summary>
		/// not used
    /// </summary>
    public override event EventHandler OnMeasurementImportedEvent;
    
    /// <summary>
    /// fires if a imported meausre plausibility fails
    /// </summary>
    public override event PlausibilityErrorEventHandler OnPlausibilityErrorEvent;

    /// <summary>
    /// fires if a patient does not have a reasonable age
    /// </summary>
    public override event AgePlausibilityErrorEventHandler OnAgePlausibilityErrorEvent;

    #endregion

    #region Public Properties -  Calls
    public override void Execute()
    {
      this.doImport();
    }

    public override int RecordsToImport
    {
      get {

        int result = 0;

        string sql = "SELECT count(*) FROM patient WHERE deleted=0";

        // Only Male or Female adds a sex condition; with no filter, every non-deleted patient is
        // counted.
        if (null != this._crdeImportFilterInfo)
        {
          if ((SexEnum.Male == this._crdeImportFilterInfo.Sex) || (SexEnum.Female == this._crdeImportFilterInfo.Sex))
          {
            sql += string.Format(" AND geschlecht='{0}'", this._crdeImportFilterInfo.Sex == SexEnum.Male ? "M" : "F");
          }
        }

        using (OleDbCommand patientCommand = new OleDbCommand(sql))
        {
          result += getInt(this._dbHelper.ExecuteScalar(patientCommand));
        }

        return result; 
      }
    }
    #endregion

    #region Private - Calls
    
    /// <summary>
    /// main import routine
    /// </summary>
    private void doImport()
    {
      AnalysisMeasure.Instance.Reinit();

      // Both tables are loaded in full up front. The measures are limited to non-deleted rows with
      // positive gewicht and fm.
      DataTable patientTable = this.getPatients();
      DataTable measureTable = this.getMeasures();
      DataViewEx measureDataView = new DataViewEx(measureTable);
      
      DataTable existsAnalysisMeasureTable = AnalysisMeasure.Instance.ListMeasuresAsTable();
      DataViewEx existsAnalysisMeasures = new DataViewEx(existsAnalysisMeasureTable);

      try
      {
        for (int i = 0; i < patientTable.Rows.Count; i++)
        {
          DataRow patientRow = patientTable.Rows[i];

          // Cancellation is checked before each patient. Patients already handled were stored by
          // their own CreateMeasures call, and the finally block still disposes the tables.
          if (this._cancelImport)
          {
            return;
          }

          PatientInfo pi = new PatientInfo(patientRow);
          // Patients with any of these three exact birth dates are skipped together with all their
          // measures, and no progress event is raised for them.
          if (1901 == pi.GEB_DATUM.Year && 1 == pi.GEB_DATUM.Month && 1 == pi.GEB_DATUM.Day)
          {
            continue;
          }

          if (1911 == pi.GEB_DATUM.Year && 11 == pi.GEB_DATUM.Month && 11 == pi.GEB_DATUM.Day)
          {
            continue;
          }

          if (1960 == pi.GEB_DATUM.Year && 1 == pi.GEB_DATUM.Month && 1 == pi.GEB_DATUM.Day)
          {
            continue;
          }
          

          string filter = string.Empty;
          // The RowFilter expression restricts the shared view to this patient's measures, for
          // example patient_fk = '42'.
          filter = string.Format("patient_fk = '{0}'", pi.PATIENT_ID);
                    
          measureDataView.RowFilter = filter;
          // ToTable copies the filtered rows into a new table, which is disposed once this patient
          // is done.
          using (DataTable dt = measureDataView.ToTable())
          {
            if (null != dt)
            {
                // There is one collection per patient, so a later failure cannot undo patients
                // already written.
                AnalysisMeasureCollection importAnalysisMeasureCollection = new AnalysisMeasureCollection();

                for (int j = 0; j < dt.Rows.Count; j++)
              {
                MeasureInfo mi = new MeasureInfo(dt.Rows[j]);
                              
                bool isValid = false;
                try
                {
                  PlausibilityChecker.CheckRzXcPlausibility(mi.RzRARB, mi.XcRARB, Channel.RALA, true);
                  isValid = true;
                }
                catch (PlausibilityException)
                {
                  if (null != OnPlausibilityErrorEvent)
                  {
                    if (IgnoreMeasureStatusEnum.ImportOnce == this._ignoreMeasureStatus ||
                        IgnoreMeasureStatusEnum.IgnoreOnce == this._ignoreMeasureStatus ||
                        IgnoreMeasureStatusEnum.NotDefined == this._ignoreMeasureStatus)
                    {
                      // Unlike the Excel importer, the patient info is passed as the sender
                      // together with the failing measure.
                      OnPlausibilityErrorEvent(pi, mi, EventArgs.Empty);
                    }
                  }
                }

                if (isValid || ((!isValid) && (
                          (IgnoreMeasureStatusEnum.ImportAlways == this._ignoreMeasureStatus) ||
                          (IgnoreMeasureStatusEnum.ImportOnce == this._ignoreMeasureStatus) ||
                          (IgnoreMeasureStatusEnum.NotDefined == this._ignoreMeasureStatus))))
                {
                  AnalysisMeasureInfo ami = mi.ToAnalysisMeasureInfo(pi);
                  // An age of 0 is treated as missing and is derived from the birth date and the
                  // measurement date.
                  if (ami.Age == 0)
                  {
                    ami.Age = Time.GetAge(pi.GEB_DATUM, mi.Datum);
                  }


                  // Despite their names, these flags only mark a range as active. A bound above 0
                  // on either side turns the range on, and both bounds are then compared.
                  bool ageIsPlausible = false;
                  bool bmiIsPlausible = false;

                  if (this._crdeImportFilterInfo != null)
                  {
                    if ((this._crdeImportFilterInfo.AgeFrom > 0) || (this._crdeImportFilterInfo.AgeTo > 0))
                    {
                      ageIsPlausible = true;
                    }
                  }

                  if (this._crdeImportFilterInfo != null)
                  {
                    if ((this._crdeImportFilterInfo.BmiFrom > 0) || (this._crdeImportFilterInfo.BmiTo > 0))
                    {
                      bmiIsPlausible = true;
                    }
                  }

                  // Ages above 90 only raise the age event; 90 itself does not, and the event
                  // alone does not stop the import.
                  if (ami.Age > 90)
                  {
                    if (OnAgePlausibilityErrorEvent != null)
                    {
                      OnAgePlausibilityErrorEvent(pi, mi, EventArgs.Empty);
                    }
                  }

                  // IgnoreOnce at this point drops the measure even if it passed the Rz/Xc check.
                  // The status is read after the age event, so a status set during that event
                  // applies here.
                  if (this._ignoreMeasureStatus != IgnoreMeasureStatusEnum.IgnoreOnce)
                  {
                    bool importIsPossible = true;
                    //Hier filter aktiv?
                    if (ageIsPlausible)
                    {
                      // The bounds are inclusive: AgeFrom 18 and AgeTo 65 keep ages 18 through 65.
                      if ((this._crdeImportFilterInfo.AgeFrom <= ami.Age) && (this._crdeImportFilterInfo.AgeTo >= ami.Age))
                      {
                        importIsPossible = true;
                      }
                      else
                      {
                        importIsPossible = false;
                      }
                    }

                    if (importIsPossible)
                    {
                      // The BMI range is tested only when the age range passed, and its bounds are
                      // inclusive as well.
                      if (bmiIsPlausible)
                      {
                        if ((this._crdeImportFilterInfo.BmiFrom <= ami.Bmi) && (this._crdeImportFilterInfo.BmiTo >= ami.Bmi))
                        {
                          importIsPossible = true;
                        }
                        else
                        {
                          importIsPossible = false;
                        }
                      }
                    }

                    if (importIsPossible)
                    {
                      //existiert bereits ein AnalyseMeasure
                      if (!AnalysisMeasure.Instance.ExistMeasure(ami))
                      {
                        // Country and meter type are set on the recalculated copy, which is what
                        // gets stored.
                        AnalysisMeasureInfo amiReloaded = Recalculation.Recalculate(ami, this._calculateSegmentalMeasureWithSun);
                        amiReloaded.Country = this._country;
                        amiReloaded.MeterType = this._meterType;

                        bool overload = false;
                        // The limit is 120% of GetMaxGew for the measure's sex, age and height. A
                        // value of 80 gives 96, so a weight of 96.5 is dropped without any event.
                        double maxGew = BelvaLor.BusinessLogic.Calculation.Utils.GetMaxGew(null, ami.Sex, ami.Age, ami.Height, 0.0, false);
                        maxGew = maxGew * 1.2;
                        if (ami.Weight > maxGew)
                        {
                          overload = true;
                        }

                        if (!overload)
                        {
                          importAnalysisMeasureCollection.Add(amiReloaded);
                        }
                      }
                    }
                  }
                }

                // The Once choices are reset after each measure; the Always choices persist for
                // the whole import.
                if ((this._ignoreMeasureStatus != IgnoreMeasureStatusEnum.ImportAlways) &&
                    (this._ignoreMeasureStatus != IgnoreMeasureStatusEnum.IgnoreAlways))
                {
                  this._ignoreMeasureStatus = IgnoreMeasureStatusEnum.NotDefined;
                }
              }

              // Called for every patient that reaches this point, even when the collection is
              // empty.
              AnalysisMeasure.Instance.CreateMeasures(importAnalysisMeasureCollection);
            }
          }
          
          if (null != OnPatientImportedEvent)
          {
            // Raised once per patient that was not skipped, whether or not any of its measures
            // were imported.
            OnPatientImportedEvent(new object(), EventArgs.Empty);
          }

        }
      }
      finally
      {
        // Runs on normal completion, on cancellation and on exceptions alike.
        patientTable.Dispose();
        measureTable.Dispose();
        measureDataView.Dispose();
        existsAnalysisMeasureTable.Dispose();
        existsAnalysisMeasures.Dispose();
      }
    }

    private DataTable getPatients()
    {
      string sql = string.Empty;

      // With a filter present, Male selects 'M', and every other value except Unknown selects 'F'.
      if ((null == this._crdeImportFilterInfo) || (SexEnum.Unknown == this._crdeImportFilterInfo.Sex))
      {
        sql = "SELECT * FROM patient WHERE deleted=0";
      }
      else
      {
        sql = string.Format("SELECT * FROM patient WHERE deleted=0 AND geschlecht='{0}'", this._crdeImportFilterInfo.Sex == SexEnum.Male ? "M" : "F");
      }

      // This empty table is replaced by the one GetData returns.
      DataTable result = new DataTable();
      

      using (OleDbCommand patientCommand = new OleDbCommand(sql))
      {
        result = this._dbHelper.GetData(patientCommand);
      }

      return result;
    }

    private DataTable getMeasures()
    {
      string sql = "SELECT * FROM messung WHERE deleted=0 AND gewicht>0 AND fm>0";
      DataTable result = new DataTable();

      using (OleDbCommand patientCommand = new OleDbCommand(sql))
      {
        result = this._dbHelper.GetData(patientCommand);
      }

      return result;
    }
    #endregion
	}
}
