/*
 * Reads and writes patient rows in an OLE DB database and keeps each patient's measurement list in
 * step through MeasurementDataProvider. Most operations get a connection from the
 * OleDbStaticHelper singleton, open a transaction on it, run one or more commands, and commit. On
 * an exception they log through Logger, usually roll back, and return an empty collection, null,
 * Guid.Empty, 0, false or -1 instead of throwing. Public methods are thin wrappers over private
 * ones, and single-patient reads reuse a transaction-taking overload so the patient row and its
 * measurements come from one transaction. Inserts and updates share one parameter array built by
 * GetParametersByEntity, whose order must follow the column order of both statements. A static
 * flag and a static connection, shared by all instances, let the update paths keep one connection
 * open between calls.
 */
using System;
using System.Data;
using System.Data.OleDb;
using BelvaLor.Core.Logging;
using BelvaLor.Info;

namespace BelvaLor.DataAccess
{
    /// <summary>
    /// Summary description for PatientDataProvider.
    /// </summary>
    public class PatientDataProvider : DataProvider.BaseDataProvider
    {
        #region Private SQL StatementText

        /// <summary>
        /// Loads every row whatever its deleted value, sorted by name and then vorname; used by
        /// listAll.
        /// </summary>
        private static readonly string selectPatientAllCommandText =
            "SELECT * FROM patient ORDER BY name, vorname";

        /// <summary>
        /// Matches rows with deleted 0 or 1 and leaves out rows with 2 or more. There is no ORDER
        /// BY, so the database decides the row order.
        /// </summary>
        private static readonly string selectPatientsVisibleCommandText =
            "SELECT * FROM patient WHERE deleted < 2";

        private static readonly string selectPatientCommandText =
            "SELECT patient.* " +
            "FROM Category INNER JOIN patient ON Category.category_pk = patient.Category_fk " +
            "WHERE   (patient.DELETED=0)   AND (Category.deleted=0)   AND (Category.ParentCategory_fk<>{guid {34C0D984-C85E-4173-89F1-616845865D80}}) " +
            "ORDER BY patient.NAME, patient.VORNAME;";

        /// <summary>
        /// Direct members of one category that are not deleted; the single placeholder is bound
        /// from categoryId.
        /// </summary>
        private static readonly string selectPatientByCategoryCommandText =
            "SELECT *  FROM patient WHERE deleted = 0 AND category_fk = @category_fkey ORDER BY name, vorname";

        private static readonly string selectPatientFromAnalysisGroupByCategoryCommandText =
            "SELECT Patient.* " +
            "FROM Patient INNER JOIN analysis_category2patient ON Patient.PATIENT_pk = analysis_category2patient.patient_fk " +
            "WHERE analysis_category2patient.analysis_category_fk=[@category_fkey] AND Patient.deleted = 0 " +
            "ORDER BY Patient.name, Patient.vorname";

        /// <summary>
        /// Rows that count as new are not deleted and have a positive import_ref and a positive
        /// record_status. ResetAllImportReferences sets both columns to 0 on all rows, which
        /// empties this result.
        /// </summary>
        private static readonly string selectNewPatientsCommandText =
            "SELECT *  FROM patient WHERE deleted = 0 AND import_ref > 0 AND record_status > 0 ORDER BY name, vorname";

        /// <summary>
        /// Same text as selectPatientByCategoryCommandText. getFirstPatientInCategory uses only the
        /// first row, the one that sorts first by name and then vorname.
        /// </summary>
        private static readonly string selectPatientIdsByCategoryCommandText =
            "SELECT *  FROM patient WHERE deleted = 0 AND category_fk = @category_fkey ORDER BY name, vorname";

        /// <summary>
        /// Only rows with deleted exactly 1. Rows with deleted 2 or more appear neither here nor in
        /// ListVisiblePatients, only in ListAll.
        /// </summary>
        private static readonly string selectPatientDeletedCommandText =
            "SELECT *  FROM patient WHERE deleted = 1 ORDER BY name, vorname";

        /// <summary>
        /// Fallback in getFirstPatientInCategory when the category has no direct members. Besides
        /// the patient columns it returns the link table's analysis_category_fk and isdisabled
        /// columns. The bracketed placeholder is filled by position.
        /// </summary>
        private static readonly string selectPatientIdsFromAnalysisGroupByCategoryIdCommandText = @"SELECT Patient.* , analysis_category2patient.analysis_category_fk, analysis_category2patient.isdisabled FROM Patient INNER JOIN analysis_category2patient ON Patient.PATIENT_pk = analysis_category2patient.patient_fk WHERE analysis_category2patient.analysis_category_fk=[@categoryID] AND Patient.deleted = 0 ORDER BY Patient.name, Patient.vorname";

        /// <summary>
        /// Exact match on name, vorname and stored age among non-deleted rows. Several rows can
        /// match, and the caller takes the first in sort order.
        /// </summary>
        private static readonly string
            selectPatientByNameAgeCommandText = "SELECT * FROM patient " +
                                                "WHERE deleted=0 AND name = @name AND vorname = @vorname AND age = @age " +
                                                "ORDER BY name, vorname";

        private static readonly string selectPatientByNameBirthdateCommandText =
            "SELECT * FROM patient " +
            "WHERE  name = @name AND vorname = @vorname " +
            "AND (geb_datum >= @birthDate " +
            " AND geb_datum < @birthDate2) " +
            "ORDER BY name, vorname";

        /// <summary>
        /// Lookup by patient_pk, the same key column the update statement uses in its WHERE clause.
        /// Callers use only the first returned row.
        /// </summary>
        private static readonly string selectPatientById =
            "SELECT * FROM patient " +
            "WHERE  patient_pk = @patient_key " +
            "ORDER BY name, vorname";

        /// <summary>
        /// Matches the gdtimport_ref text with no deleted filter, so a deleted patient can be
        /// returned. If several rows share the reference, the first in name order is used.
        /// </summary>
        private static readonly string selectPatientByGdtId =
            "SELECT * FROM patient " +
            "WHERE  gdtimport_ref = @gdtimport_ref " +
            "ORDER BY name, vorname";

        #endregion

        #region Private CUD SQL StatementText

        /// <summary>
        /// The column list and the VALUES list run in the same order as the array from
        /// GetParametersByEntity, ending with patient_pk. OleDb binds these placeholders by
        /// position, not by name. A new column therefore needs its parameter at the matching index
        /// in that array and in updatePatientByCommandText.
        /// </summary>
        private static readonly string insertPatientCommandText =
            "INSERT INTO patient (" +
            "  deleted, issuer_fkey, category_fk, titel, name, vorname, geb_datum, geschlecht, anschrift, plz, ort, country, " +
            "telefon, fax, e_mail, bemerk, print_lang, auf_datum, last_inv, anz_messung, st_groesse, " +
            " herz_sch, defibrilator, ZIELGEWICHT, ManualTargetWeight, zielbmi, prdpos, bmi, weight, import_ref, record_status, noprogresscontrol, foodtype, " +
            "targetWeightFrom, targetWeightTo, hausarzt, krankenkasse, AttendingDoctor, Hospital, HospitalWard, HospitalRoom, MeasuringPerson, constitution, changed_at, " +
            "versicherungsnr, matchcode, gdtimport_ref, hl7PatientID, hl7VisitNumber, hl7CreatedAt, " +
            "patient_pk " +
            ")" +
            "VALUES(" +
            "  @deleted, @issuer_fkey, @category_fkey, @titel, @name, @vorname, @geb_datum, @geschlecht, @anschrift, @plz, @ort, @country, " +
            "@telefon, @fax, @e_mail, @bemerk, @print_lang, @auf_datum, @last_inv, @anz_messung, @st_groesse, " +
            "@herz_sch, @defibrilator, @ZIELGEWICHT, @ManualTargetWeight, @zielbmi, @prdpos, @bmi, @weight, @import_ref, @record_status, @noprogresscontrol, @foodtype, " +
            "@targetWeightFrom, @targetWeightTo, @hausarzt, @krankenkasse, @AttendingDoctor, @Hospital, @HospitalWard, @HospitalRoom, @MeasuringPerson, @constitution, @changed_at, " +
            "@versicherungsnr, @matchcode, @gdtimport_ref, @hl7PatientID_refParameter, @hl7VisitNumber_refParameter, @hl7CreatedAt_refParameter, " +
            "@patient_key " +
            ")";

