/*
 * Imports patients and measurements from an OLE DB database file with Pazienti and Esami tables.
 * Execute clears the modification flag, then doImport creates a new category, imports all patients
 * into it, imports all measurements and closes the shared static connection. The order matters,
 * because measurements find their patient through the pairing made while importing patients.
 * Patients already present by name and birth date are reused and only get their import reference
 * updated.
 */
using System;
using System.Data;
using System.Data.OleDb;
using BelvaLor.DataAccess;
using BelvaLor.BusinessLogic;
using BelvaLor.Info;
using BelvaLor.Utils;
using BelvaLor.Core;
using BCL = BelvaLor.BusinessLogic;

namespace BelvaLor.Exchange
{
	public class ToniImporter : Importer
	{
		/// <summary>
		/// {0} takes the database file name and {1} the database password, which the constructor
		/// fills with an empty string.
		/// </summary>
		const string			C_CONNECTIONSTRING = "Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}; " + "Jet OLEDB:Database Password={1};";							
		OleDbHelper				_dbHelper;
		Guid						_parentCategory;
		
		/// <summary>
		/// Sum of the rows in both tables, because each patient row and each measure row raises one
		/// OnPatientImportedEvent.
		/// </summary>
		public override int RecordsToImport
		{
			get
			{
				int count = 0;
				using (OleDbCommand cmd = new OleDbCommand("SELECT count(*) FROM Pazienti"))
				{
					count += getInt(_dbHelper.ExecuteScalar(cmd));
				}
				using (OleDbCommand cmd = new OleDbCommand("SELECT count(*) FROM Esami"))
				{
					count += getInt(_dbHelper.ExecuteScalar(cmd));
				}
				return count;
			}
		}
		
		#region ctor
		public ToniImporter(bool useSun, string filename, string defaultPrintLanguage) : 
			this(useSun, filename, C_CONNECTIONSTRING, defaultPrintLanguage) {}

		public ToniImporter(bool useSun, string filename, string connectionString, string defaultPrintLanguage) :
			base(useSun, defaultPrintLanguage)
		{
			if (filename == null || filename.Length == 0)
				throw new ArgumentException("Filename expected.");
			
			string cs = string.Format(connectionString, filename, "");
			_dbHelper = new OleDbHelper();
			_dbHelper.ConnectionString = cs;
		}
		#endregion

		#region Properties & Events

		public override event EventHandler OnPatientImportedEvent;
		
		public override event EventHandler OnMeasurementImportedEvent;

		#endregion

		#region Implementation

		private void doImport()
		{
			createCategory();
			importPatients();
			importMeasures();
			// Reached only when both imports finish without an exception.
			OleDbStaticHelper.GetInstance().CloseConnection();
		}

		private void createCategory()
		{
			// The name is built from the current date and time, so each run gets its own category
			// under the root.
			string categoryName =  string.Format("Imported_{0}_{1}", DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString()); 
			Guid rootCategory = BCL.Category.RootCategory.Category_PK;
			Guid newCategoryPK = BCL.Category.ImportCategory(categoryName, "", rootCategory, 0);
			_parentCategory = newCategoryPK;
		}

		private void importPatients()
		{
			DataTable dt = getPatients();
			PatientManager pm = new PatientManager();
			foreach(DataRow row in dt.Rows)
			{
				// Cancellation and the demo limit end the whole loop, and the patients before this
				// row stay imported.
				if (_cancelImport)
					return;
					
				if (!canImportNewRecord())
					return;

				TPatient hp = new TPatient(row);
				// A patient with the same surname, first name and birth date is reused rather than
				// duplicated.
				Guid existingPatient = ExistPatient(hp.LastName, hp.FirstName, hp.Birthdate, false);
				if (Guid.Empty == existingPatient)
				{
					PatientInfo pi = new PatientInfo();
					pi.GRUPPE_ID = _parentCategory;
					pi.NAME = hp.LastName;
					pi.VORNAME = hp.FirstName;
					pi.GEB_DATUM = hp.Birthdate;
					pi.IMPORT_REF = hp.PatientID;
					pi.DELETED = 0;

					// Columns with no source value get empty text or zero, and the country gets a
					// fixed dash.
					pi.TITEL = string.Empty;
					pi.ANSCHRIFT = hp.Address;
					pi.Country = "-";					
					pi.PLZ = string.Empty;
					pi.ORT = string.Empty;
					pi.TELEFON = hp.PhoneHome;
					pi.FAX = hp.Fax;
					pi.ANZ_MESSUNG = 0;
					pi.ST_GROESSE = hp.Height;
					pi.AUF_DATUM = DateTime.Now;
					pi.E_MAIL = hp.Email;
					pi.BEMERK = hp.Notice;
					pi.ZIELGEWICHT = 0;
					pi.ManualTargetWeight = 0;
					pi.GESCHLECHT = hp.Sex;
					pi.HERZ_SCH = 0;
					pi.DEFIBRILATOR = 0;
					
					pi.ZIELBMI = 0;
					// LAST_INV starts at DateTime.MinValue; importMeasures later writes the
					// measure date through updatePatient.
					pi.LAST_INV = DateTime.MinValue;
					pi.PRINT_LANG = this.DefaultPrintLanguage;

					existingPatient = pm.Create(pi);
					
					// The new record is also added to the patient cache held by CacheController.
					BCL.Controller.CacheController.Patients.Add(pi);
				}
				else
				{
					Patient.UpdateImportRef(existingPatient, hp.PatientID);
				}

				// Runs for new and existing patients alike, pairing the source PatientID with the
				// local key.
				addPatientImportRef(hp.PatientID, existingPatient);

				if (OnPatientImportedEvent != null)
					OnPatientImportedEvent(new Object(), new EventArgs());
			}
		}

