/*
 * Writes the loaded patients as an address list into an Excel workbook through the ACE OLE DB
 * provider. StartExport opens a connection and creates a sheet table named list with thirteen text
 * columns. It then inserts one row per patient, raising OnPatientExportEvent before each insert.
 * Because the connection string sets HDR=No, the insert addresses columns by the positional names
 * F1 to F13. The CREATE TABLE columns, the INSERT column list, the VALUES placeholders and the
 * parameter array in createPatient must therefore stay in the same order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Linq;

using BelvaLor.Info;
using BelvaLor.Utils;

namespace BelvaLor.Exchange
{
    /// <summary>
    /// Exports a list of patients.
    /// </summary>
    public class ExcelAddressExporter : BaseExporter
    {     
        /// <summary>
        /// Every column is text, so dates are written as already formatted strings.
        /// </summary>
        private static readonly string _createTableCommandText = "CREATE TABLE list ( " +
                                                          "[Anrede] VarChar(255), " +
                                                          "[Name] VarChar(255), " +
                                                          "[Vorname] VarChar(255), " +
                                                          "[Titel] VarChar(255), " +
                                                          "[PLZ] VarChar(255), " +
                                                          "[Ort] VarChar(255), " +
                                                          "[Anschrift] VarChar(255), " +
                                                          "[Telefon] VarChar(255), " +
                                                          "[Fax] VarChar(255), " +
                                                          "[Email] VarChar(255), " +
                                                          "[Land] VarChar(255), " +
                                                          "[Geburtstag] VarChar(255), " +
                                                          "[letzte Messung] VarChar(255));";
                                                                                                                     
        /// <summary>
        /// F1 to F13 map one to one onto the thirteen columns above, in declaration order.
        /// </summary>
        private static readonly string _insertPatientCommandText = "INSERT INTO list ( [F1], [F2], [F3], [F4], [F5], [F6], [F7], [F8], [F9], [F10], [F11], [F12], [F13]) " +
                                                                   "VALUES ( @anrede, @name, @vorname, @titel, @plz, @ort, @anschrift, @telefon, @fax, @email, @land, @birthday, @lastMeasure);";
                
        /// <summary>
        /// {0} receives the workbook path. HDR=No is what makes the F1 to F13 names valid in the
        /// insert.
        /// </summary>
        private const String CONNECTIONSTRING = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0}; Extended Properties=\"Excel 8.0; HDR=No;\"";
        
        private string _connectionString = String.Empty;
        private OleDbConnection _connection;

        public ExcelAddressExporter(String fileName)
        {
            if (null == fileName || 0 == fileName.Length)
            {
                throw new ApplicationException("Filename expexted");
            }
            // Only builds the string; no connection is opened until StartExport.
            this._connectionString = String.Format(CONNECTIONSTRING, fileName);
        }

        /// <summary>
        /// Has the same effect as LoadExportPatients with a collection. A null argument is accepted
        /// here and only rejected later by StartExport.
        /// </summary>
        public void InitExport(PatientsCollection patients)
        {
            this._PatientsToExport = patients;
        }

        #region BaseExporter Member

        public override event EventHandler OnPatientExportEvent;
        public override event EventHandler OnMeasurementExportEvent;
                
        public override void StartExport()
        {
            // A null set is only caught here, when the export begins.
            if (null == this._PatientsToExport)
            {
                throw new ApplicationException("No Patients to export!");
            }

            this._connection = ExcelHelper.GetConnection(_connectionString);

            try
            {
                // Creates the table through its own helper call on the connection string, before
                // any row is inserted.
                this.createTable();
                foreach (PatientInfo p in _PatientsToExport)
                {
                    if (null != OnPatientExportEvent)
                    {
                        // The patient is passed as sender, so handlers can tell which record is
                        // being written. The event fires before the insert, so it is raised even
                        // for a row whose insert then fails.
                        OnPatientExportEvent(p, EventArgs.Empty);
                    }
                    this.createPatient(p);
                }
            }
            finally
            {
                // Closes the connection whether the loop finished or threw; any exception still
                // propagates after this.
                if (ConnectionState.Closed != _connection.State)
                {
                    _connection.Close();
                }
            }
        }

        #endregion        

        private void createTable()
        {
            ExcelHelper.ExecuteNonQuery(_connectionString, CommandType.Text, _createTableCommandText, new OleDbParameter[] { });
        }
        
        /// <summary>
        /// Turns an underscore form such as de_DE into de-DE and returns that culture's name. A
        /// name that no culture matches makes the CultureInfo constructor throw.
        /// </summary>
        protected String getDisplayNameShort(String isoName)
        {
            String displayName = isoName.Replace('_', '-');
            CultureInfo culInfo = new CultureInfo(displayName);
            return culInfo.Name;
        }

        private void createPatient(PatientInfo patientInfo)
        {  
            // Only SexEnum.Male yields Herr; every other value becomes Frau.
            OleDbParameter pSex = new OleDbParameter("@anrede", SexEnum.Male == patientInfo.GESCHLECHT ? "Herr" : "Frau");
            OleDbParameter pName = new OleDbParameter("@name", patientInfo.NAME);
            OleDbParameter pFirstname = new OleDbParameter("@vorname", patientInfo.VORNAME);
            OleDbParameter pTitle = new OleDbParameter("@titel", patientInfo.TITEL);
            OleDbParameter pPostcode = new OleDbParameter("@plz", patientInfo.PLZ);
            OleDbParameter pCity = new OleDbParameter("@ort", patientInfo.ORT);
            OleDbParameter pAddress = new OleDbParameter("@anschrift", patientInfo.ANSCHRIFT);
            OleDbParameter pPhoneNumber = new OleDbParameter("@telefon", patientInfo.TELEFON);
            OleDbParameter pFax = new OleDbParameter("@fax", patientInfo.FAX);
            OleDbParameter pEmail = new OleDbParameter("@email", patientInfo.E_MAIL);
            OleDbParameter pCountry = new OleDbParameter("@land", patientInfo.Country);
            OleDbParameter pBirthday = new OleDbParameter("@birthday", patientInfo.GEB_DATUM.ToShortDateString());
            // Starts as DBNull, so patients without measurements get an empty cell.
            OleDbParameter pLastMeasure = new OleDbParameter("@lastMeasure", DBNull.Value);
            //track the last measurement
            MeasureInfo lastMesure = patientInfo.MeasureList.Cast<MeasureInfo>().OrderBy(m => m.Datum).LastOrDefault();
            // The measurement with the latest Datum wins regardless of list order. For an empty
            // list LastOrDefault returns null and the cell stays empty.
            if (lastMesure != null)
            {
                pLastMeasure.Value = lastMesure.Datum.ToShortDateString();
            }
            
            // The order must follow the VALUES list, because OLE DB binds these parameters by
            // position, not by their names.
            OleDbParameter[] parameters = new OleDbParameter[] { pSex, 
                                                                 pName, 
                                                                 pFirstname,
                                                                 pTitle,
                                                                 pPostcode,
                                                                 pCity,
                                                                 pAddress,
                                                                 pPhoneNumber,
                                                                 pFax,
                                                                 pEmail,
                                                                 pCountry,
                                                                 pBirthday,
                                                                 pLastMeasure };

            int result = 0;
            // Uses the connection opened in StartExport when there is one; otherwise it hands the
            // helper the connection string.
            if (null != _connection)
            {
                result = ExcelHelper.ExecuteNonQuery(_connection, CommandType.Text, _insertPatientCommandText, parameters);
            }
            else
            {
                result = ExcelHelper.ExecuteNonQuery(_connectionString, CommandType.Text, _insertPatientCommandText, parameters);
            }

        }
    }
}