        /// <summary>
        /// Uses the same parameter array as the insert. The SET assignments follow its order, and
        /// the key comes last for the WHERE clause, matching the array's final patient_key entry.
        /// Any reordering here must be mirrored in GetParametersByEntity and in the insert.
        /// </summary>
        private static readonly string updatePatientByCommandText =
            "UPDATE patient SET " +
            "deleted = @deleted, issuer_fkey = @issuer_fkey, category_fk=@category_fkey, titel=@titel, name=@name, vorname=@vorname, geb_datum=@geb_datum, geschlecht=@geschlecht, " +
            "anschrift=@anschrift, plz=@plz, ort=@ort, country=@country, " +
            "telefon=@telefon, fax=@fax, e_mail=@e_mail, bemerk=@bemerk, print_lang=@print_lang, auf_datum=@auf_datum, last_inv=@last_inv, " +
            "anz_messung=@anz_messung, st_groesse=@st_groesse, " +
            "herz_sch=@herz_sch, defibrilator=@defibrilator, ZIELGEWICHT=@zielgewicht, ManualTargetWeight=@manualTargetWeight, zielbmi=@zielbmi, prdpos=@prdpos, " +
            "bmi=@bmi, weight=@weight, import_ref=@import_ref, record_status=@record_status, noprogresscontrol=@noprogresscontrol, foodtype=@foodtype, targetWeightFrom = @targetWeightFrom, targetWeightTo = @targetWeightTo, " +
            "hausarzt = @hausarzt, krankenkasse = @krankenkasse, AttendingDoctor = @AttendingDoctor, Hospital = @Hospital, HospitalWard = @HospitalWard, HospitalRoom = @HospitalRoom, MeasuringPerson = @MeasuringPerson, " +
            "constitution = @constitution, changed_at = @changed_at, versicherungsnr = @versicherungsnr, matchcode = @matchcode, gdtimport_ref = @gdtimport_ref, hl7PatientID = @hl7PatientID_refParameter, hl7VisitNumber = @hl7VisitNumber_refParameter, hl7CreatedAt = @hl7CreatedAt_refParameter " +
            "WHERE patient_pk=@patient_key";

        #endregion

        #region local variables
        /// <summary>
        /// Changed only through UseConnectionPool. When true, the update paths leave
        /// sm_pooledConnection open after their transaction instead of closing it.
        /// </summary>
        private static bool _useConnectionPool = false;
        /// <summary>
        /// Static, so one connection is shared by every instance. It is filled lazily by the first
        /// update that runs while pooling is on, and it is cleared only when pooling is switched
        /// off.
        /// </summary>
        private static OleDbConnection sm_pooledConnection = null;
        #endregion

        #region constructors

        /// <summary>
        /// No instance state is set here; all state lives in the static fields above and in the
        /// OleDbStaticHelper singleton.
        /// </summary>
        public PatientDataProvider()
        {
        }
        #endregion

        /// <summary>
        /// Diese Methode ermoeglicht die Verbindungswiederverwendung
        /// </summary>
        public static bool UseConnectionPool
        {
            // Write-only switch. Setting the current value again does nothing. Switching on does
            // not open anything; the next update creates and stores the connection.
            set
            {
                if (value != _useConnectionPool)
                {
                    _useConnectionPool = value;
                    // Switching off tears down the shared connection, so later calls get a fresh
                    // connection per operation. The helper's own connection is closed as well.
                    if (!_useConnectionPool)
                    {
                        if (sm_pooledConnection != null)
                        {
                            // The connection is closed only when it is open, then disposed. The
                            // field is set to null so that switching pooling back on later starts
                            // with a new connection.
                            if (ConnectionState.Open == sm_pooledConnection.State)
                            {
                                sm_pooledConnection.Close();
                            }
                            sm_pooledConnection.Dispose();
                            sm_pooledConnection = null;
                        }
                        OleDbStaticHelper.GetInstance().CloseConnection();
                    }
                }
            }
        }

        #region public methods
        /// <summary>
        /// Anlegen eines neuen Patienten
        /// </summary>
        /// <param name="item">PatientInfo</param>
        /// <returns>Returns the Id of the created patient, Guid.Empty on error</returns>
        public Guid Create(PatientInfo item)
        {
            // Delegates to create. As a side effect, the item's PATIENT_ID is filled in when it is
            // Guid.Empty.
            return create( item);
		}

        /// <summary>
        /// Liste der Patienten, deren Massen in Konflikt stehen.
        /// </summary>
        /// <returns></returns>
        public PatientsCollection ListInvalid()
        {
            // The result can hold the same patient several times, once per measurement with bcm =
            // 0; see listInvalid.
            return listInvalid();
        }

        /// <summary>
        /// Returns all patients from database (Kategorie != tmpCategory)
        /// </summary>
        /// <param name="withMeasures">Messungen initialisieren?</param>
        /// <returns>PatientsCollection</returns>
        public PatientsCollection List(bool withMeasures)
        {
            // With withMeasures false, the measurement query that would run once per returned
            // patient is skipped.
            return list(withMeasures);
        }

        /// <summary>
        /// Alle Patienten (unabhaengig vom LoeschFlag)
        /// </summary>
        /// <returns>PatientsCollection</returns>
        public PatientsCollection ListAll()
        {
            // Measurements are not loaded, and rows with every deleted value are included.
            return listAll();
        }

        /// <summary>
        /// Alle sichtbaren Patienten (also deleted < 2)
        /// </summary>
        /// <returns>PatientsCollection</returns>
        public PatientsCollection ListVisiblePatients()
        {
            // Measurements are not loaded for these patients.
            return listVisiblePatients();
        }

        /// <summary>
        /// Returns all patients from database that are in the given category
        /// </summary>
        /// <param name="categoryId">Id of Category</param>
        /// <returns>PatientsCollection</returns>
        public PatientsCollection List(Guid categoryId)
        {
            // Always loads measurements, and includes analysis-group members as well as direct
            // members.
            return list(categoryId, true);
		}

        /// <summary>
        /// Liste der Patienten mit Messungen aus der Kategorie. (neue Darstellung in der Grafik)
        /// </summary>
        /// <param name="categoryId"></param>
        /// <param name="withMeasures"></param>
        /// <returns></returns>
        public PatientsCollection List(Guid categoryId, bool withMeasures)
        {
            // Same two-query merge as the single-argument overload, with measurement loading made
            // optional.
            return list(categoryId, withMeasures);
        }

        /// <summary>
        /// Liefert den ersten vorhandenen Patienten in der angegebenen Kategorie.
        /// </summary>
        /// <param name="categoryId"></param>
        /// <returns></returns>
        public PatientInfo GetFirstPatientInCategory(Guid categoryId)
        {
            // Falls back to the analysis-group link table when the category has no direct member.
            return getFirstPatientInCategory(categoryId);
        }


        /// <summary>
        /// Alle Patienten, welche als geloescht, gekenzeichnet sind
        /// </summary>
        /// <returns>PatientsCollection</returns>
        public PatientsCollection ListDeleted()
        {
            // Measurements are loaded for each deleted patient.
            return listDeleted();
        }

        /// <summary>
        /// Returns all patients from database that are marked as NEW
        /// </summary>
        /// <returns>PatientsCollection</returns>
        public PatientsCollection ListNew()
        {
            // Measurements are not loaded for these patients.
            return listNew();
        }

        /// <summary>
        /// Sucht Patient anhand Alter und Namen
        /// </summary>
        /// <param name="name"></param>
        /// <param name="firstName"></param>
        /// <param name="age"></param>
        /// <returns></returns>
        public PatientInfo GetPatientByNameFirstAge(string name, string firstName, int age)
        {
            // Returns null when no row matches or on error; measurements are loaded for the
            // patient found.
            return getPatientByNameFirstAge( name,  firstName,  age);
        }