		private DataTable getPatients()
		{
			string query = "SELECT * FROM Pazienti";
			DataTable dt = new DataTable();
			using (OleDbCommand cmd = new OleDbCommand(query))
			{
				dt = _dbHelper.GetData(cmd);
			}
			return dt;
		}

		private void importMeasures()
		{
			DataTable dt = getMeasures();
			foreach (DataRow row in dt.Rows)
			{
				if (_cancelImport)
					return;

				TMeasure hm = new TMeasure(row);
				// The measure's IDPaziente must have been paired in importPatients, since the
				// patient key is looked up by that id.
				Guid patientKey = (Guid)_patientHash[hm.MeasureID];
				// A measure already present at the same date is not created again, but
				// updatePatient still runs for it.
				bool equalLast = existMeasure(patientKey, hm.Date);
				PatientInfo pi = PatientManager.GetPatientById(patientKey);
				// Target weight comes from age, measured weight, height, Rz, Xc and sex; target
				// BMI is then derived from the height and that weight.
				double weight = getTargetWeight(pi.RealAge, hm.Weight, hm.Height, hm.Rz, hm.Xc, pi.GESCHLECHT);
				double targetbmi = getTargetBMI(hm.Height, weight);
				
				updatePatient(patientKey, hm.Height, targetbmi, weight, hm.Date);
				
				if (!equalLast) 
				{
					Measure mm = new Measure();
					// Height is truncated to int, and Xc and Rz to short, so a height of 175.8 is
					// stored as 175.
					mm.CreateMeasurement(patientKey, hm.Date, hm.Weight, (int)hm.Height, (short)hm.Xc, (short)hm.Rz, 1);
				}
				// Measure rows raise the patient event too, matching the count in RecordsToImport.
				if (OnPatientImportedEvent != null)
					OnPatientImportedEvent(new Object(), new EventArgs());
			}
		}

		private DataTable getMeasures()
		{
			string query = "SELECT * FROM Esami";
			DataTable dt = new DataTable();
			using (OleDbCommand cmd = new OleDbCommand(query)) 
			{
				dt = _dbHelper.GetData(cmd);
			}
			return dt;
		}

		private void updatePatient(Guid patientID, double height, double zielbmi, 
			double zielGewicht, DateTime last_inv)
		{
			// TableTypes.Patient is passed to string.Format but the text has no {0}, so the table
			// name stays as written.
			OleDbCommand cmd =new OleDbCommand(string.Format(
				"UPDATE patient SET st_groesse=@height, last_inv=@last_inv, " +
				"zielbmi=@zielbmi, zielgewicht=@zielgewicht, record_status=@record_status " +
				"WHERE patient_pk = @patient_key", TableTypes.Patient.ToString()));
			try
			{
				// OLE DB binds parameters by position, so these Add calls must follow the order in
				// which the names appear in the SQL text.
				cmd.Parameters.Add("@height", height);
				cmd.Parameters.Add("@last_inv", last_inv);
				cmd.Parameters.Add("@zielbmi", zielbmi);
				cmd.Parameters.Add("@zielgewicht", zielGewicht);
				cmd.Parameters.Add("@record_status", RecordStatus.Update);
				cmd.Parameters.Add("@patient_key", patientID);

				// Runs on the static helper's connection, the one doImport closes at the end, not
				// on _dbHelper.
				OleDbStaticHelper.GetInstance().ExecuteNonQuery(cmd);
			}
			finally
			{
				if (cmd != null) cmd.Dispose();
			}
		}
		#endregion

		#region IDBImportCallback Members

		public override void Execute()
		{
			clearModificationFlag();
			doImport();
		}

		#endregion
	}
}
