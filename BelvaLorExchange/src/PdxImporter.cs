/*
 * Imports a Paradox database through the Jet OLE DB provider: groups become categories, undeleted
 * patients become patients, and rows of the messung table become measurements in the application's
 * store. A caller constructs it with a directory holding Gruppe.DB, Patient.DB and Messung.DB,
 * then calls Initialize to open the connection, count rows and load the source tables into memory,
 * and then calls Execute. Execute imports categories, patients and measures in that order.
 * Patients resolve their group through _categoryHash, and measures resolve their patient through
 * the import references recorded during patient import. _cancelImport stops each loop between
 * rows.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;

using BelvaLor.Core.Logging;
using BelvaLor.BusinessLogic;
using BelvaLor.BusinessLogic.Controller;
using BelvaLor.DataAccess;
using BelvaLor.Kernel;
using BelvaLor.Info;
using BelvaLor.Utils;

namespace BelvaLor.Exchange
{
	/// <summary>
	/// Summary description for PdxImporter.
	/// </summary>
	public class PdxImporter : Importer
	{

		#region fields and properties

		/// <summary>
		/// Total of source rows across gruppe, undeleted patient rows, messung and, when isSta is
		/// set, MessungSTA; it is counted on first read and then cached. Example: 3 groups, 10
		/// patients and 40 measurements give 53, and later reads return 53 without querying again.
		/// </summary>
		public override int RecordsToImport
		{
			get
			{
				if(!_isInitialized)
				{
					throw new Exception("DB-Connection is not initialized!");
				}

				// _recordsToImport starts at -1, which marks the count as not yet computed.
				if(0 > _recordsToImport)
				{
					int count = 0;
					using(OleDbCommand cmd = new System.Data.OleDb.OleDbCommand())
					{
						cmd.Connection = _connection;
						cmd.CommandText = "SELECT count(*) FROM gruppe";
						count += getInt(_dbHelper.ExecuteScalar(cmd));

						cmd.CommandText = "SELECT count(*) FROM patient WHERE deleted=False";
						count += getInt(_dbHelper.ExecuteScalar(cmd));

						cmd.CommandText = "SELECT count(*) FROM messung";
						count += getInt(_dbHelper.ExecuteScalar(cmd));

						if(isSta)
						{
							cmd.CommandText = "SELECT count(*) FROM MessungSTA";
							count += getInt(_dbHelper.ExecuteScalar(cmd));
						}
					}
					_recordsToImport = count;
				}

				return _recordsToImport;
			}
		}

		/// <summary>
		/// The {0} placeholder receives the directory, not a file: the Jet Paradox driver treats
		/// the folder as the database and each .DB file in it as a table.
		/// </summary>
		const string C_CONNECTIONSTRING = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=Paradox 5.x";
		string _filePath;

		private int _recordsToImport = -1;
		/// <summary>
		/// Maps a source group id (int) to a category key (Guid); key -1 holds the fallback
		/// category for patients whose group cannot be resolved.
		/// </summary>
		Hashtable _categoryHash;

		OleDbConnection _connection;
		DataTable _sourcePatients;
		DataTable _sourceCategories;
		DataTable _sourceBiaMeasures;
		DataTable _sourceStaMeasures;

		private OleDbHelper _dbHelper;
		private bool _isInitialized;

		/// <summary>
		/// Collects patients rejected by listPatientsWithMeasure; GetInvalidPatients reports them
		/// after Execute.
		/// </summary>
		ArrayList _invalidPatients = new ArrayList();
		#endregion 

		#region c'tors
		/// <summary>
		///	Initializes a new instance of the PdxImporter class
		/// </summary>
		/// <param name="filePath">Path with all files names Messung.DB, Patient.DB, Gruppe.DB </param>
		public PdxImporter(bool useSun, string filePath, string defaultPrintLanguage) : base(useSun, defaultPrintLanguage)
		{
			// A null or empty path and a missing directory are both rejected with
			// ArgumentException before any file check.
			if (filePath == null || filePath.Length == 0)
			{
				throw new ArgumentException("Filepath expected.");
			}

			if (!Directory.Exists(filePath))
			{
				throw new ArgumentException("Filepath not exist.");
			}

			_filePath = filePath;

			//test if all files exist
			existFile("Gruppe.DB");
			// Each of the three table files must exist in the directory; a missing one throws
			// FileNotFoundException carrying the file name, so the import fails at construction
			// rather than when Jet opens the tables.
			existFile("Patient.DB");
			existFile("Messung.DB");

			_categoryHash = new Hashtable();

		}
		#endregion

		#region methods

		/// <summary>
		/// Runs the base cleanup first, then closes the connection only if Initialize got far
		/// enough to open one.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();

			if(_connection != null)
				_connection.Close();
		}
		#endregion

		#region IImporter implementation
		public override event EventHandler BeforeInitialize;
		public override event EventHandler AfterInitialize;
		public override event EventHandler OnPatientImportedEvent;
		public override event EventHandler OnMeasurementImportedEvent;

		/// <summary>
		/// Initalize the PdxImporter.
		/// <example>
		///		<code>
		///			PdxImporter importer = new PdxImporter(useSun, "C:\temp", defaultPrintLanguage);
		///			importer.Initialize();
		///			importer.Execute();
		///		</code>
		///	</example>
		/// </summary>
		/// <returns>True if Initalize was succesfull</returns>
		public override bool Initialize()
		{
			// Becomes true only after every step below has completed. Any exception escapes
			// through the finally block, so a failure reaches the caller as an exception, and
			// AfterInitialize is not raised.
			bool objInitialized = false;
			try
			{
				if (BeforeInitialize != null)
				{
					// The sender passed to both initialize events is a new object, not this
					// importer.
					BeforeInitialize(new object(), new System.EventArgs());
				}

				string connectionString = string.Format(C_CONNECTIONSTRING, _filePath);
				_dbHelper = new OleDbHelper();
				_dbHelper.ConnectionString = connectionString;
				try
				{
					_connection = _dbHelper.GetConnection();
				}
				catch (Exception e)
				{
                    // A connection failure is logged and rethrown as a new exception that carries
                    // only the message, without the original as inner exception.
                    Logger.Instance.Write(e.Message, e);
					throw new Exception("Access denied! (" + e.Message + ")");
				}
				// Must be set before RecordsToImport is read, because its getter throws while this
				// flag is false; Execute checks the same flag.
				_isInitialized = true;

				// Reading the property computes and caches the row total now; the local itself is
				// not used afterwards.
				int recordsToImport = this.RecordsToImport;

				base.Initialize();

				// All source rows are loaded into memory here, and doImport works from these
				// tables without querying gruppe, patient or messung again.
				_sourceCategories = getCategories();
				_sourcePatients = getPatients();
				_sourceBiaMeasures = getBiaMeasures();
				if(isSta)
					_sourceStaMeasures = getStaMeasures();

				clearModificationFlag();

				objInitialized = true;
			}
			finally
			{
				if (objInitialized && AfterInitialize != null)
				{
					AfterInitialize(new object(), new System.EventArgs());
				}
			}
			return objInitialized;
		}

		/// <summary>
		/// Verify, if a file exists, otherwise throw a FileNotFoundException
		/// </summary>
		/// <param name="fileName">File that should exist</param>
		private void existFile(string fileName)
		{
			// The file name is resolved relative to the import directory given to the constructor.
			string path = System.IO.Path.Combine(_filePath, fileName);
			if (!File.Exists(path))
				throw new FileNotFoundException(string.Format("'{0}' not found.", fileName), fileName);
		}

		/// <summary>
		///  do the import 
		/// </summary>
		private void doImport()
		{
			// The order is required: patients look up the categories mapped by importCategories,
			// and importMeasures finds patients only through the import references added by
			// importPatients.
			importCategories();
			importPatients();
			importMeasures();
		}

		private void addCategoryImportRef(int importReference, Guid categoryID)
		{
			// The first mapping for a source id wins; a later call with the same id is ignored.
			if(!_categoryHash.ContainsKey(importReference))
			{
				_categoryHash.Add(importReference, categoryID);
			}
		}

		private void addOrChangeCategoryImportRef(int importReference, Guid categoryID)
		{
			// Unlike addCategoryImportRef, this replaces an existing mapping for the id.
			if (_categoryHash.ContainsKey(importReference))
			{
				_categoryHash.Remove(importReference);
			}
			addCategoryImportRef(importReference, categoryID);
		}

		/// <summary>
		/// get all categories from ptx data base
		/// </summary>
		/// <returns></returns>
		private DataTable getCategories()
		{
			// Queries the whole gruppe table; Initialize calls it once and keeps the result in
			// _sourceCategories.
			string query = "SELECT * FROM gruppe";
			DataTable rslt = new DataTable();
			using(OleDbCommand dbCommand = new OleDbCommand(query))
			{
				dbCommand.Connection = _connection;
				rslt = _dbHelper.GetData(dbCommand);
			}
			return (rslt);
		}

		/// <summary>
		/// Get categoryID for ptx import refrence
		/// </summary>
		/// <param name="importReference"></param>
		/// <returns></returns>
		private Guid getCategoryID(int importReference)
		{
            // On a cache miss the mapping is looked up in the target store. An unknown id returns
            // Guid.Empty without caching it, so importPatients can fall back to the default category.
            if (!_categoryHash.ContainsKey(importReference))
            {
                Guid category_PK = Category.GetCategory2ImportReferences(importReference);
                if (category_PK == Guid.Empty)
                    return Guid.Empty;

                _categoryHash.Add(importReference, category_PK);
            }
            // The cast holds because only Guids are stored in _categoryHash.
            return (Guid)_categoryHash[importReference];
		}

		/// <summary>
		/// Import all Categories
		/// </summary>
		private void importCategories()
		{
			//import categories
			DataTable categories = _sourceCategories;
			if (categories != null)
				foreach (DataRow row in categories.Rows)
				{
					// Cancelling stops before the next row; categories already created stay in the
					// store.
					if (_cancelImport == true)
						break;

					PdxCategory obj = new PdxCategory(row);

					//first, check if categoryexist
					Guid categoryID = existCategory(obj.Bezeichnung);

					// A category whose name already exists is reused; otherwise one is created
					// under ROOT_PK with the source id as import reference. Two source groups with
					// the same name therefore map to the same category Guid.
					if (categoryID == Guid.Empty)
					{
						Guid newID = Category.ImportCategory(obj.Bezeichnung, "", ROOT_PK, obj.ID);
						addCategoryImportRef(obj.ID, newID);
					}
					else
					{
						addCategoryImportRef(obj.ID, categoryID);
					}

					//notify import class of event
					if (OnPatientImportedEvent != null)
						OnPatientImportedEvent(new object(), new EventArgs());
				}
		}

		/// <summary>
		/// Cache for getPatients; once filled, every later call returns this same table.
		/// </summary>
		private DataTable _patients;

		/// <summary>
		/// Get all patient from ptx file
		/// </summary>
		/// <returns>DataTable</returns>
		private DataTable getPatients()
		{
			if (_patients != null)
				return _patients;

			// Uses the same deleted=False filter as the count in RecordsToImport.
			string query = "SELECT * FROM patient WHERE deleted=False";
			_patients = new DataTable();
			using(OleDbCommand dbCommand = new OleDbCommand(query))
			{
				dbCommand.Connection = _connection;
				_patients = _dbHelper.GetData(dbCommand);
			}
			return _patients;
		}

		/// <summary>
		/// Check if for a imported patient a measurement entries are
		/// </summary>
		/// <param name="patientID"></param>
		/// <returns></returns>
		private bool existMeasure(int patientID)
		{
			// Filters the cached messung table by patient_id and reports whether any row matches;
			// for patientID 7 the filter is "patient_id = 7". listPatientsWithMeasure calls it
			// once per source patient.
			bool ret = false;

			using(DataTable ptx = getBiaMeasures())
			{
				using(DataViewEx dv = new DataViewEx(ptx))
				{
					dv.RowFilter = string.Format("patient_id = {0}", patientID);
				
					using(DataTable rslt = dv.ToTable(false, new string[]{"id"}))
					{
						if (rslt != null && 0 < rslt.Rows.Count)
							ret = true;
					}
				}
			}

			return ret;
		}

		public string GetInvalidPatients()
		{
			// Formats one line per rejected patient as "Name, Vorname (ID: n)" and trims the final
			// newline. Returns an empty string before Execute or when no patient was rejected.
			StringBuilder sb = new StringBuilder();
			foreach (PdxPatient p in _invalidPatients)
			{
				sb.AppendFormat("{0}, {1} (ID: {2})\n", 
					p.Name,
					p.Vorname,
					p.ID);
			}
			return sb.ToString().TrimEnd('\n');
		}

		/// <summary>
		/// List all patients, which would be imported 
		/// from a ptx data base
		/// </summary>
		/// <returns></returns>
		private ArrayList listPatientsWithMeasure()
		{
			ArrayList returnValue = new ArrayList();

			DataTable dt = getPatients();
			foreach (DataRow row in dt.Rows)
			{
				PdxPatient patient = new PdxPatient(row);

				// A patient is kept only with a non-empty name and first name, and either at least
				// one messung row or a height above 0. Example: a named patient without
				// measurements and with height 0 goes to _invalidPatients.
				if (!Converter.IsNullOrEmpty(patient.Name) && !Converter.IsNullOrEmpty(patient.Vorname) 
					&& ( existMeasure(patient.ID) || 0 < patient.St_groesse))
				{
					returnValue.Add(patient);
				}
				else
				{
					_invalidPatients.Add(patient);
				}
			}
			return returnValue;
		}
		
		/// <summary>
		///  Import all patients with one or more measurements
		/// </summary>
		private void importPatients()
		{
			ArrayList patients = listPatientsWithMeasure();

			PatientManager manager = new PatientManager();

			foreach (PdxPatient patient in patients)
			{
				if (_cancelImport)
					break;

				// Stops the whole patient loop, not just this record, once canImportNewRecord
				// returns false.
				if (!canImportNewRecord())
					break;

				//look, if patient is allrad contained
				Guid patient_PK = this.ExistPatient(patient.Name, patient.Vorname, patient.Geb_datum, false);
				// A patient found by name, first name and birth date is not created again; only
				// its import reference is updated below.
				if (patient_PK == Guid.Empty)
				{				
					//categorie verify
					Guid category_PK = getCategoryID(patient.Gruppe_id);
					// Reached when getCategoryID finds no category for the patient's group id.
					if (Guid.Empty == category_PK)
					{
						//Import default category
						category_PK = getCategoryID(-1);
						// The fallback category is looked up under import reference -1 first. Only
						// when none exists is a new one created, named with the current date and
						// time, and recorded under -1 so later patients in the run reuse it.
						if (Guid.Empty == category_PK)
						{
							category_PK = Category.ImportCategory(string.Format("import_{0}", DateTime.Now), "", ROOT_PK, -1);
							addOrChangeCategoryImportRef(-1, category_PK);
						}
					}

					PatientInfo p = new PatientInfo();
					p.GRUPPE_ID = category_PK;
					p.NAME = patient.Name;
					p.VORNAME = patient.Vorname;
					p.GEB_DATUM = patient.Geb_datum;
					p.IMPORT_REF = patient.ID;
					p.DELETED = (short)(patient.Deleted == true ? 1 : 0);
					p.TITEL = patient.Titel;
					p.ANSCHRIFT = patient.Anschrift;
					p.Country = "-";
					p.PLZ = patient.Plz;
					p.ORT = patient.Ort;
					p.TELEFON = patient.Telefon;
					p.FAX = patient.Fax;
					p.ANZ_MESSUNG = (short)patient.Anz_messung;
					p.ST_GROESSE = patient.St_groesse;
					p.AUF_DATUM = patient.Auf_datum;
					p.E_MAIL = patient.E_mail;
					// Target weight starts at 0, so importMeasures computes one from a matching
					// measurement, since it replaces any stored target of 0 or less.
					p.ZIELGEWICHT = 0;
					p.ManualTargetWeight = 0;
					// Only "M", in either case, gives Male; every other value gives Female.
					p.GESCHLECHT = (patient.Geschlecht.ToUpper() == "M" ? SexEnum.Male : SexEnum.Female);
					p.HERZ_SCH = 0;
					p.DEFIBRILATOR = 0;
					p.ZIELBMI = patient.Zielbmi;
					p.LAST_INV = patient.Last_inv;
					p.PRINT_LANG = this.DefaultPrintLanguage;
					p.ST_GROESSE = patient.St_groesse;
					p.ANZ_DIAET = (short)patient.Anz_diaet;

                    // The notes start from Bemerk, and each non-empty field adds a headed section.
                    // With only Allergien set to "Nuts", a Bemerk of "x" becomes
                    // "x\n\nAllergien:\nNuts".
                    p.BEMERK = patient.Bemerk;
                    if (!Converter.IsNullOrEmpty(patient.Arzt)) p.BEMERK += "\n\nArzt:\n" + patient.Arzt;
                    if (!Converter.IsNullOrEmpty(patient.Gesundhzst)) p.BEMERK += "\n\nGesundheitszustand:\n" + patient.Gesundhzst;
                    if (!Converter.IsNullOrEmpty(patient.Allergien)) p.BEMERK += "\n\nAllergien:\n" + patient.Allergien;
                    if (!Converter.IsNullOrEmpty(patient.Medikament)) p.BEMERK += "\n\nMedikamente:\n" + patient.Medikament;

					patient_PK = manager.Create(p);
					CacheController.Patients.Add(p);
				}
				else
				{
					BelvaLor.BusinessLogic.Patient.UpdateImportRef(patient_PK, patient.ID);
				}


				// Links the source patient id to the target key for both new and existing
				// patients; importMeasures resolves measurement rows through this link.
				addPatientImportRef(patient.ID, patient_PK);

				if (OnPatientImportedEvent != null)
					OnPatientImportedEvent(new object(), new System.EventArgs());
			}

			OleDbStaticHelper.GetInstance().CloseConnection();
		}

		/// <summary>
		/// Cache shared by getBiaMeasures and existMeasure; Initialize keeps the same table in
		/// _sourceBiaMeasures.
		/// </summary>
		private DataTable _biaMeasures;
		
		/// <summary>
		/// Get all bia measurements from ptx data tabel
		/// </summary>
		/// <returns>DataTable</returns>
		private DataTable getBiaMeasures()
		{
			if (_biaMeasures != null)
				return _biaMeasures;

			string query = "SELECT * FROM messung";
			_biaMeasures = new DataTable();
			using(OleDbCommand dbCommand = new OleDbCommand(query))
			{
				dbCommand.Connection = _connection;
				_biaMeasures = _dbHelper.GetData(dbCommand);
			}
			return _biaMeasures;
		}

		/// <summary>
		/// Get all sta measurements from ptx data tabel
		/// </summary>
		/// <returns></returns>
		private DataTable getStaMeasures()
		{
			// Unlike the other readers this one does not cache; Initialize calls it only when
			// isSta is set.
			string query = "SELECT * FROM MessungSTA";
			DataTable ret = new DataTable();
			using(OleDbCommand dbCommand = new OleDbCommand(query))
			{
				dbCommand.Connection = _connection;
				ret = _dbHelper.GetData(dbCommand);
			}
			return ret;
		}


		/// <summary>
		///  Import all bodypplan measurements with patients
		/// </summary>
		private void importMeasures()
		{
			//Corrections must be filled corectly. Otherwise it can be significanse calculation errors!			
			BelvaLor.BusinessLogic.Calculation.Utils.IsCorrectionRegistered();

			OleDbStaticHelper.GetInstance().CloseConnection();

			DataTable messungTbl = _sourceBiaMeasures;

			if (messungTbl != null)
				foreach (DataRow row in messungTbl.Rows)
				{
					// Cancellation returns at once, leaving earlier measurements imported.
					if (_cancelImport)
						return;

					PdxMeasure obj = new PdxMeasure(row);
				
					Guid pat_pk = getPatientID(obj.Patient_id);
					// Rows whose patient id resolves to Guid.Empty are skipped but still raise the
					// event below.
					if (Guid.Empty != pat_pk)
					{
						//check existence
						bool measureExists = this.existMeasure(pat_pk, obj.Datum);

						//correct patient with measure values
						PatientInfo ptObj = null;
						// A failed patient lookup is rethrown with both the target key and the
						// source patient id in the message.
						try
						{
							ptObj = PatientManager.GetPatientById(pat_pk);
						}
						catch (Exception ex)
						{
							throw new System.Exception("importMeasures(): patientID=" + pat_pk.ToString() + " pdxPatientID=" + obj.Patient_id.ToString(), ex);
						}

						// A stored target of 0 or less is replaced by one computed from this
						// measurement; the target BMI is handled the same way, from height and the
						// target weight.
						double target = ptObj.ZIELGEWICHT;
						if (0 >= target)
							target = getTargetWeight(ptObj.RealAge, obj.Gewicht, obj.Groesse, obj.Rz, obj.Xc, ptObj.GESCHLECHT);

						double targetBmi = ptObj.ZIELBMI;
						if (0 >= targetBmi)
							targetBmi = getTargetBMI(obj.Groesse, target);

						// Runs for every measurement row of a resolved patient, even when the
						// measurement already exists. Groesse is multiplied by 100, so 1.75
						// becomes 175.
						Patient.SavePatient(
							pat_pk, 
							obj.Groesse * 100, 
							targetBmi, 
							target, 
							ptObj.LAST_INV); 

						// measure update/create						
						if (!measureExists)
						{
							// A session number of 0 becomes 1; any other value is kept.
							int sessionNo = (0 == obj.Sitzung_nr ? 1 : obj.Sitzung_nr);
							Measure m = new Measure();
							// Height is scaled by 100 and truncated, so 1.755 gives 175. Xc and Rz
							// are first cast to short, so a value of 70000 would wrap to 4464.
							m.CreateMeasurement(
								pat_pk, 
								obj.Datum, 
								obj.Gewicht, 
								(int)(obj.Groesse * 100),
								(int)(short)obj.Xc, 
								(int)(short)obj.Rz,
								sessionNo);
						}
					}

					if (OnPatientImportedEvent != null)
						OnPatientImportedEvent(new object(), new System.EventArgs());
				}
		}

		/// <summary>
		/// do the import
		/// </summary>
		public override void Execute()
		{
			// Initialize must have succeeded first; otherwise this throws before any import step.
			if(_isInitialized == false)
			{
				throw new Exception("DB-Connection is not initialized!");
			}

			doImport();
		}
		#endregion
		
	}
}