        /// <summary>
        /// Sucht Patient anhand Geb.Datum und Namen
        /// </summary>
        /// <param name="name"></param>
        /// <param name="firstname"></param>
        /// <param name="birthDate"></param>
        /// <param name="doListDeletedPatients"></param>
        /// <returns></returns>
        public PatientInfo GetPatientByNameBirthdate(string name, string firstname, System.DateTime birthDate, bool doListDeletedPatients)
        {
            // With doListDeletedPatients false, a first hit is dropped only when its DELETED value
            // is exactly 1.
            return getPatientByNameBirthdate( name,  firstname,  birthDate,  doListDeletedPatients);
        }

        /// <summary>
        /// Liefert den Patienten, falls gefunden.
        /// </summary>
        /// <param name="patientId"></param>
        /// <returns></returns>
        public PatientInfo GetPatientById(Guid patientId)
        {
            // Opens its own connection and transaction through getPatientByFunc.
            return getPatientById(patientId);
        }

        /// <summary>
        /// Liefert den Patienten, falls gefunden.
        /// </summary>
        /// <param name="import_ref"></param>
        /// <returns></returns>
        public PatientInfo GetPatientByImportRef(int import_ref)
        {
            // The import_ref match ignores the deleted flag.
            return getPatientByImportRef(import_ref);
        }

        /// <summary>
        /// Liefert den Patienten, falls gefunden.
        /// </summary>
        /// <param name="patientId"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public PatientInfo GetPatientById(OleDbTransaction transaction, Guid patientId)
        {
            // Runs inside the caller's transaction. Nothing is committed, rolled back or closed
            // here, and exceptions reach the caller.
            return getPatientById(transaction, patientId);
        }

        /// <summary>
        /// Liefert den Patienten, falls gefunden.
        /// </summary>
        /// <param name="gdtId"></param>
        /// <returns></returns>
        public PatientInfo GetPatientByGdtId(string gdtId)
        {
            // Measurements are loaded in the same transaction as the patient row.
            return getPatientByGdtId(gdtId);
        }

        /// <summary>
        /// Update specific record in the database
        /// </summary>
        /// <param name="item">PatientInfo</param>
        /// <returns>int; something >0 OK</returns>
        public int Update(PatientInfo item)
        {
            // Besides the patient row, this saves the whole MeasureList and then rewrites
            // ANZ_MESSUNG from a reload; see update(PatientInfo).
            return update( item);
        }

        /// <summary>
        /// Update patient-list in the database
        /// </summary>
        /// <param name="list">PatientsCollection</param>
        /// <returns>int; something > 0 OK</returns>
        public int Update(PatientsCollection list)
        {
            // All patients and their measurements go through one transaction, so one failure
            // undoes the whole list and returns -1.
            return update( list);
        }

        /// <summary>
        /// Update specific record in the database
        /// </summary>
        /// <param name="transaction">OleDbTransaction</param>
        /// <param name="item">PatientInfo</param>
        /// <returns>int; something > 0 OK</returns>
        public int Update(System.Data.OleDb.OleDbTransaction transaction, PatientInfo item)
        {
            // Writes only the patient row inside the caller's transaction; measurements are not
            // touched.
            return update(transaction, item);
        }

        /// <summary>
        /// Used to Update the Category of the Record
        /// </summary>
        /// <param name="list">List of Patient Id's</param>
        /// <param name="categoryId">Category Id</param>
        /// <returns>Returns number of affected rows, -1 on error</returns>
        public int UpdateCategory(System.Guid[] list, System.Guid categoryId)
        {
            // Also clears the deleted flag of every listed patient.
            return updateCategory( list,  categoryId);
        }

        /// <summary>
        /// Delete specific record in the database
        /// </summary>
        /// <param name="patientInfo">PatientInfo</param>
        /// <returns>Boolean; true=OK, faulse=Error</returns>
        public bool Delete(PatientInfo patientInfo)
        {
            // Hard delete: the row is removed, not flagged. Anz stays 0 when the command throws,
            // so the method then returns false.
            int Anz = 0;
            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    using (OleDbCommand command = new OleDbCommand("DELETE FROM patient WHERE patient_pk = @patientPk"))
                    {
                        command.Parameters.AddWithValue("@patientPk", patientInfo.PATIENT_ID);
                        Anz = OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command);
                    }

