/*
 * Imports measurements from the first worksheet of an Excel file into the shared AnalysisMeasure
 * store. The constructor checks its arguments, opens the workbook and fixes a query on the first
 * sheet. RecordsToImport and doImport both run that query through getMeasures, so each of them
 * reads the sheet afresh. doImport turns every row into an ExcelAnalysisInfo and a MeasureInfo,
 * then applies the Rz/Xc plausibility check and the inherited _ignoreMeasureStatus rules. It skips
 * measures that already exist, recalculates the rest and stores them all with one CreateMeasures
 * call; Dispose closes the workbook connection.
 */
using System;
using BelvaLor.Kernel;
using BelvaLor.Info;
using BelvaLor.BusinessLogic;
using BelvaLor.Core.Logging;
using BelvaLor.Core;
using System.Data;

namespace BelvaLor.Exchange
{
  public class AnalysisDBExcelImporter : Importer
  {
    /// <summary>
    /// Opened in the constructor and closed only in Dispose, so the workbook stays connected for as
    /// long as the importer lives.
    /// </summary>
    private MicrosoftExcelClient _excelClient;
    private string _query;
    private string _country;
    private string _meterType;

    #region Konstructor
    /// <summary>
    /// Create a new instance of BelvaLor.Exchange.AnalysisDBExcelImporter
    /// assign most the importer properties
    /// open the Excelfile
    /// </summary>
    public AnalysisDBExcelImporter(bool useSun, string country, string meterType, string filename, string defaultPrintLanguage)
      : base(useSun, defaultPrintLanguage)
    {
      // The arguments are checked before the workbook is touched, so an empty filename, country or
      // meter type fails without opening a connection.
      if (string.IsNullOrEmpty(filename))
      {
        throw new ArgumentException("Filename expected.");
      }
      if (string.IsNullOrEmpty(country))
      {
        throw new ArgumentException("Country expected.");
      }
      if (string.IsNullOrEmpty(meterType))
      {
        throw new ArgumentException("Type of meter expected.");
      }

      this._country = country;
      this._meterType = meterType;
      
      this._excelClient = new MicrosoftExcelClient(filename);
      this._excelClient.OpenConnection();


      string[] excelTables = this._excelClient.GetExcelSheetNames();

      if (excelTables.Length == 0)
      {
        throw new BelvaLorException("No Wookbooks found in Excelfile.");
      }

      // Brackets and the "$" suffix address a worksheet in Excel OLE DB SQL; a first sheet name
      // Data gives SELECT * FROM [Data$].
      this._query = string.Format("SELECT * FROM [{0}$]", excelTables[0]);
              
    }
    #endregion

    /// <summary>
    /// Close the Excel-file
    /// </summary>
    public override void Dispose()
    {
      base.Dispose();
      
      // Base disposal runs first. A failure while closing is logged and swallowed, so Dispose
      // itself does not throw.
      try
      {
        this._excelClient.CloseConnection();
      }
      catch (Exception ex)
      {
        Logger.Instance.Write("Can't close excelfile.", ex);
      }
    }

    /// <summary>
    /// not used
    /// </summary>
    public override event EventHandler OnPatientImportedEvent;

    /// <summary>
    /// Fires after a measure is imported
    /// </summary>
    public override event EventHandler OnMeasurementImportedEvent;

    /// <summary>
    /// fires if a imported meausre plausibility fails
    /// </summary>
    public override event PlausibilityErrorEventHandler OnPlausibilityErrorEvent;
   

    /// <summary>
    /// start the import
    /// </summary>
    public override void Execute()
    {
      this.doImport();
    }

    /// <summary>
    /// gets the count of records to import
    /// </summary>
    public override int RecordsToImport
    {
      get {
        // The whole sheet is read on every access just to count its rows, and that table is
        // disposed right after; a null result counts as 0.
        using (DataTable dt = this.getMeasures())
        {
          if (dt != null)
          {
            return dt.Rows.Count;
          }
          else
          {
            return 0;
          }
        }
      }
    }

   #region Private - Calls
    private bool checkStructure(DataTable dt)
    {
      // Only the first row is test-parsed. An empty table, or a first row that ExcelAnalysisInfo
      // rejects, counts as unsupported; a bad later row still throws inside the import loop.
      if (dt == null || dt.Rows.Count == 0)
      {
        return false;
      }

      try
      {
        ExcelAnalysisInfo info = new ExcelAnalysisInfo(dt.Rows[0]);
      }
      catch (Exception)
      {
        return false;
      }

      return true;
    }


