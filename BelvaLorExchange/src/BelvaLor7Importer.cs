/*
 * Prepares an import over ODBC from a Firebird/InterBase database, either a local file or a path
 * on a named server. The constructor only stores the server and file, and Initialize must succeed
 * before RecordsToImport or Execute, which otherwise throw. Initialize builds the connection
 * string from the application settings and tries the main password, then the fallback one. It then
 * opens a connection, counts and caches the records, and calls base.Initialize. Finally it loads
 * groups, patients, measures and, when isSta, STA measures into DataTables kept on the instance.
 * Execute runs the category, patient and measure stages in that order, and _categoryHash caches
 * the category Guid that each source group id maps to.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.Odbc;
using BelvaLor.Kernel;
using BelvaLor.BusinessLogic;
using BelvaLor.DataAccess;
using BelvaLor.Core;
using BelvaLor.Core.Logging;

namespace BelvaLor.Exchange
{
  public class BelvaLor7Importer : Importer
  {
    #region Member & Const
    /// <summary>
    /// {0} is the database path, {1} the user, {2} the password and {3} the server. Server
    /// localhost with path C:\data\x.gdb gives DBNAME=localhost:C:\data\x.gdb.
    /// </summary>
    private const string C_IBCONNECTIONSTRING = "DRIVER=Firebird/InterBase(r) driver;UID={1};PWD={2};DBNAME={3}:{0}";
    
    private string _importConnectionString;

    private string _filename;
    private string _servername;

    private Hashtable _categoryHash;

    private OdbcConnection _connection;
    private bool _isInitialized = false;

    private DataTable _sourcePatients;
    private DataTable _sourceCategories;
    private DataTable _sourceBiaMeasures;
    private DataTable _sourceStaMeasures;
    /// <summary>
    /// -1 means not counted yet; the first successful read of RecordsToImport caches the total
    /// here.
    /// </summary>
    private int _recordsToImport = -1;
    #endregion

    #region Konstructor
    public BelvaLor7Importer(bool useSun, string servername, string filename, string defaultPrintLanguage)
      : base(useSun, defaultPrintLanguage)
    {
      if ((null == filename) || (0==filename.Length))
      {
        throw new ArgumentException("Filename expected.");
      }

      // An empty server name means localhost; any other server name skips the local file check
      // below.
      if ((null == servername) || (0==servername.Length))
      {
        servername = "localhost";
      }

      // The comparison ignores case, so "LocalHost" also requires the file to exist on the local
      // disk.
      if (("localhost" == servername.ToLower()) && (!System.IO.File.Exists(filename)))
      {
        throw new ArgumentException("File not found.");
      }

      this._servername = servername;
      this._filename = filename;

      this._categoryHash = new Hashtable();
    }
    #endregion

    #region Dispose
    public override void Dispose()
    {
      base.Dispose();

      // _connection is only set by Initialize, so before that call there is nothing to close.
      if (null != this._connection)
      {
        this._connection.Close();
      }
    }
    #endregion

    #region Events
    public override event EventHandler BeforeInitialize;
    public override event EventHandler AfterInitialize;
    public override event EventHandler OnPatientImportedEvent;
    public override event EventHandler OnMeasurementImportedEvent;
    #endregion

    #region Public Properties
    public override int RecordsToImport
    {
      get
      {
        if (false == this._isInitialized)
        {
          throw new Exception("DB-Connection is not initialized!");
        }

        // The total adds non-deleted groups, patients and measures, plus STA measures when isSta.
        // For example, 3 groups, 40 patients and 500 measures give 543.
        if (0 > this._recordsToImport)
        {
          int result = 0;

          using (OdbcCommand customerCommand = new OdbcCommand())
          {
            // One command is reused for all counts; only its text changes between them.
            customerCommand.Connection = this._connection;
            customerCommand.CommandText = "SELECT count(*) FROM gruppe WHERE deleted=0";
            result += getInt(OdbcHelper.ExecuteScalar(customerCommand));

            customerCommand.CommandText = "SELECT count(*) FROM patient WHERE deleted=0";
            result += getInt(OdbcHelper.ExecuteScalar(customerCommand));

            customerCommand.CommandText = "SELECT count(*) FROM messung WHERE deleted=0";
            result += getInt(OdbcHelper.ExecuteScalar(customerCommand));

            if (isSta)
            {
              customerCommand.CommandText = "SELECT count(*) FROM messta WHERE deleted=0";
              result += getInt(OdbcHelper.ExecuteScalar(customerCommand));
            }
          }

          this._recordsToImport = result;
        }

        return this._recordsToImport;
      }
    }
    #endregion

    #region Public - Calls
    public override bool Initialize()
    {
      bool result = false;
      try
      {
        // BeforeInitialize fires before any connection attempt.
        if (null != BeforeInitialize)
        {
          BeforeInitialize(new object(), new EventArgs());
        }

        // The server name is the fifth format argument and is put in front of the DBNAME path
        // in the connection string.
        this._importConnectionString = string.Format(C_IBCONNECTIONSTRING,
                                                      this._filename,
                                                      ConfigurationSettings.AppSettings["FirebirdUser"],
                                                      ConfigurationSettings.AppSettings["FirebirdPassword"],
                                                      this._servername);
        
        OdbcHelper.ConnectionString = _importConnectionString;
        // There is one retry with FirebirdFallbackPassword; if that also fails, Initialize throws
        // "Access denied.".
        if (false == OdbcHelper.TestConnection())
        {
          this._importConnectionString = string.Format(C_IBCONNECTIONSTRING,
                                                      this._filename,
                                                      ConfigurationSettings.AppSettings["FirebirdUser"],
                                                      ConfigurationSettings.AppSettings["FirebirdFallbackPassword"],
                                                      this._servername);

          OdbcHelper.ConnectionString = _importConnectionString;

          if (false == OdbcHelper.TestConnection())
          {
            throw new Exception("Access denied.");
          }
        }

        this._connection = OdbcHelper.GetOpendConnection();
        // The flag must be true before RecordsToImport is read, because its getter throws
        // otherwise; this read only fills the count cache.
        this._isInitialized = true;
        int i = this.RecordsToImport;

        base.Initialize();

        this._sourcePatients = this.getPatients();
        this._sourceCategories = this.getCategories();
        this._sourceBiaMeasures = this.getBiaMeasures();
        if (base.isSta)
        {
          this._sourceStaMeasures = this.getStaMeasures();
        }

        this.clearModificationFlag();
        result = true;
      }
      finally
      {
        // AfterInitialize fires only on success. Any exception in the try leaves _isInitialized
        // false again, even though it was set above, and then propagates; so Initialize either
        // returns true or throws.
        if ((result) && (null != AfterInitialize))
        {
          AfterInitialize(new object(), new EventArgs());
        }

        this._isInitialized = result;
      }

      return result;
    }

    public override void Execute()
    {
      if (false == this._isInitialized)
      {
        throw new Exception("DB-Connection is not initialized!");
      }

      this.doImport();
    }
    #endregion

    #region Private - Calls
    private Guid getCategoryID(int importReference)
    {
      // An unknown reference is resolved once through GetCategory2ImportReferences, falling back
      // to the root category when no category is linked. An empty root id throws; any id found is
      // cached for later calls.
      if (false == this._categoryHash.ContainsKey(importReference))
      {
        Guid categoryID = BelvaLor.BusinessLogic.Category.GetCategory2ImportReferences(importReference);
        if (Guid.Empty==categoryID)
        {
          categoryID = BelvaLor.BusinessLogic.Category.RootCategory.Category_PK;
        }


        if (Guid.Empty == categoryID)
        {
          throw new Exception("CategoryID = 0!!!");
        }
        
        this._categoryHash.Add(importReference, categoryID); 
      }

      return (Guid)this._categoryHash[importReference];
      
    }

    private void addCategoryImportRef(int importReference, Guid categoryID)
    {
      // The first mapping for a reference wins; a later mapping for the same reference is ignored.
      if (!this._categoryHash.ContainsKey(importReference))
      {
        this._categoryHash.Add(importReference, categoryID);
      }
    }

    #region Import - Calls
    /// <summary>
    /// main import routine
    /// </summary>
    private void doImport()
    {
      this.importCategories();
      this.importPatients();
      this.importMeasures();
    } 
    #endregion

    #region Import category
    private void importCategories()
    {
    } 
    #endregion

    #region Import patients
    private void importPatients()
    {
    } 
    #endregion

    #region Import measure
    private void importMeasures()
    {
    }
    #endregion

    #region Source structures - Calls
    private DataTable getCategories()
    {
      string sql = "SELECT * FROM gruppe WHERE deleted=0";
      DataTable result = new DataTable();

      using (OdbcCommand categoryCommand = new OdbcCommand(sql))
      {
        // Each source query reads only non-deleted rows, over the connection opened in Initialize.
        categoryCommand.Connection = this._connection;
        result = OdbcHelper.GetData(categoryCommand);
      }
      return result;
    }

    private DataTable getPatients()
    {
      string sql = "SELECT * FROM patient WHERE deleted=0";
      DataTable result = new DataTable();

      using (OdbcCommand categoryCommand = new OdbcCommand(sql))
      {
        categoryCommand.Connection = this._connection;
        result = OdbcHelper.GetData(categoryCommand);
      }
      return result;
    }

    private DataTable getBiaMeasures()
    {
      string sql = "SELECT * FROM messung WHERE deleted=0";
      DataTable result = new DataTable();

      using (OdbcCommand categoryCommand = new OdbcCommand(sql))
      {
        categoryCommand.Connection = this._connection;
        result = OdbcHelper.GetData(categoryCommand);
      }
      return result;
    }

    private DataTable getStaMeasures()
    {
      string sql = "SELECT * FROM messta WHERE deleted=0";
      DataTable result = new DataTable();

      using (OdbcCommand categoryCommand = new OdbcCommand(sql))
      {
        categoryCommand.Connection = this._connection;
        result = OdbcHelper.GetData(categoryCommand);
      }
      return result;
    }
    #endregion

    private string mapLanguage(string language)
    {
      string result = "de-DE";

      // Matching ignores case: "English" gives en-US, while "de", "deutsch" or any unknown name
      // gives de-DE. A null language throws on ToLower.
      switch (language.ToLower())
      {
        case "francais":
          result = "fr-FR";
          break;

        case "english":
          result = "en-US";
          break;

        case "italiano":
          result = "it-IT";
          break;

        case "espanol":
          result = "es-ES";
          break;
        
        case "de":
        case "deutsch":
        default:
          result = "de-DE";
          break;

      }

      return result;
    }
    #endregion
  }
}