                    transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.Write("Error on delete patient.", ex);
                    // The rollback goes through the helper, not through transaction.Rollback.
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    conn.Close();
                }
            }
            // true only when exactly one row was removed. An unknown id (0 rows) and an error both
            // give false.
            return 1==Anz;
        }

        /// <summary>
        /// Delete specific record in the database
        /// </summary>
        /// <param name="patientInfo">PatientInfo</param>
        /// <param name="measureInfo"></param>
        public void DeleteMeasure(PatientInfo patientInfo, MeasureInfo measureInfo)
        {
            deleteMeasure(patientInfo, measureInfo);
        }

        /// <summary>
        /// Setzt import_ref und record_status bei allen Records
        /// </summary>
        public void ResetAllImportReferences()
        {
            // Updates every row unconditionally, which takes every patient out of ListNew. The
            // affected-row count that ExecuteCommandFunc returns is discarded.
            string sql = "UPDATE patient SET import_ref=0, record_status=0";
            // ExecuteCommandFunc from the base class passes the lambda a transaction t; connection
            // and commit handling happen there.
            ExecuteCommandFunc(t =>
            {
                using (OleDbCommand command = new OleDbCommand(sql))
                {
                    return OleDbStaticHelper.GetInstance().ExecuteNonQuery(t, command);
                }
            });
        }

        /// <summary>
        /// Setzt ManualTargetWeight für alle Patienten zurück.
        /// </summary>
        public int ResetAllManualWeightLimits()
        {
            // Only rows currently at 1 are touched. The returned count is therefore the number of
            // patients whose ManualTargetWeight flag was set.
            string sql = "UPDATE patient SET ManualTargetWeight=0 WHERE ManualTargetWeight=1";
            return ExecuteCommandFunc(t =>
            {
                using (OleDbCommand command = new OleDbCommand(sql))
                {
                    return OleDbStaticHelper.GetInstance().ExecuteNonQuery(t, command);
                }
            });
        }

        /// <summary>
        /// Zaehlt die vorhandenen Patienteneintraege
        /// </summary>
        /// <param name="inclusiveDeleted">false wenn nur der nicht geloeschten gezaehlt werden soll</param>
        /// <returns></returns>
        public int CountPatients(bool inclusiveDeleted)
        {
            // Stays 0 both on error and for an empty table, so callers cannot tell the two apart.
            int anz = 0;
            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    string command;
                    // The table name comes from the string form of TableTypes.Patient. With
                    // inclusiveDeleted true the statement counts all rows; with false, " WHERE
                    // deleted=0" is appended and only non-deleted rows are counted.
                    command = string.Format("SELECT count(patient_pk) FROM {0} ", TableTypes.Patient);
                    if (!inclusiveDeleted)
                    {
                        command += " WHERE deleted=0";
                    }

                    using (OleDbCommand comm = new OleDbCommand(command))
                    {
                        // The scalar is parsed from its string form. A non-null result that is not
                        // an integer throws, the exception is logged, and anz stays 0.
                        object o = OleDbStaticHelper.GetInstance().ExecuteScalar(transaction, comm);
                        if (null != o)
                        {
                            anz = int.Parse(o.ToString());
                        }
                    }
                    transaction.Commit();
                }
                catch (Exception e)
                {
                    Logger.Instance.Write("Error on transaction PatientDataProvider.CountPatients().", e);
                }
                finally
                {
                    conn.Close();
                }
            }
            return anz;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Sucht Patient anhand Alter und Namen
        /// </summary>
        /// <param name="name"></param>
        /// <param name="firstName"></param>
        /// <param name="age"></param>
        /// <returns></returns>
        private PatientInfo getPatientByNameFirstAge(string name, string firstName, int age)
        {
            // null is returned when no row matches or when any step throws before the lookup
            // completes.
            PatientInfo pat = null;

            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectPatientByNameAgeCommandText))
                    {
                        command.Parameters.AddWithValue("@name", name);
                        command.Parameters.AddWithValue("@vorname", firstName);
                        // Placeholders are bound by position, so these three Add calls must stay
                        // in the name, vorname, age order of the WHERE clause.
                        command.Parameters.AddWithValue("@age", age);

                        DataTable datatable = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                        if (null != datatable && 0 < datatable.Rows.Count)
                        {
                            // When several patients share name, first name and age, only the first
                            // row is used.
                            pat = new PatientInfo(datatable.Rows[0]);
                        }
                    }
                    // Measurements are read with the same transaction as the patient row.
                    if (null != pat)
                    {
                        MeasurementDataProvider measurementDataProvider = new MeasurementDataProvider();
                        pat.MeasureList = measurementDataProvider.List(transaction, pat);
                    }

                    transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.Write("Error on transaction.", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    conn.Close();
                }
            }
            // pat is assigned before the measurement load. If that load or the commit fails, the
            // patient is still returned, carrying whatever MeasureList PatientInfo's constructor
            // gave it.
            return pat;
        }

        /// <summary>
        /// Sucht Patient anhand Geb.Datum und Namen
        /// </summary>
        /// <param name="name"></param>
        /// <param name="firstname"></param>
        /// <param name="birthDate"></param>
        /// <param name="doListDeletedPatients"></param>
        /// <returns></returns>
        private PatientInfo getPatientByNameBirthdate(string name, string firstname, System.DateTime birthDate, bool doListDeletedPatients)
        {
            PatientInfo pat = null;

            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectPatientByNameBirthdateCommandText))
                    {
                        command.Parameters.AddWithValue("@name", name);
                        command.Parameters.AddWithValue("@vorname", firstname);
                        // Dates get explicit OleDbType.Date parameters, so the provider does not
                        // infer their type from the DateTime value.
                        OleDbParameter param_Birthdate = new OleDbParameter("@birthDate", OleDbType.Date);
                        param_Birthdate.Value = birthDate;
                        command.Parameters.Add(param_Birthdate);
                        // Example: a birthDate of 1970-05-12 00:00 gives the range 1970-05-12
                        // 00:00 up to, but not including, 1970-05-13 00:00. If birthDate carried a
                        // time of 08:00, the window would run from 08:00 to 08:00 on the next day
                        // instead.
                        System.DateTime birthDate2 = birthDate.AddDays(1D);
                        OleDbParameter param_Birthdate2 = new OleDbParameter("@birthDate2", OleDbType.Date);
                        param_Birthdate2.Value = birthDate2;
                        command.Parameters.Add(param_Birthdate2);

                        DataTable datatable = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                        if (null != datatable && 0 < datatable.Rows.Count)
                        {
                            pat = new PatientInfo(datatable.Rows[0]);
                            // Only DELETED == 1 is filtered, and only on the first row. If that
                            // row is dropped, the method returns null even when a later row in the
                            // result is not deleted. Other nonzero DELETED values pass.
                            if (false == doListDeletedPatients && 1 == pat.DELETED)
                            {
                                pat = null;
                            }
                        }
                    }
                    if (null != pat)
                    {
                        MeasurementDataProvider measurementDataProvider = new MeasurementDataProvider();
                        pat.MeasureList = measurementDataProvider.List(transaction, pat);
                    }

                    transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.Write("Error on transaction getPatientByNameBirthdate()", ex);
                }
                finally
                {
                    conn.Close();
                }
            }
            return pat;
        }

        /// <summary>
        /// The method group resolves to the (OleDbTransaction, Guid) overload because of the Func
        /// type that getPatientByFunc expects.
        /// </summary>
        private static PatientInfo getPatientById(Guid patientId)
        {
            return getPatientByFunc(getPatientById, patientId);
        }

        /// <summary>
        /// Same pattern as the id lookup, for the integer import reference.
        /// </summary>
        private static PatientInfo getPatientByImportRef(int import_ref)
        {
            return getPatientByFunc(getPatientByImportRef, import_ref);
        }

        /// <summary>
        /// Shared wrapper: opens a connection and transaction, runs the transaction-taking lookup,
        /// commits and closes. Any exception is logged together with the id and yields null. T only
        /// carries the key type through to func.
        /// </summary>
        private static PatientInfo getPatientByFunc<T>(Func<OleDbTransaction, T, PatientInfo> func, T id)
        {
            PatientInfo pat = null;

            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    // func receives this transaction, so the patient and its measurements are read
                    // in one transaction.
                    pat = func(transaction, id);

                    transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    // id is added to the log message through its string form.
                    Logger.Instance.Write("Error on transaction GetPatientByFunc(" + id + ").", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    conn.Close();
                }
            }

            return pat;

        }

        /// <summary>
        /// Runs entirely in the caller's transaction and neither commits, rolls back nor catches.
        /// An exception from GetData or from the measurement load reaches the caller.
        /// </summary>
        private static PatientInfo getPatientById(OleDbTransaction transaction, Guid patientId)
        {
            PatientInfo pat = null;

            using (OleDbCommand command = new OleDbCommand(selectPatientById))
            {
                command.Parameters.AddWithValue("@patient_key", patientId);

                DataTable datatable = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                // A null table and an empty table both leave pat null.
                if (null != datatable && 0 < datatable.Rows.Count)
                {
                    pat = new PatientInfo(datatable.Rows[0]);
                }
            }


            if (null != pat)
            {
                MeasurementDataProvider measurementDataProvider = new MeasurementDataProvider();

                // A measurement query runs only for a found patient, so a miss costs just one
                // query.
                pat.MeasureList = measurementDataProvider.List(transaction, pat);
            }

            return pat;

        }

        /// <summary>
        /// Follows the same connection, transaction, commit and rollback sequence as
        /// getPatientByFunc, written out inline. Returns null when nothing matches or on error.
        /// </summary>
        private PatientInfo getPatientByGdtId(string gdtId)
        {
            PatientInfo pat = null;

            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectPatientByGdtId))
                    {
                        // gdtId is bound exactly as passed.
                        command.Parameters.AddWithValue("@gdtimport_ref", gdtId);

                        DataTable datatable = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                        if (null != datatable && 0 < datatable.Rows.Count)
                        {
                            pat = new PatientInfo(datatable.Rows[0]);
                        }
                    }

                    if (null != pat)
                    {
                        MeasurementDataProvider measurementDataProvider = new MeasurementDataProvider();

                        pat.MeasureList = measurementDataProvider.List(transaction, pat);
                    }

                    transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.Write("Error on transaction GetPatientByGdtId.", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    conn.Close();
                }
            }

            return pat;
        }

        /// <summary>
        /// The lookup ignores the deleted flag and does not sort. When several rows share the
        /// import_ref, the database decides which comes first.
        /// </summary>
        private static PatientInfo getPatientByImportRef(OleDbTransaction transaction, int import_ref)
        {
            PatientInfo pat = null;

            // The statement never varies, so it is a const; its one placeholder is filled from
            // import_ref.
            const string sql = "SELECT * FROM patient WHERE import_ref=@import_ref";

            using (OleDbCommand command = new OleDbCommand(sql))
            {
                command.Parameters.AddWithValue("@import_ref", import_ref);

                DataTable datatable = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                if (null != datatable && 0 < datatable.Rows.Count)
                {
                    pat = new PatientInfo(datatable.Rows[0]);
                }
            }

            if (null != pat)
            {
                MeasurementDataProvider measurementDataProvider = new MeasurementDataProvider();

                pat.MeasureList = measurementDataProvider.List(transaction, pat);
            }

            return pat;

        }

        /// <summary>
        /// Alle Patienten
        /// </summary>
        /// <returns>PatientsCollection</returns>
        private PatientsCollection listAll()
        {
            // No measurements are loaded, and rows with every deleted value are returned.
            return listPatients(selectPatientAllCommandText);
        }

        /// <summary>
        /// Alle sichtbaren Patienten (also deleted < 2)
        /// </summary>
        /// <returns>PatientsCollection</returns>
        private PatientsCollection listVisiblePatients()
        {
            return listPatients(selectPatientsVisibleCommandText);
        }

        /// <summary>
        /// Shared runner for parameterless patient queries: each row becomes a PatientInfo without
        /// measurements. The result is never null. After an error it holds the rows added before
        /// the failure.
        /// </summary>
        private PatientsCollection listPatients(string sql)
        {
            PatientsCollection patients = new PatientsCollection();

            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    using (OleDbCommand command = new OleDbCommand(sql))
                    {
                        DataTable datatable = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                        if (null != datatable && 0 < datatable.Rows.Count)
                        {
                            foreach (DataRow dr in datatable.Rows)
                            {
                                PatientInfo pat = new PatientInfo(dr);
                                patients.Add(pat);
                            }
                        }
                    }

                    transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    // This log message names ListAll even when the call came from
                    // listVisiblePatients.
                    Logger.Instance.Write("Error on transaction Patient.ListAll().", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    conn.Close();
                }
            }
            return patients;
        }

        /// <summary>
        /// Returns patients that have at least one messung row with bcm equal to 0, each with its
        /// full measurement list.
        /// </summary>
        private PatientsCollection listInvalid()
        {
            PatientsCollection patients = new PatientsCollection();

            // The inner join gives one row per matching measurement, and there is no DISTINCT. A
            // patient with three bcm = 0 measurements therefore appears three times. Neither table
            // is filtered on deleted.
            string sql = "SELECT patient.* " +
                         "FROM (patient INNER JOIN messung ON patient.PATIENT_pk = messung.patient_fk) " +
                         "WHERE patient.patient_pk = messung.patient_fk AND messung.bcm = 0 " +
                         "ORDER BY patient.name, patient.vorname";

            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    using (OleDbCommand command = new OleDbCommand(sql))
                    {
                        DataTable datatable = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                        if (null != datatable && 0 < datatable.Rows.Count)
                        {
                            // One MeasurementDataProvider is created per call and reused for all
                            // rows.
                            MeasurementDataProvider measurementDataProvider = new MeasurementDataProvider();
                            foreach (DataRow dr in datatable.Rows)
                            {
                                PatientInfo pat = new PatientInfo(dr);
                                // Each patient's full measurement list is loaded, not only the
                                // measurements with bcm = 0.
                                pat.MeasureList = measurementDataProvider.List(transaction, pat);

                                patients.Add(pat);
                            }
                        }
                    }

                    transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.Write("Error on transaction Patient.ListInvalid().", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    conn.Close();
                }
            }
            return patients;
        }

        /// <summary>
        /// Backs List(bool): non-deleted patients in live categories, selected by
        /// selectPatientCommandText.
        /// </summary>
        private PatientsCollection list(bool withMeasures)
        {
            PatientsCollection patients = new PatientsCollection();

            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectPatientCommandText))
                    {
                        DataTable datatable = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                        if (null != datatable && 0 < datatable.Rows.Count)
                        {
                            MeasurementDataProvider measurementDataProvider = new MeasurementDataProvider();
                            foreach (DataRow dr in datatable.Rows)
                            {
                                PatientInfo pat = new PatientInfo(dr);
                                // Without measurements a patient costs no extra query. With them,
                                // one measurement query per row runs inside the same transaction.
                                if (withMeasures == true)
                                {
                                    pat.MeasureList = measurementDataProvider.List(transaction, pat);
                                }

                                patients.Add(pat);
                            }
                        }
                    }

                    transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.Write("Error on transaction Patient.List(withMeasures).", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    conn.Close();
                }
            }
            return patients;
        }

        /// <summary>
        /// Alle Patienten, welche als geloescht gekenzeichnet sind
        /// </summary>
        /// <returns>PatientsCollection</returns>
        private PatientsCollection listDeleted()
        {
            PatientsCollection patients = new PatientsCollection();

            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectPatientDeletedCommandText))
                    {
                        DataTable datatable = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                        if (null != datatable && 0 < datatable.Rows.Count)
                        {
                            MeasurementDataProvider measurementDataProvider = new MeasurementDataProvider();
                            foreach (DataRow dr in datatable.Rows)
                            {
                                PatientInfo pat = new PatientInfo(dr);
                                // Each deleted patient's measurements are loaded in the same
                                // transaction.
                                pat.MeasureList = measurementDataProvider.List(transaction, pat);

                                patients.Add(pat);
                            }
                        }
                    }

                    transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.Write("Error on transaction Patient.ListDeleted().", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    conn.Close();
                }
            }
            return patients;
        }

        /// <summary>
        /// Returns the first non-deleted patient of the category in name order, trying direct
        /// membership before the analysis-group link table. Returns null when neither query yields
        /// a row, or on error.
        /// </summary>
        private PatientInfo getFirstPatientInCategory(Guid categoryId)
        {
            PatientInfo pat = null;

            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectPatientIdsByCategoryCommandText))
                    {
                        command.Parameters.AddWithValue("@category_fkey", categoryId);

                        DataTable datatable = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                        if (null != datatable && 0 < datatable.Rows.Count)
                        {
                            pat = new PatientInfo(datatable.Rows[0]);
                        }
                    }
                    // The second query runs only when the first found nothing.
                    if (null == pat)
                    {
                        using (
                            OleDbCommand commandXX = new OleDbCommand(selectPatientIdsFromAnalysisGroupByCategoryIdCommandText))
                        {
                            // The SQL names this placeholder [@categoryID]. Binding is by
                            // position, so the name given here does not have to match.
                            commandXX.Parameters.AddWithValue("@category_fkey", categoryId);

                            DataTable datatableXX = OleDbStaticHelper.GetInstance().GetData(transaction, commandXX);
                            if (null != datatableXX && 0 < datatableXX.Rows.Count)
                            {
                                pat = new PatientInfo(datatableXX.Rows[0]);
                            }
                        }
                    }

                    if (null != pat)
                    {
                        MeasurementDataProvider measurementDataProvider = new MeasurementDataProvider();

                        pat.MeasureList = measurementDataProvider.List(transaction, pat);
                    }
                    transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.Write("Error on transaction Patient.getFirstPatientInCategory(id).", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    conn.Close();
                }
            }
            return pat;
        }

        /// <summary>
        /// The result lists direct members first, then analysis-group members, each block sorted by
        /// name and then vorname. No duplicate check is made, so a patient found by both queries
        /// appears twice. Both queries share one transaction; if the second fails, rows already
        /// added stay in the returned collection.
        /// </summary>
        private PatientsCollection list(Guid categoryId, bool withMeasures)
        {
            PatientsCollection patients = new PatientsCollection();

            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectPatientByCategoryCommandText))
                    {
                        command.Parameters.AddWithValue("@category_fkey", categoryId);

                        DataTable datatable = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                        if (null != datatable && 0 < datatable.Rows.Count)
                        {
                            MeasurementDataProvider measurementDataProvider = new MeasurementDataProvider();
                            foreach (DataRow dr in datatable.Rows)
                            {
                                PatientInfo pat = new PatientInfo(dr);
                                if (true == withMeasures)
                                {
                                    pat.MeasureList = measurementDataProvider.List(transaction, pat);
                                }

                                patients.Add(pat);
                            }
                        }
                    }

                    // Runs however many direct members were found, including none.
                    using (OleDbCommand commandXX = new OleDbCommand(selectPatientFromAnalysisGroupByCategoryCommandText))
                    {
                        commandXX.Parameters.AddWithValue("@category_fkey", categoryId);

                        DataTable datatableXX = OleDbStaticHelper.GetInstance().GetData(transaction, commandXX);
                        if (null != datatableXX && 0 < datatableXX.Rows.Count)
                        {
                            // A second provider instance, because the first one exists only inside
                            // the block above.
                            MeasurementDataProvider measurementDataProvider = new MeasurementDataProvider();
                            foreach (DataRow dr in datatableXX.Rows)
                            {
                                PatientInfo pat = new PatientInfo(dr);
                                if (true == withMeasures)
                                {
                                    pat.MeasureList = measurementDataProvider.List(transaction, pat);
                                }

                                patients.Add(pat);
                            }
                        }
                    }

                    transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.Write("Error on transaction Patient.List(categoryId, withMeasures).", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    conn.Close();
                }
            }
            return patients;
        }

        /// <summary>
        /// Measurements are not loaded. The collection is empty when nothing matches or on error.
        /// </summary>
        private PatientsCollection listNew()
        {
            PatientsCollection patients = new PatientsCollection();

            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectNewPatientsCommandText))
                    {
                        DataTable datatable = OleDbStaticHelper.GetInstance().GetData(transaction, command);
                        if (null != datatable && 0 < datatable.Rows.Count)
                        {
                            foreach (DataRow dr in datatable.Rows)
                            {
                                PatientInfo pat = new PatientInfo(dr);
                                patients.Add(pat);
                            }
                        }
                    }
                    transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.Write("Error on transaction Patient.ListNew().", ex);
                }
                finally
                {
                    conn.Close();
                }
            }
            return patients;
        }

        /// <summary>
        /// Inserts the patient row and its measurements in one transaction. Returns the patient's
        /// id, or Guid.Empty on error.
        /// </summary>
        private Guid create(PatientInfo item)
        {
            // The id is taken first, so an existing non-empty PATIENT_ID is kept as the key.
            Guid result = item.PATIENT_ID;
            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    int anz = 0;
                    // An empty id gets a new GUID, which is written back to item, so the caller's
                    // object carries the key afterwards. After a rollback the item still holds
                    // this GUID even though Guid.Empty is returned.
                    if (Guid.Empty == item.PATIENT_ID)
                    {
                        result = System.Guid.NewGuid();
                        item.PATIENT_ID = result;
                    }

                    using (OleDbCommand command = new OleDbCommand(insertPatientCommandText))
                    {
                        // The parameter array lines up with insertPatientCommandText by position.
                        anz = OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command,
                                                                              GetParametersByEntity(item));
                    }

                    // Measurements are inserted only when the patient insert reported affected
                    // rows. Each one first gets the patient's key, so its foreign key points at
                    // the new row.
                    if (0 < anz)
                    {
                        foreach (MeasureInfo measure in item.MeasureList)
                        {
                            measure.Patient_FK = result;
                        }

                        MeasurementDataProvider dataProviderMeasurement = new MeasurementDataProvider();
                        // Uses the same transaction, so a failing measurement insert also undoes
                        // the patient row.
                        dataProviderMeasurement.Create(transaction, item.MeasureList);
                    }
                    // The commit covers the patient row and all measurement inserts together.
                    transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.Write(
                        string.Format("Error on creating patient '{0}, {1}' (*{2})", item.NAME, item.VORNAME,
                                      item.GEB_DATUM.ToShortDateString()), ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                    // The rollback has already undone the insert, and Guid.Empty tells the caller
                    // the create failed.
                    result = Guid.Empty;
                }
                finally
                {
                    conn.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Runs the update statement in the caller's transaction and returns the affected-row
        /// count, which is 0 when no row has the key. Exceptions reach the caller.
        /// </summary>
        private int update(OleDbTransaction transaction, PatientInfo item)
        {
            int result = 0;
            using (OleDbCommand command = new OleDbCommand(updatePatientByCommandText))
            {
                result = OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command, GetParametersByEntity(item));
            }
            return result;
        }

        /// <summary>
        /// Saves a patient, reconciles its MeasureList, then rewrites ANZ_MESSUNG from a fresh read
        /// in a second transaction. result sums affected rows across both phases, or is -1 if the
        /// first phase failed. Example: patient row 1, one new measurement created 1, one existing
        /// measurement updated 1 gives 3; the second phase adds 1, so 4 is returned.
        /// </summary>
        private int update(PatientInfo item)
        {
            int result = 0;
            OleDbConnection conn = null;
            // With pooling on, the shared connection is reused. Otherwise, or on first use, a new
            // connection comes from the helper and is stored when pooling is on.
            if (_useConnectionPool)
            {
                conn = sm_pooledConnection;
            }
            if (null == conn)
            {
                conn = OleDbStaticHelper.GetInstance().GetConnection();
                if (_useConnectionPool)
                {
                    sm_pooledConnection = conn;
                }
            }

            using (OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn))
            {
                MeasurementDataProvider measurementDataProvider = new MeasurementDataProvider();
                AnalysisGroupDataProvider analysisGroupDataProvider = new AnalysisGroupDataProvider();
                try
                {
                    // The patient row is written first, and its affected-row count starts result.
                    result += update(transaction, item);

                    // Patient_FK is overwritten with this patient's id before the lookups, so the
                    // measurement is stored under this patient.
                    foreach (MeasureInfo measure in item.MeasureList)
                    {
                        measure.Patient_FK = item.PATIENT_ID;
                        // The stored measurement id is tried first.
                        MeasureInfo measureById = measurementDataProvider.GetMeasureById(transaction, measure.Messung_ID);
                        // When nothing is stored under the id, MeasurementDataProvider.Delete is
                        // called with that id, and the measurement is then matched by patient and
                        // date instead.
                        if (null == measureById)
                        {
                            MeasurementDataProvider.Delete(transaction, measure.Messung_ID);
                            measureById = measurementDataProvider.GetMeasureByPatientIdAndDate(transaction, measure);
                        }
                        // A match found either way copies the database's Messung_ID and
                        // Measure_Guid into the in-memory measure, so the following update targets
                        // the existing row.
                        if (null != measureById)
                        {
                            measure.Messung_ID = measureById.Messung_ID;
                            measure.Measure_Guid = measureById.Measure_Guid;
                        }

                        // A row is created when the id is empty or no existing row was found by id
                        // or by patient and date. New rows get fresh Created_at and Changed_at
                        // stamps, and only a non-empty returned GUID counts toward result.
                        if (Guid.Empty == measure.Messung_ID || measureById == null)
                        {
                            measure.Created_at = DateTime.Now;
                            measure.Changed_at = DateTime.Now;
                            if (Guid.Empty != measurementDataProvider.Create(transaction, measure))
                            {
                                result++;
                            }
                        }
                        else
                        {
                            // Existing rows get a new Changed_at, and the affected-row count of
                            // their update adds to result.
                            measure.Changed_at = DateTime.Now;
                            result += measurementDataProvider.Update(transaction, measure);

                            // Measurements with Deleted == 1 are also removed from analysis
                            // groups. That call takes no transaction argument, and any exception
                            // it throws is swallowed, so it cannot roll back the patient save.
                            if (1 == measure.Deleted)
                            {
                                try
                                {
                                    analysisGroupDataProvider.RemoveMeasureFromAnalysisGroup(measure.Messung_ID);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }

                    // The commit happens only after all measurements are processed. Any earlier
                    // exception rolls back the patient row and every measurement change together
                    // and sets result to -1.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    Logger.Instance.Write(
                        string.Format("Error on creating patient '{0}, {1}' ", item.NAME, item.VORNAME), ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                    // -1 also stops the second phase below from running.
                    result = -1;
                }
                finally
                {
                    // With pooling on, the connection stays open for reuse.
                    if (false == _useConnectionPool)
                    {
                        conn.Close();
                    }
                }
            }
            // The second phase runs only after a successful first phase. It uses conn again, which
            // the finally block above closes when pooling is off.
            if (0 <= result)
            {
                using (OleDbTransaction transaction1 = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn))
                {
                    try
                    {
                        // getPatientById opens its own connection and transaction, so this count
                        // reflects what the first phase committed. Example: three stored
                        // measurements make ANZ_MESSUNG 3, and the row is then written again.
                        PatientInfo patreload = getPatientById(item.PATIENT_ID);

                        // Count is cast to short. In an unchecked context, a count above 32767
                        // wraps.
                        item.ANZ_MESSUNG = (short) patreload.MeasureList.Count;

                        result += update(transaction1, item);
                        transaction1.Commit();
                    }
                    catch (Exception)
                    {
                        // A failure here, including a null reload, is not logged. The rollback
                        // undoes only the count rewrite, and result keeps its first-phase value.
                        OleDbStaticHelper.GetInstance().RollbackTransaction(transaction1);
                    }
                    finally
                    {
                        // The connection is closed here whether pooling is on or off.
                        conn.Close();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Saves every patient in the list and their measurements in one transaction, on the pooled
        /// connection or a fresh one. Returns the summed affected-row and creation count, or -1
        /// with all changes rolled back when anything throws. ANZ_MESSUNG is not recomputed on this
        /// path.
        /// </summary>
        private int update(PatientsCollection list)
        {
            int Anz = 0;
            // Holds the patient being processed, so the error log can name it.
            PatientInfo patient = null;
            OleDbConnection conn = null;
            
            if (_useConnectionPool)
            {
                conn = sm_pooledConnection;
            }
            
            if (null == conn)
            {
                conn = OleDbStaticHelper.GetInstance().GetConnection();
                if (_useConnectionPool)
                {
                    sm_pooledConnection = conn;
                }
            }

            OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
            try
            {
                foreach (PatientInfo pat in list)
                {
                    patient = pat;
                    // The patient row is written first, then its measurements, all in the shared
                    // transaction.
                    Anz += update(transaction, patient);

                    // A new MeasurementDataProvider is created for each patient.
                    MeasurementDataProvider measurementDataProvider = new MeasurementDataProvider();
                    foreach (MeasureInfo measure in patient.MeasureList)
                    {
                        measure.Patient_FK = patient.PATIENT_ID;
                        // On this path the patient-and-date match is tried first. When it finds a
                        // row, that row's id replaces the in-memory Messung_ID.
                        MeasureInfo mInfo = measurementDataProvider.GetMeasureByPatientIdAndDate(transaction, measure);
                        if (null != mInfo)
                        {
                            measure.Messung_ID = mInfo.Messung_ID;
                        }

                        // A row is created when the id is empty, or when neither the date match
                        // nor a lookup by id found one. Example: a measure whose id exists but
                        // whose date finds nothing is updated; one found by neither lookup is
                        // inserted.
                        if (Guid.Empty == measure.Messung_ID ||
                            (null == mInfo && null == measurementDataProvider.GetMeasureById(transaction, measure.Messung_ID)))
                        {
                            measure.Created_at = DateTime.Now;
                            measure.Changed_at = DateTime.Now;
                            if (Guid.Empty != measurementDataProvider.Create(transaction, measure))
                            {
                                Anz++;
                            }
                        }
                        else
                        {
                            measure.Changed_at = DateTime.Now;
                            Anz += measurementDataProvider.Update(transaction, measure);
                        }
                    }
                }

                // One commit covers the whole list.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // patient is still null when the failure happens before the first item is taken,
                // for example with a null list.
                if (null != patient)
                {
                    Logger.Instance.Write(
                    string.Format("Error on updating patient '{0}, {1}' in list.", patient.NAME, patient.VORNAME), ex);
                }
                else
                {
                    Logger.Instance.Write(
                        string.Format("Error on updating patientlist."), ex);
                }

                OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                Anz = -1;
            }
            finally
            {
                // Pooled connections stay open after the batch.
                if (false == _useConnectionPool)
                {
                    conn.Close();
                }
            }
            return Anz;
        }

        /// <summary>
        /// Used to Update the Category of the Record
        /// </summary>
        /// <param name="list">List of Patient Id's</param>
        /// <param name="categoryId">Category Id</param>
        /// <returns>Returns number of affected rows, -1 on error</returns>
        private int updateCategory(Guid[] list, Guid categoryId)
        {
            // Sums affected rows over all ids. An empty array commits nothing and returns 0.
            int Anz = 0;

            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    foreach (Guid pKey in list)
                    {
                        // Each patient moved to categoryId is also undeleted and stamped with the
                        // current time. One command runs per id, all in one transaction.
                        using (OleDbCommand command = new OleDbCommand("UPDATE patient " +
                                                                       "SET category_fk = @category_fkey, " +
                                                                       " deleted = 0, " +
                                                                       " changed_at = @changed_at " +
                                                                       " WHERE patient_pk = @patient_key"))
                        {
                            // The placeholder order is category, changed_at, key, and the Add
                            // calls follow that order.
                            command.Parameters.AddWithValue("@category_fkey", categoryId);
                            OleDbParameter param_Changed_At = new OleDbParameter("@changed_at", OleDbType.Date);
                            param_Changed_At.Value = System.DateTime.Now;
                            command.Parameters.Add(param_Changed_At);

                            command.Parameters.AddWithValue("@patient_key", pKey);

                            // Ids without a row add 0, so the total can be lower than list.Length.
                            Anz += OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command);
                        }
                    }

                    transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.Write("Error on updateCategory.", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                    // Any failure undoes the moves of all ids and reports -1.
                    Anz = -1;
                }
                finally
                {
                    conn.Close();
                }
            }
            return Anz;
        }

        /// <summary>
        /// Writes the given measurement and the patient row in one transaction, persisting whatever
        /// state the caller's objects carry. Errors are logged and not reported to the caller.
        /// </summary>
        private void deleteMeasure(PatientInfo patientInfo, MeasureInfo measureInfo)
        {
            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    MeasurementDataProvider measurementDataProvider = new MeasurementDataProvider();
                    // The measurement is written before the patient row. If either write throws,
                    // both are rolled back.
                    measurementDataProvider.Update(transaction, measureInfo);
                    update(transaction, patientInfo);


                    transaction.Commit();
                }
                catch (System.Exception ex)
                {
                    Logger.Instance.Write("Error on deleteMeasure.", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        public bool RestoreDeletedDatas()
        {
            bool result = false;
            using (OleDbConnection conn = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(conn);
                try
                {
                    using (OleDbCommand command = new OleDbCommand("UPDATE Category " +
                                                                   "SET parentcategory_fk = @root, " +
                                                                   " changed_at = @changed_at, " +
                                                                   " deleted = 0 " +
                                                                   " WHERE parentcategory_fk = @trash"))
                    {
                        // The values are added in the placeholder order @root, @changed_at, @trash
                        // used by the SQL. The @trash GUID is the same one
                        // selectPatientCommandText excludes as a parent category.
                        command.Parameters.AddWithValue("@root", new Guid("{4C8498D4-FB70-4F78-83C5-7DC3F64CF8C5}"));
                        OleDbParameter param_Changed_At = new OleDbParameter("@changed_At", OleDbType.Date);
                        param_Changed_At.Value = DateTime.Now;
                        command.Parameters.Add(param_Changed_At);
                        command.Parameters.AddWithValue("@trash", new Guid("{34C0D984-C85E-4173-89F1-616845865D80}"));

                        OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command);
                    }

                    // Clears every positive deleted value, so patients with deleted 2 or more
                    // become visible again too.
                    using (OleDbCommand commandP = new OleDbCommand("UPDATE patient " +
                                                                    "SET deleted = 0, " +
                                                                    " changed_at = @changed_at " +
                                                                    " WHERE deleted > 0"))
                    {
                        OleDbParameter param_Changed_At = new OleDbParameter("@changed_at", OleDbType.Date);
                        param_Changed_At.Value = DateTime.Now;
                        commandP.Parameters.Add(param_Changed_At);

                        OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, commandP);
                    }

                    // Applies the same reset to all measurement rows, whichever patients were
                    // restored.
                    using (OleDbCommand commandM = new OleDbCommand("UPDATE messung " +
                                                                    "SET deleted = 0, " +
                                                                    " changed_at = @changed_at " +
                                                                    " WHERE deleted > 0"))
                    {
                        OleDbParameter param_Changed_At = new OleDbParameter("@changed_at", OleDbType.Date);
                        param_Changed_At.Value = DateTime.Now;
                        commandM.Parameters.Add(param_Changed_At);

                        OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, commandM);
                    }

                    // result becomes true only after Commit returns.
                    transaction.Commit();
                    result = true;
                }
                catch (System.Exception e)
                {
                    Logger.Instance.Write("Error on restore deleted data's.", e);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    conn.Close();
                }
            }
            return result;
        }

        protected virtual OleDbParameter[] GetParametersByEntity(PatientInfo item)
        {
            #region Parameters

            // GRUPPE_ID supplies the category_fk column.
            OleDbParameter param_category_fkey = new OleDbParameter("@category_fkey",
                                                                    Helper.GetDBNullOrObject(item.GRUPPE_ID));
            OleDbParameter param_deleted = new OleDbParameter("@deleted", item.DELETED);
            OleDbParameter param_issuer_fkey = new OleDbParameter("@issuer_fkey", item.Issuer_fkey);
            OleDbParameter param_titel = new OleDbParameter("@titel", Helper.GetDBNullOrObject(item.TITEL));
            OleDbParameter param_name = new OleDbParameter("@name", item.NAME);
            OleDbParameter param_vorname = new OleDbParameter("@vorname", item.VORNAME);
            // Date columns use explicit OleDbType.Date parameters; the same is done for auf_datum,
            // last_inv, changed_at and hl7CreatedAt.
            OleDbParameter param_geb_datum = new OleDbParameter("@geb_datum", OleDbType.Date);
            param_geb_datum.Value = item.GEB_DATUM;
            // Sex is stored as one letter: "F" only when GESCHLECHT's string form equals
            // SexEnum.Female's name, "M" for every other value. Example: Female gives "F"; Male or
            // an unset value gives "M".
            string sex = "M";
            if (SexEnum.Female.ToString() == Helper.GetDBNullOrObject(item.GESCHLECHT).ToString())
            {
                sex = "F";
            }
            OleDbParameter param_geschlecht = new OleDbParameter("@geschlecht", sex);
            OleDbParameter param_anschrift = new OleDbParameter("@anschrift", Helper.GetDBNullOrObject(item.ANSCHRIFT));
            OleDbParameter param_plz = new OleDbParameter("@plz", Helper.GetDBNullOrObject(item.PLZ));
            OleDbParameter param_ort = new OleDbParameter("@ort", Helper.GetDBNullOrObject(item.ORT));
            OleDbParameter param_country = new OleDbParameter("@country", Helper.GetDBNullOrObject(item.Country));
            OleDbParameter param_telefon = new OleDbParameter("@telefon", Helper.GetDBNullOrObject(item.TELEFON));
            OleDbParameter param_fax = new OleDbParameter("@fax", Helper.GetDBNullOrObject(item.FAX));
            OleDbParameter param_e_mail = new OleDbParameter("@e_mail", Helper.GetDBNullOrObject(item.E_MAIL));
            OleDbParameter param_bemerk = new OleDbParameter("@bemerk", Helper.GetDBNullOrObject(item.BEMERK));
            OleDbParameter param_print_lang = new OleDbParameter("@print_lang", item.PRINT_LANG);
            OleDbParameter param_auf_datum = new OleDbParameter("@auf_datum", OleDbType.Date);
            param_auf_datum.Value = item.AUF_DATUM;
            OleDbParameter param_last_inv = new OleDbParameter("@last_inv", OleDbType.Date);
            param_last_inv.Value = item.LAST_INV;
            OleDbParameter param_anz_messung = new OleDbParameter("@anz_messung", item.ANZ_MESSUNG);
            OleDbParameter param_st_groesse = new OleDbParameter("@st_groesse", item.ST_GROESSE);
            OleDbParameter param_herz_sch = new OleDbParameter("@herz_sch", Helper.GetDBNullOrObject(item.HERZ_SCH));
            OleDbParameter param_defibrilator = new OleDbParameter("@defibrilator",
                                                                   Helper.GetDBNullOrObject(item.DEFIBRILATOR));
            OleDbParameter param_zielgewicht = new OleDbParameter("@zielgewicht", item.ZIELGEWICHT);
            OleDbParameter param_manualTargetWeight = new OleDbParameter("@manualTargetWeight", item.ManualTargetWeight);
            OleDbParameter param_zielbmi = new OleDbParameter("@zielbmi", item.ZIELBMI);
            OleDbParameter param_prdpos = new OleDbParameter("@prdpos", item.PrdPos);
            OleDbParameter param_bmi = new OleDbParameter("@bmi", item.Bmi);
            OleDbParameter param_weight = new OleDbParameter("@weight", item.Weight);
            OleDbParameter param_import_ref = new OleDbParameter("@import_ref", item.IMPORT_REF);
            OleDbParameter param_record_status = new OleDbParameter("@record_status", item.RECORD_STATUS);
            // The boolean flag is written as the integer 1 or 0.
            OleDbParameter param_noprogresscontrol = new OleDbParameter("@noprogresscontrol", item.NoProgressControl ? 1 : 0);

            // The food type is stored as its string form, not as a number.
            OleDbParameter param_foodType = new OleDbParameter("@foodtype", item.FoodType.ToString());

            OleDbParameter param_targetWeightFrom = new OleDbParameter("@targetWeightFrom", item.TargetWeightFrom);
            OleDbParameter param_targetWeightTo = new OleDbParameter("@targetWeightTo", item.TargetWeightTo);
            OleDbParameter param_hausarzt = new OleDbParameter("@hausarzt", Helper.GetDBNullOrObject(item.Hausarzt));
            OleDbParameter param_krankenkasse = new OleDbParameter("@krankenkasse", Helper.GetDBNullOrObject(item.Krankenkasse));
            OleDbParameter param_AttendingDoctor = new OleDbParameter("@AttendingDoctor", Helper.GetDBNullOrObject(item.AttendingDoctor));
            OleDbParameter param_Hospital = new OleDbParameter("@Hospital", Helper.GetDBNullOrObject(item.Hospital));
            OleDbParameter param_HospitalWard = new OleDbParameter("@HospitalWard", Helper.GetDBNullOrObject(item.HospitalWard));
            OleDbParameter param_HospitalRoom = new OleDbParameter("@HospitalRoom", Helper.GetDBNullOrObject(item.HospitalRoom));
            OleDbParameter param_MeasuringPerson = new OleDbParameter("@MeasuringPerson", Helper.GetDBNullOrObject(item.MeasuringPerson));
            OleDbParameter param_constitution = new OleDbParameter("@constitution", Helper.GetDBNullOrObject(item.ConstitutionType));

            // changed_at comes from the item. create and update do not stamp it themselves, so the
            // value saved is whatever the caller set in Changed_at.
            OleDbParameter param_Changed_At = new OleDbParameter("@changed_At", OleDbType.Date);
            param_Changed_At.Value = item.Changed_at;

            OleDbParameter param_VersicherungsNr = new OleDbParameter("@versicherungsnr", Helper.GetDBNullOrObject(item.VersicherungsNr));
            OleDbParameter param_Matchcode = new OleDbParameter("@matchcode", Helper.GetDBNullOrObject(item.Matchcode));
            OleDbParameter param_GdtImportReference = new OleDbParameter("@gdtimport_ref", Helper.GetDBNullOrObject(item.GdtImportReference));
            OleDbParameter param_Hl7PatientID = new OleDbParameter("@hl7PatientID", Helper.GetDBNullOrObject(item.Hl7PatientID));
            OleDbParameter param_Hl7VisitNumber = new OleDbParameter("@hl7VisitNumber", Helper.GetDBNullOrObject(item.Hl7VisitNumber));
            OleDbParameter param_Hl7CreatedAt = new OleDbParameter("@hl7CreatedAt", OleDbType.Date);
            param_Hl7CreatedAt.Value = item.Hl7CreatedAt;

            // The key comes last, where both statements expect it: as patient_pk in the insert and
            // in the WHERE clause of the update.
            OleDbParameter param_patient_key = new OleDbParameter("@patient_key", item.PATIENT_ID);

            #endregion

            return new OleDbParameter[]
                   {
                       param_deleted, param_issuer_fkey, param_category_fkey,
                       param_titel, param_name,
                       param_vorname, param_geb_datum, param_geschlecht, param_anschrift, param_plz, param_ort, param_country, param_telefon, param_fax, param_e_mail, param_bemerk,
                       param_print_lang, param_auf_datum, param_last_inv, param_anz_messung, param_st_groesse,
                       param_herz_sch, param_defibrilator, param_zielgewicht, param_manualTargetWeight, param_zielbmi, param_prdpos,
                       param_bmi, param_weight, param_import_ref, param_record_status, param_noprogresscontrol, param_foodType,
                       param_targetWeightFrom, param_targetWeightTo, param_hausarzt, param_krankenkasse, param_AttendingDoctor, param_Hospital, 
                       param_HospitalWard, param_HospitalRoom, param_MeasuringPerson, param_constitution, param_Changed_At,
                       param_VersicherungsNr, param_Matchcode, param_GdtImportReference, param_Hl7PatientID, param_Hl7VisitNumber, param_Hl7CreatedAt,
                       param_patient_key 
                   };
        }
        #endregion
    }
}