    /// <summary>
    /// main import routine
    /// </summary>
    private void doImport()
    {
      AnalysisMeasure.Instance.Reinit();

      DataTable dt = null;
      AnalysisMeasureCollection importAnalysisMeasureCollection = null;
      try
      {
        dt = this.getMeasures();
        // A null read ends the import silently, whereas an empty sheet fails checkStructure and
        // throws.
        if (dt == null)
        {
          return;
        }

        if (!checkStructure(dt))
        {
          throw new BelvaLorException("Nicht unterstütztes Format!");
        }
               
        importAnalysisMeasureCollection = new AnalysisMeasureCollection();
        for (int i = 0; i < dt.Rows.Count; i++)
        {
          // On cancel the loop breaks but CreateMeasures still runs, so the rows collected so far
          // are stored.
          if (this._cancelImport)
          {
            break;
          }
          
          ExcelAnalysisInfo ecai = new ExcelAnalysisInfo(dt.Rows[i]);

          // The measure gets an empty id, the current time as its date and no dialysis. Only
          // height, weight, Xc and Rz come from the row, plus the value GetPa derives from Rz and
          // Xc.
          MeasureInfo mi = new MeasureInfo(Guid.Empty, 1, DateTime.Now, DialysisTypeEnum.Without, 0, 0, ecai.Height, ecai.Weight, ecai.Xc, ecai.Rz, 0, 0, BelvaLor.BusinessLogic.Calculation.BiaCalc.GetPa(ecai.Rz, ecai.Xc));
          mi.Age = ecai.Age;

          bool isValid = false;
          // Only a PlausibilityException marks a row invalid; any other exception aborts the
          // import before anything is stored.
          try
          {
            PlausibilityChecker.CheckRzXcPlausibility(mi.RzRARB, mi.XcRARB, Channel.RALA, true);
            isValid = true;
          }
          catch (PlausibilityException)
          {
            if (null != OnPlausibilityErrorEvent)
            {
              // No event is raised under ImportAlways or IgnoreAlways, so once one of those is in
              // force no further prompts appear.
              if (IgnoreMeasureStatusEnum.ImportOnce == this._ignoreMeasureStatus ||
                  IgnoreMeasureStatusEnum.IgnoreOnce == this._ignoreMeasureStatus ||
                  IgnoreMeasureStatusEnum.NotDefined == this._ignoreMeasureStatus)
              {
                OnPlausibilityErrorEvent(null, mi, EventArgs.Empty);
              }
            }
          }

          // Valid rows always pass. Invalid rows pass under ImportAlways, ImportOnce or NotDefined
          // and are dropped under IgnoreOnce or IgnoreAlways, so with no handler attached every
          // row is imported.
          if (isValid || ((!isValid) && (
                      (IgnoreMeasureStatusEnum.ImportAlways == this._ignoreMeasureStatus) ||
                      (IgnoreMeasureStatusEnum.ImportOnce == this._ignoreMeasureStatus) ||
                      (IgnoreMeasureStatusEnum.NotDefined == this._ignoreMeasureStatus))))
          {
            // Sex is compared case-insensitively: "m" or "M" gives Male and any other text gives
            // Female.
            AnalysisMeasureInfo ami = mi.ToAnalysisMeasureInfo(ecai.Sex.ToUpper() == "M" ? SexEnum.Male : SexEnum.Female);
            
            ami.Country = this._country;
            ami.MeterType = this._meterType;

            //existiert bereits ein AnalyseMeasure
            if (!AnalysisMeasure.Instance.ExistMeasure(ami))
            {
              AnalysisMeasureInfo amiReloaded = Recalculation.Recalculate(ami, this._calculateSegmentalMeasureWithSun);
              importAnalysisMeasureCollection.Add(amiReloaded);
            }
          }

          // The Once choices cover a single row and are reset here; the Always choices stay in
          // force for the rest of the import.
          if ((IgnoreMeasureStatusEnum.ImportAlways != this._ignoreMeasureStatus) &&
              (IgnoreMeasureStatusEnum.IgnoreAlways != this._ignoreMeasureStatus))
          {
            this._ignoreMeasureStatus = IgnoreMeasureStatusEnum.NotDefined;
          }
          
          if (null != OnMeasurementImportedEvent)
          {
            // Raised for every row, including dropped and duplicate ones, so progress can reach
            // the RecordsToImport count.
            OnMeasurementImportedEvent(new object(), EventArgs.Empty);
          }
        }
        
        AnalysisMeasure.Instance.CreateMeasures(importAnalysisMeasureCollection);
      }
      finally
      {
        if (dt != null)
        {
          dt.Dispose();
        }
      }
    }

    /// <summary>
    /// get all measures
    /// </summary>
    private DataTable getMeasures()
    {
      return this._excelClient.ReadForSpecificQuery(this._query);
    }
    #endregion
  }
}
