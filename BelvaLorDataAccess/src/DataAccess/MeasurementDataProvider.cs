/*
 * Reads and writes measurement rows in an OLE DB database. It also handles each measurement's
 * PflegeMeasure row, its optional MultiData row, and the patient summary fields that change when a
 * measurement is created. The public methods are thin wrappers around the private lower-case
 * methods. Those either open their own connection and transaction through OleDbStaticHelper and
 * then commit, roll back or only log, or they run inside a transaction the caller passes in and
 * leave it open. Every loaded MeasureInfo gets its PflegeFaktor filled, from PflegeMeasure or as a
 * fresh default object when no row exists. Writes bind the arrays built by the
 * GetParametersByEntity overloads to the SQL texts at the end of the class, so each array must
 * stay in the same order as its SQL text.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;

using BelvaLor.DataAccess.DataProvider;
using BelvaLor.Info;
using BelvaLor.Core.Logging;
using BelvaLor.Utils;

namespace BelvaLor.DataAccess
{
    /// <summary>
    /// Declares no instance fields, only the static SQL texts, so an instance can be created per
    /// use, as create does with PatientDataProvider. The three GetParametersByEntity overloads are
    /// protected virtual, so a subclass may change what gets bound, as long as it keeps the
    /// positions the SQL texts expect.
    /// </summary>
    public class MeasurementDataProvider : BaseDataProvider
    {
        #region constructor

        /// <summary>
        /// Needs no setup: every method fetches its connection from OleDbStaticHelper when it runs.
        /// </summary>
        public MeasurementDataProvider()
        {
        }
        #endregion constructor

        #region Methodes

        /// <summary>
        /// Counts non-deleted measurements of patients whose DELETED value is below 2, where the
        /// stored calc differs from formula or is missing, limited to rows that have a
        /// metaboliccheck_1 answer. Runs in its own transaction. If the query fails, the error is
        /// logged, the transaction is rolled back and 0 is returned, so a caller cannot tell a
        /// failure from a real count of zero.
        /// </summary>
        public int CountFalseCalculations(string formula)
        {
            int count = 0;

            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                // The transaction is opened on the fresh connection; the count runs through it and
                // it is committed even though nothing is written.
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    // calc IS NULL is tested separately because a NULL calc makes calc <> @calc
                    // unknown rather than true, so without it rows that never received a formula
                    // would not be counted.
                    using (OleDbCommand command = new OleDbCommand("SELECT COUNT(Messung.messung_pk) FROM Patient INNER JOIN Messung ON Patient.PATIENT_pk = Messung.PATIENT_fk WHERE (((Patient.DELETED)<2) AND ((Messung.DELETED)=0)) AND (calc <> @calc OR calc IS NULL) AND (metaboliccheck_1 IS NOT NULL)"))
                    {
                        // OleDb binds parameters by position, so this single value fills the
                        // single placeholder; the name only aids reading.
                        command.Parameters.AddWithValue("@calc", formula);

                        // Converter.ToInt32 turns the untyped scalar from ExecuteScalar into the
                        // int count.
                        count = Converter.ToInt32(OleDbStaticHelper.GetInstance().ExecuteScalar(transaction, command));
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    Logger.Instance.Write("Error on transaction: CountFalseCalculations(f).", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    // Close in finally runs on both the success and the failure path; the using
                    // block then disposes the already closed connection.
                    connection.Close();
                }
            }

            return count;
        }

        /// <summary>
        /// Erstellt ein neues Messergebnis
        /// </summary>
        /// <param name="item">Messergebnis</param>
        /// <returns>Guid</returns>
        public Guid Create(PatientInfo patientInfo, MeasureInfo item)
        {
            // Delegates to the private create that owns its transaction and also writes the
            // PflegeMeasure row and the patient summary. The result is Guid.Empty when the
            // measurement insert affected no row or threw before its key was returned.
            return create(patientInfo, item);
        }

        /// <summary>
        /// Creates the measurement inside the caller's transaction. Unlike the PatientInfo
        /// overload, it writes no PflegeMeasure row, leaves the patient untouched, and neither
        /// commits nor rolls back.
        /// </summary>
        public Guid Create(OleDbTransaction transaction, MeasureInfo item)
        {
            return create(transaction, item);
        }

        /// <summary>
        /// Inserts each item in turn inside the caller's transaction and returns true whatever each
        /// insert returned. An exception from any item stops the loop and propagates, leaving the
        /// rollback decision to the caller. An empty collection inserts nothing and still returns
        /// true.
        /// </summary>
        public bool Create(OleDbTransaction transaction, MeasureCollection items)
        {
            foreach (MeasureInfo item in items)
            {
                create(transaction, item);
            }

            return true;
        }

        /// <summary>
        /// Returns a two-element array: index 0 holds the earliest and index 1 the latest
        /// non-deleted measurement date. Guid.Empty as categoryId means all categories.
        /// </summary>
        public DateTime[] ListYears(Guid categoryId)
        {
            return listYears(categoryId);
        }

        /// <summary>
        /// Counts non-deleted measurements in the half-open range from inclusive to exclusive;
        /// Guid.Empty as categoryId disables the category filter.
        /// </summary>
        public int CountMeasures(DateTime from, DateTime to, Guid categoryId)
        {
            return countMeasures(from, to, categoryId);
        }

        /// <summary>
        /// Loads the patient's non-deleted measurements, newest first, using the caller's
        /// transaction and leaving it open.
        /// </summary>
        public MeasureCollection List(OleDbTransaction transaction, PatientInfo item)
        {
            return list(transaction, item);
        }


        /// <summary>
        /// Same as ListAll(false): rows flagged deleted are left out.
        /// </summary>
        public MeasureCollection ListAll()
        {
            return listAll();
        }

        /// <summary>
        /// withDeleted true also returns rows whose deleted flag is set; false limits the result to
        /// deleted = 0.
        /// </summary>
        public MeasureCollection ListAll(bool withDeleted)
        {
            return listAll(withDeleted);
        }


        /// <summary>
        /// Returns only the primary keys of the patient's non-deleted measurements, newest first,
        /// or an empty array when there are none.
        /// </summary>
        public Guid[] ListIds(Guid patientId)
        {
            return listIds(patientId);
        }

        /// <summary>
        /// Like ListIds(patientId), but restricted to rows whose sitzung_nr equals sessionId.
        /// </summary>
        public Guid[] ListIds(Guid patientId, int sessionId)
        {
            return listIds(patientId, sessionId);
        }

        /// <summary>
        /// Opens its own transaction. Returns null when no non-deleted row has this key, otherwise
        /// the measurement with PflegeFaktor and MultiData filled.
        /// </summary>
        public MeasureInfo GetMeasureById(Guid measureId)
        {
            return getMeasureById(measureId);
        }

        /// <summary>
        /// Same lookup inside the caller's transaction; a failure rolls that transaction back
        /// instead of throwing.
        /// </summary>
        public MeasureInfo GetMeasureById(OleDbTransaction transaction, Guid measureId)
        {
            return getMeasureById(transaction, measureId);
        }

        /// <summary>
        /// Looks up by the item's Patient_FK and exact Datum and falls back to its Measure_Guid;
        /// errors are logged and rethrown wrapped.
        /// </summary>
        public MeasureInfo GetMeasureByPatientIdAndDate(OleDbTransaction transaction, MeasureInfo item)
        {
            return getMeasureByPatientIdAndDate(transaction, item);
        }

        /// <summary>
        /// Returns the stored MultiData for the measurement, or null when there is none.
        /// </summary>
        public MultiDataInfo GetMultiDataByMeasureId(OleDbTransaction transaction, Guid measureId)
        {
            return getMultiDataByMeasureId(transaction, measureId);
        }

        /// <summary>
        /// Number of non-deleted measurements; 0 is also returned when the query fails.
        /// </summary>
        public int GetMeasureCount()
        {
            return getMeasureCount();
        }


        /// <summary>
        /// Number of non-deleted measurements whose issuer_fkey equals item.Issuer_key; 0 is also
        /// returned on failure.
        /// </summary>
        public int GetMeasureCount(IssuerInfo item)
        {
            return getMeasureCount(item);
        }

        /// <summary>
        /// Reads the last measurement before the given date and time for the given patient.
        /// </summary>
        public MeasureInfo GetLastMeasurement(Guid patientID, DateTime dateTime)
        {
            // Stays null, and is returned as null, when the patient has no earlier non-deleted
            // measurement.
            MeasureInfo measurement = null;

            // The subquery finds the latest DATUM among the patient's non-deleted rows strictly
            // before dateTime. The outer query then returns every row of that patient stamped with
            // exactly that DATUM, without repeating the deleted filter, and only the first
            // returned row is used.
            using (OleDbCommand command = new OleDbCommand("SELECT * FROM MESSUNG WHERE DATUM = (SELECT MAX(DATUM) FROM MESSUNG WHERE patient_fk = @patientKey AND deleted = 0 AND (DATUM < @DateTime OR @DateTime IS NULL)) AND patient_fk = @patientKey"))
            {
                command.Parameters.AddWithValue("@patientKey", patientID);

                // The date is typed explicitly as OleDbType.Date rather than left to the type
                // AddWithValue would infer from a DateTime.
                OleDbParameter parameter = new OleDbParameter("@DateTime", OleDbType.Date);
                parameter.Value = dateTime;
                command.Parameters.Add(parameter);

                // The command has no connection of its own; it runs through the transaction handed
                // to listByTransaction.
                using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
                {
                    OleDbTransaction transaction;

                    transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                    // There is no catch here. A failed query or commit propagates to the caller
                    // after finally closes the connection, and no rollback is issued by this
                    // method.
                    try
                    {
                        using (DataTable dataTable = listByTransaction(transaction, command))
                        {
                            if (dataTable != null && 0 < dataTable.Rows.Count)
                            {
                                MeasureInfo item = new MeasureInfo(dataTable.Rows[0]);
                                // PflegeFaktor is loaded in the same transaction before the
                                // commit; this method does not load MultiData.
                                item.PflegeFaktor = getPflegeMeasureOrCreate(transaction, item.Messung_ID);
                                measurement = item;
                            }
                        }

                        transaction.Commit();
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }

            return measurement;
        }

        /// <summary>
        /// Reads the last measurement before the given date and time for the given patient and session.
        /// </summary>
        public MeasureInfo GetLastMeasurement(Guid patientID, DateTime dateTime, int sessionId)
        {
            MeasureInfo measurement = null;

            // Same as the overload above, except that the subquery also requires sitzung_nr to
            // equal sessionId, so the result is the latest earlier measurement within that
            // session.
            using (OleDbCommand command = new OleDbCommand("SELECT * FROM MESSUNG WHERE DATUM = (SELECT MAX(DATUM) FROM MESSUNG " +
                                                           "  WHERE " +
                                                           "   patient_fk = @patientKey" +
                                                           "   AND deleted = 0" +
                                                           "   AND (DATUM < @DateTime OR @DateTime IS NULL)" +
                                                           "   AND sitzung_nr = @sessionId" +
                                                           " ) AND patient_fk = @patientKey"))
            {
                command.Parameters.AddWithValue("@patientKey", patientID);

                OleDbParameter parameter = new OleDbParameter("@DateTime", OleDbType.Date);
                parameter.Value = dateTime;
                command.Parameters.Add(parameter);

                command.Parameters.AddWithValue("@sessionId", sessionId);

                using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
                {
                    OleDbTransaction transaction;

                    transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                    try
                    {
                        // As above, only the first row is mapped, and its PflegeFaktor is read in
                        // the same transaction before the commit.
                        using (DataTable dataTable = listByTransaction(transaction, command))
                        {
                            if (dataTable != null && 0 < dataTable.Rows.Count)
                            {
                                MeasureInfo item = new MeasureInfo(dataTable.Rows[0]);
                                item.PflegeFaktor = getPflegeMeasureOrCreate(transaction, item.Messung_ID);
                                measurement = item;
                            }
                        }

                        // Commits only the read. As in the other overload, a failure skips this
                        // line and leaves the exception to the caller.
                        transaction.Commit();
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }

            return measurement;
        }

        /// <summary>
        /// Runs update in a new transaction and commits it; returns the number of measurement rows
        /// changed.
        /// </summary>
        public int Update(MeasureInfo item)
        {
            return update(item);
        }

        /// <summary>
        /// Runs inside the caller's transaction and leaves the commit or rollback to the caller.
        /// </summary>
        public int Update(OleDbTransaction transaction, MeasureInfo item)
        {
            return update(transaction, item);
        }

        #region private Methodes

        /// <summary>
        /// Wraps the whole creation in one transaction: the measurement insert with its CRDE and
        /// MultiData rows, the PflegeMeasure insert and the patient update. They commit together,
        /// or on any exception they are logged and rolled back together.
        /// </summary>
        private Guid create(PatientInfo patientInfo, MeasureInfo item)
        {
            Guid result = Guid.Empty;

            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    // Assigns item.Messung_ID first when it is empty, so the PflegeMeasure insert
                    // below can reference the new key.
                    result = create(transaction, item);

                    // Always inserts a PflegeMeasure row here, without checking for an existing
                    // one. item.PflegeFaktor must not be null because its properties are read to
                    // build the parameters.
                    using (OleDbCommand command = new OleDbCommand(insertPflegeMeasureCommandText))
                    {
                        OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command, GetParametersByEntity(item.Messung_ID, item.PflegeFaktor));
                    }

                    //Patientdaten updaten:
                    patientInfo.ANZ_MESSUNG = (short)(((ArrayList)patientInfo.MeasureList).Count + 1);
                    // ANZ_MESSUNG, set just above, becomes the size of patientInfo.MeasureList
                    // plus one, counting the new measurement: with three loaded measurements it
                    // becomes 4. The cast needs MeasureList to be an ArrayList, and any other type
                    // throws and rolls everything back. The following lines copy the new
                    // measurement's date, height, weight, BMI and food type onto the patient as
                    // its latest values.
                    patientInfo.LAST_INV = item.Datum;
                    patientInfo.ST_GROESSE = item.Groesse;
                    patientInfo.Weight = item.Gewicht;
                    patientInfo.Bmi = item.Bmi;
                    patientInfo.FoodType = item.FoodType;

                    // The patient update joins the same transaction, so it is undone together with
                    // the measurement if the commit is never reached.
                    PatientDataProvider provider = new PatientDataProvider();
                    provider.Update(transaction, patientInfo);

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    Logger.Instance.Write("Error on transaction: create(measure).", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    connection.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Prüft, ob eine übergebene guid eine vorhandene Messung in der Datenbank kennzeichnet.
        /// Wenn keine Messung zu dieser Guid existert, wird die Guid zurückgegeben,
        /// sonst eine neue Guid.
        /// </summary>
        /// <param name="transaction">Transaction</param>
        /// <param name="item">Measure</param>
        /// <returns></returns>
        private Guid getNewGuidOrFromMeasureGuid(OleDbTransaction transaction, MeasureInfo item)
        {
            // Defaults to a fresh random Guid, which is used when Measure_Guid parses to
            // Guid.Empty or is already stored on another measurement.
            Guid resultGuid = Guid.NewGuid();

            // new Guid(string) throws for a null or malformed Measure_Guid, so callers must supply
            // a parsable value. A value that parses to Guid.Empty skips the lookup entirely.
            if (Guid.Empty != new Guid(item.Measure_Guid))
            {
                using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
                {
                    // The count runs through the passed transaction, so it reads in the same
                    // transaction as the insert that follows.
                    using (OleDbCommand command = new OleDbCommand("SELECT Count([MESSUNG_PK]) FROM Messung WHERE measure_guid = @guid"))
                    {
                        command.Parameters.AddWithValue("@guid", item.Measure_Guid);

                        int result = Converter.ToInt32(OleDbStaticHelper.GetInstance().ExecuteScalar(transaction, command));

                        // An unused Measure_Guid is reused as the primary key. If one row already
                        // holds it, result is 1 and the random Guid is kept, so two measurements
                        // never share a key through this path.
                        if (0 == result)
                        {
                            resultGuid = new Guid(item.Measure_Guid);
                        }
                    }
                }
            }

            return resultGuid;
        }

        /// <summary>
        /// Inserts the measurement row inside the caller's transaction. Only if that insert
        /// affected a row does it go on to write the CRDE data and a MultiData row. Returns the
        /// key, or Guid.Empty when nothing was inserted. It changes item by assigning Messung_ID
        /// and MultiData.MeasureFK.
        /// </summary>
        private Guid create(OleDbTransaction transaction, MeasureInfo item)
        {
            Guid result = Guid.Empty;
            int modifyResult = 0;

            // A Messung_ID supplied by the caller is kept as the primary key; only Guid.Empty
            // triggers key generation.
            if (Guid.Empty == item.Messung_ID)
            {
                item.Messung_ID = getNewGuidOrFromMeasureGuid(transaction, item);
            }

            using (OleDbCommand command = new OleDbCommand(insertMeasureCommandText))
            {
                // modifyResult holds the affected-row count; 0 means nothing was inserted and
                // every follow-up write below is skipped.
                modifyResult = OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command, GetParametersByEntity(item));
            }

            if (0 < modifyResult)
            {
                result = item.Messung_ID;

                // The CRDE provider writes through the same transaction, so its rows commit or
                // roll back with the measurement.
                CrdeMeasurementDataProvider crdeMeasurementDataProvider = new CrdeMeasurementDataProvider();
                crdeMeasurementDataProvider.Create(transaction, item);

                if (item.MultiData != null)
                {
                    // MeasureFK is set before the parameters are built, because the MultiData
                    // parameter array binds it last as the foreign key.
                    item.MultiData.MeasureFK = item.Messung_ID;

                    // Checks for a MultiData row already linked to this key. When one exists,
                    // nothing is inserted or updated, so the stored row stays as it is.
                    MultiDataInfo currendMultiData = getMultiDataByMeasureId(transaction, item.Messung_ID);

                    if (currendMultiData == null)
                    {
                        using (OleDbCommand multiDataCommand = new OleDbCommand(insertMultiDataCommand))
                        {
                            modifyResult = OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, multiDataCommand, GetParametersByEntity(item.MultiData));
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Runs a MIN and a MAX query over non-deleted measurements joined to their patients, each
        /// with the optional category filter, in one read transaction.
        /// </summary>
        private DateTime[] listYears(Guid categoryId)
        {
            // Both entries start as DateTime.MinValue and keep that value for any query that
            // throws before assigning its slot.
            DateTime[] result = { DateTime.MinValue, DateTime.MinValue };

            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction;

                transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    string minSql = "SELECT MIN(Messung.datum) FROM Patient INNER JOIN Messung ON Patient.PATIENT_pk = Messung.PATIENT_fk WHERE Messung.deleted = 0";
                    string maxSql = "SELECT MAX(Messung.datum) FROM Patient INNER JOIN Messung ON Patient.PATIENT_pk = Messung.PATIENT_fk WHERE Messung.deleted = 0";

                    // The filter text and, further down, its parameter are added under the same
                    // condition, so each command has exactly one parameter per placeholder.
                    if (Guid.Empty != categoryId)
                    {
                        minSql += " AND Patient.Category_fk=@categoryId";
                        maxSql += " AND Patient.Category_fk=@categoryId";
                    }


                    // The MIN query fills slot 0. The MAX query below reuses the same filter and
                    // fills slot 1, so slot 0 never exceeds slot 1 when both succeed.
                    using (OleDbCommand command = new OleDbCommand(minSql))
                    {
                        if (Guid.Empty != categoryId)
                        {
                            command.Parameters.AddWithValue("@categoryId", categoryId);
                        }

                        object obj = OleDbStaticHelper.GetInstance().ExecuteScalar(transaction, command);

                        result[0] = Converter.ToDateTime(obj);
                    }

                    using (OleDbCommand command = new OleDbCommand(maxSql))
                    {
                        if (Guid.Empty != categoryId)
                        {
                            command.Parameters.AddWithValue("@categoryId", categoryId);
                        }

                        object obj = OleDbStaticHelper.GetInstance().ExecuteScalar(transaction, command);

                        result[1] = Converter.ToDateTime(obj);
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // On failure the error is only logged. No rollback is issued here, and the
                    // array is returned with whatever slots were already filled.
                    Logger.Instance.Write("Error on transaction: create(measure).", ex);
                }
                finally
                {
                    connection.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Counts in its own transaction; the category join condition is appended only when a
        /// category is given.
        /// </summary>
        private int countMeasures(DateTime from, DateTime to, Guid categoryId)
        {
            int result = 0;

            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction;

                transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    // datum >= @from AND datum < @to makes the range half-open. A measurement
                    // stamped exactly at from is counted and one stamped exactly at to is not, so
                    // two ranges sharing a boundary never count the same row twice.
                    string sql = "SELECT Count([MESSUNG_PK]) FROM Patient INNER JOIN Messung ON Patient.PATIENT_pk = Messung.PATIENT_fk WHERE Messung.deleted = 0 AND datum >= @from AND datum < @to";

                    if (Guid.Empty != categoryId)
                    {
                        sql += " AND Patient.Category_fk=@categoryId";
                    }

                    using (OleDbCommand command = new OleDbCommand(sql))
                    {
                        // Parameters are added in the order their placeholders appear: @from, @to,
                        // then the optional @categoryId. OleDb's positional binding depends on
                        // that order.
                        command.Parameters.AddWithValue("@from", from);
                        command.Parameters.AddWithValue("@to", to);

                        if (Guid.Empty != categoryId)
                        {
                            command.Parameters.AddWithValue("@categoryId", categoryId);
                        }

                        result = Converter.ToInt32(OleDbStaticHelper.GetInstance().ExecuteScalar(transaction, command));
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Failures are only logged. result stays 0 unless the count was already read
                    // before a later step failed.
                    Logger.Instance.Write("Error on transaction: create(measure).", ex);
                }
                finally
                {
                    connection.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Shared helper for the GetLastMeasurement overloads; it runs the command through the
        /// given transaction and returns the helper's DataTable.
        /// </summary>
        private DataTable listByTransaction(OleDbTransaction transaction, OleDbCommand command)
        {
            return OleDbStaticHelper.GetInstance().GetData(transaction, command);
        }

        private MeasureCollection listAll()
        {
            // Defaults to excluding rows whose deleted flag is set.
            return listAll(false);
        }

        /// <summary>
        /// Loads every row of the chosen query and, for each row, issues one PflegeMeasure query in
        /// the same transaction. n rows therefore cost n + 1 queries.
        /// </summary>
        private MeasureCollection listAll(bool withDeleted)
        {
            MeasureCollection result = new MeasureCollection();

            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction;

                transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    string usedSelectStatement = string.Empty;

                    // withDeleted chooses between the unfiltered select and the one requiring
                    // deleted = 0.
                    if (withDeleted)
                    {
                        usedSelectStatement = selectAllMeasuresCommandText;
                    }
                    else
                    {
                        usedSelectStatement = selectMeasuresCommandText;
                    }

                    using (OleDbCommand command = new OleDbCommand(usedSelectStatement))
                    {
                        DataTable dt = OleDbStaticHelper.GetInstance().GetData(transaction, command);

                        if (dt != null && 0 < dt.Rows.Count)
                        {
                            // Each MeasureInfo is built from its row and gets its PflegeFaktor
                            // before being added, so every item in the result has a non-null
                            // PflegeFaktor.
                            foreach (DataRow row in dt.Rows)
                            {
                                MeasureInfo item = new MeasureInfo(row);
                                item.PflegeFaktor = getPflegeMeasureOrCreate(transaction, item.Messung_ID);
                                result.Add(item);
                            }

                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // On failure the error is logged and the transaction rolled back, but the
                    // items added before the failure are still returned.
                    Logger.Instance.Write("Error on transaction: create(measure).", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    connection.Close();
                }
            }

            return result;
        }

        private Guid[] listIds(Guid patientId)
        {
            // Starts as an empty array, so callers get zero elements rather than null when nothing
            // matches.
            var result = new Guid[] { };

            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction;

                transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectMeasuresByPatientIdCommandText))
                    {
                        command.Parameters.AddWithValue("@patient_fkey", patientId);

                        var dt = OleDbStaticHelper.GetInstance().GetData(transaction, command);

                        if (dt != null && 0 < dt.Rows.Count)
                        {
                            // The array is sized to the row count and filled in query order, so
                            // index 0 holds the newest measurement.
                            result = new Guid[dt.Rows.Count];
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                // messung_pk is unboxed directly to Guid, which needs the provider
                                // to return that column as a Guid value.
                                var g = (Guid)dt.Rows[i]["messung_pk"];
                                result[i] = g;
                            }
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    Logger.Instance.Write("Error on transaction: create(measure).", ex);
                    // The rollback only ends this read transaction; whatever result held at the
                    // failure is returned.
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    connection.Close();
                }
            }

            return result;
        }

        private Guid[] listIds(Guid patientId, int sessionId)
        {
            // Starts as an empty array, so no match yields zero elements rather than null.
            var result = new Guid[] { };

            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction;

                transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectMeasuresByPatientIdSessionIdCommandText))
                    {
                        command.Parameters.AddWithValue("@patient_fkey", patientId);
                        // Added after @patient_fkey, following the order of the placeholders in
                        // selectMeasuresByPatientIdSessionIdCommandText.
                        command.Parameters.AddWithValue("@sitzung_nr", sessionId);

                        var dt = OleDbStaticHelper.GetInstance().GetData(transaction, command);

                        if (dt != null && 0 < dt.Rows.Count)
                        {
                            result = new Guid[dt.Rows.Count];
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                // Same direct unboxing as in the other listIds overload; rows keep
                                // the newest-first order of the query.
                                var g = (Guid)dt.Rows[i]["messung_pk"];
                                result[i] = g;
                            }
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    Logger.Instance.Write("Error on transaction: create(measure).", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    connection.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the caller's transaction and leaves it open. Returns an empty collection when the
        /// patient has no non-deleted measurements. Exceptions propagate unchanged.
        /// </summary>
        private MeasureCollection list(OleDbTransaction transaction, PatientInfo item)
        {
            MeasureCollection result = new MeasureCollection();

            using (OleDbCommand command = new OleDbCommand(selectMeasureByPatientIdCommandText))
            {
                command.Parameters.AddWithValue("@patient_fkey", item.PATIENT_ID);

                DataTable dt = OleDbStaticHelper.GetInstance().GetData(transaction, command);

                if (dt != null && 0 < dt.Rows.Count)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        MeasureInfo measureItem = new MeasureInfo(row);
                        // The PflegeFaktor lookup runs in the caller's transaction, one query per
                        // measurement row.
                        measureItem.PflegeFaktor = getPflegeMeasureOrCreate(transaction, measureItem.Messung_ID);
                        result.Add(measureItem);
                    }
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Guarantees a non-null PflegeFaktor. When no PflegeMeasure row exists, a default
        /// PflegeFaktorInfo is returned but not written to the database; a later update inserts it,
        /// because getPflegeMeasure still finds no row then.
        /// </summary>
        private PflegeFaktorInfo getPflegeMeasureOrCreate(OleDbTransaction transaction, Guid measureId)
        {
            var result = getPflegeMeasure(transaction, measureId);

            if (result == null)
            {
                result = new PflegeFaktorInfo();
            }

            return result;
        }

        /// <summary>
        /// Returns a PflegeFaktorInfo built from the first matching row, or null when none exists.
        /// update relies on that null to choose an insert over an update.
        /// </summary>
        private PflegeFaktorInfo getPflegeMeasure(OleDbTransaction transaction, Guid measureId)
        {
            using (OleDbCommand command = new OleDbCommand(selectPflegeMeasuresById))
            {
                command.Parameters.AddWithValue("@measure_fk", measureId);

                DataTable dataTable = OleDbStaticHelper.GetInstance().GetData(transaction, command);

                if (dataTable != null && 0 < dataTable.Rows.Count)
                {
                    // The loop returns on its first pass, so only the first matching row is ever
                    // used.
                    foreach (DataRow dataRow in dataTable.Rows)
                    {
                        return new PflegeFaktorInfo(dataRow);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Opens its own transaction and loads the row and its PflegeFaktor. Only when the row
        /// exists does it also load its MultiData, then it commits.
        /// </summary>
        private MeasureInfo getMeasureById(Guid measureId)
        {
            MeasureInfo result = null;

            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction;

                transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectMeasureByIdCommandText))
                    {
                        command.Parameters.AddWithValue("@measure_key", measureId);

                        DataTable dt = OleDbStaticHelper.GetInstance().GetData(transaction, command);

                        if (dt != null && 0 < dt.Rows.Count)
                        {
                            result = new MeasureInfo(dt.Rows[0]);
                            result.PflegeFaktor = getPflegeMeasureOrCreate(transaction, result.Messung_ID);
                        }
                    }

                    // MultiData is fetched only for a found row, through the same transaction,
                    // using the public wrapper.
                    if (result != null)
                    {
                        result.MultiData = GetMultiDataByMeasureId(transaction, measureId);
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // A failure is logged and the transaction rolled back; the method returns
                    // whatever result held at that point.
                    Logger.Instance.Write("Error on transaction GetMeasureById.", ex);
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                }
                finally
                {
                    connection.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Runs in the caller's transaction and never commits. On failure it logs and rolls back
        /// the caller's transaction, after which that transaction can no longer be used for further
        /// commands.
        /// </summary>
        private MeasureInfo getMeasureById(OleDbTransaction transaction, Guid measureId)
        {
            MeasureInfo result = null;

            try
            {
                using (OleDbCommand command = new OleDbCommand(selectMeasureByIdCommandText))
                {
                    command.Parameters.AddWithValue("@measure_key", measureId);

                    DataTable dt = OleDbStaticHelper.GetInstance().GetData(transaction, command);

                    if (dt != null && 0 < dt.Rows.Count)
                    {
                        result = new MeasureInfo(dt.Rows[0]);
                        result.PflegeFaktor = getPflegeMeasureOrCreate(transaction, result.Messung_ID);
                        // MultiData is loaded here together with PflegeFaktor, both in the
                        // caller's transaction.
                        result.MultiData = GetMultiDataByMeasureId(transaction, result.Messung_ID);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Write("Error on transaction GetMeasureById.", ex);
                OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
            }

            return result;
        }

        /// <summary>
        /// Looks up in two steps. First it matches patient and exact date. When nothing matched and
        /// Measure_Guid holds a non-empty Guid string, it then matches patient and measure_guid.
        /// Only the first step also loads MultiData.
        /// </summary>
        private MeasureInfo getMeasureByPatientIdAndDate(OleDbTransaction transaction, MeasureInfo item)
        {
            MeasureInfo measureInfo = null;

            try
            {
                using (OleDbCommand command = new OleDbCommand(selectMeasureByPatientIdAndDateCommandText))
                {
                    command.Parameters.AddWithValue("@patient_fkey", item.Patient_FK);
                    // Typed explicitly as OleDbType.Date, like the other date parameters, rather
                    // than left to AddWithValue's inference.
                    OleDbParameter param = new OleDbParameter("@datum", OleDbType.Date);
                    param.Value = item.Datum;
                    command.Parameters.Add(param);

                    using (DataTable dt = OleDbStaticHelper.GetInstance().GetData(transaction, command))
                    {
                        if (dt != null && 0 < dt.Rows.Count)
                        {
                            measureInfo = new MeasureInfo(dt.Rows[0]);
                            measureInfo.PflegeFaktor = getPflegeMeasureOrCreate(transaction, measureInfo.Messung_ID);
                            measureInfo.MultiData = GetMultiDataByMeasureId(transaction, measureInfo.Messung_ID);
                        }
                    }
                }

                if (measureInfo == null)
                {
                    // The fallback is skipped for a null or empty Measure_Guid and for the text
                    // form of Guid.Empty; the comparison is an exact, case-sensitive string match.
                    if (!string.IsNullOrEmpty(item.Measure_Guid))
                    {
                        Guid emptyGuid = Guid.Empty;
                        if (emptyGuid.ToString() != item.Measure_Guid)
                        {
                            // This query does not filter on deleted, so the fallback can return a
                            // measurement whose deleted flag is set.
                            using (OleDbCommand command = new OleDbCommand("SELECT * FROM messung WHERE patient_fk = @patient_fkey AND measure_guid = @measure_guid"))
                            {
                                command.Parameters.AddWithValue("@patient_fkey", item.Patient_FK);
                                command.Parameters.AddWithValue("@measure_guid", item.Measure_Guid);

                                using (DataTable dt = OleDbStaticHelper.GetInstance().GetData(transaction, command))
                                {
                                    if (dt != null && 0 < dt.Rows.Count)
                                    {
                                        measureInfo = new MeasureInfo(dt.Rows[0]);
                                        measureInfo.PflegeFaktor = getPflegeMeasureOrCreate(transaction, measureInfo.Messung_ID);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Write("Error on transaction GetMeasureByIdAndDate.", ex);
                // Errors are logged and rethrown wrapped, with no rollback here, leaving the
                // caller to decide what happens to its transaction.
                throw new Exception("Error on transaction GetMeasureByIdAndDate.", ex);
            }

            return measureInfo;
        }

        /// <summary>
        /// Returns the first MultiData row linked to the measurement, or null. Failures are logged
        /// and rethrown wrapped in a new Exception, and the transaction is left to the caller.
        /// </summary>
        private MultiDataInfo getMultiDataByMeasureId(OleDbTransaction transaction, Guid measureId)
        {
            MultiDataInfo result = null;

            try
            {
                using (OleDbCommand command = new OleDbCommand("SELECT * FROM multidata WHERE measure_fk = @measure_fkey"))
                {
                    command.Parameters.AddWithValue("@measure_fkey", measureId);

                    using (DataTable dt = OleDbStaticHelper.GetInstance().GetData(transaction, command))
                    {
                        if (dt != null && 0 < dt.Rows.Count)
                        {
                            // Only the first row is mapped. create inserts a MultiData row only
                            // when none exists for the key, so normally there is at most one.
                            result = new MultiDataInfo(dt.Rows[0]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Write("Error on transaction GetMeasureByIdAndDate.", ex);
                throw new Exception("Error on transaction GetMeasureByIdAndDate.", ex);
            }

            return result;
        }

        /// <summary>
        /// Gibt die Anzahl der gespeicherten, nicht gelöschten Messungen zurück.
        /// </summary>
        /// <returns></returns>
        private int getMeasureCount()
        {
            int result = 0;

            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction;

                transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectMeasureCountCommandText))
                    {
                        result = Converter.ToInt32(OleDbStaticHelper.GetInstance().ExecuteScalar(transaction, command));
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Resets the count so that a failed query yields 0 rather than an exception.
                    result = 0;
                    Logger.Instance.Write("Error on transaction: getMeasureCount().", ex);
                }
                finally
                {
                    connection.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Gibt die Anzahl der gespeicherten, nicht gelöschten Messungen zu einem
        /// bestimmten Issuer zurück.
        /// </summary>
        /// <returns></returns>
        private int getMeasureCount(IssuerInfo item)
        {
            int result = 0;

            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction;

                transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    using (OleDbCommand command = new OleDbCommand(selectMeasureCountByIssuerIdCommandText))
                    {
                        // A null item throws inside the try and is handled like any other failure,
                        // returning 0.
                        command.Parameters.AddWithValue("@issuer_fkey", item.Issuer_key);

                        result = Converter.ToInt32(OleDbStaticHelper.GetInstance().ExecuteScalar(transaction, command));
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // As in the parameterless overload, a failure is reported to the caller only
                    // as a count of 0.
                    result = 0;
                    Logger.Instance.Write("Error on transaction: getMeasureCount(...).", ex);
                }
                finally
                {
                    connection.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Commits on success. There is no catch, so an exception from the update propagates to the
        /// caller after finally closes the connection, with no explicit rollback.
        /// </summary>
        private int update(MeasureInfo item)
        {
            int result = 0;

            using (OleDbConnection connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction;

                transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    result = update(transaction, item);

                    transaction.Commit();
                }
                finally
                {
                    connection.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Updates the measurement row, then upserts its PflegeMeasure row, with a lookup choosing
        /// insert or update. The return value counts only measurement rows changed by the first
        /// statement; the PflegeMeasure step runs whatever that count is.
        /// </summary>
        private int update(OleDbTransaction transaction, MeasureInfo item)
        {
            int result = 0;
            PflegeFaktorInfo pflegeFaktorInfo;

            using (OleDbCommand command = new OleDbCommand(updateMeasureCommandText))
            {
                // Uses the same parameter array as the insert. The update text takes @messung_id
                // in its trailing WHERE clause, matching that entry's last position in the array.
                result = OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command, GetParametersByEntity(item));
            }

            pflegeFaktorInfo = getPflegeMeasure(transaction, item.Messung_ID);

            // item.PflegeFaktor is read in both branches and must be non-null. Measurements loaded
            // by this class always carry one through getPflegeMeasureOrCreate.
            if (pflegeFaktorInfo == null)
            {
                using (OleDbCommand command = new OleDbCommand(insertPflegeMeasureCommandText))
                {
                    OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command, GetParametersByEntity(item.Messung_ID, item.PflegeFaktor));
                }
            }
            else
            {
                using (OleDbCommand command = new OleDbCommand(updatePflegeMeasureCommandText))
                {
                    OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command, GetParametersByEntity(item.Messung_ID, item.PflegeFaktor));
                }
            }

            return result;
        }

        #endregion private Methodes

        #region public static Methodes

        /// <summary>
        /// Deletes the measurement row by key in the caller's transaction and returns the
        /// affected-row count, which is 0 when the key is absent. This statement removes only the
        /// messung row.
        /// </summary>
        public static int Delete(OleDbTransaction transaction, Guid id)
        {
            using (OleDbCommand command = new OleDbCommand("DELETE FROM messung WHERE messung_pk = @id"))
            {
                command.Parameters.AddWithValue("@id", id);
                return OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, command);
            }
        }

        #endregion public static Methodes

        #endregion Methodes

        #region Parameter

        /// <summary>
        /// Builds the parameter list shared by insertMeasureCommandText and
        /// updateMeasureCommandText. OleDb binds by position, so the array order, not the names,
        /// decides which column each value reaches. A new column needs its parameter at the same
        /// position in both SQL texts and in this array. messung_id is created early but placed
        /// last, because the insert lists messung_pk as its final column and the update uses it in
        /// the trailing WHERE.
        /// </summary>
        protected virtual OleDbParameter[] GetParametersByEntity(MeasureInfo item)
        {
            OleDbParameter measure_guid = new OleDbParameter("@measure_guid", item.Measure_Guid);
            OleDbParameter messung_id = new OleDbParameter("@messung_id", item.Messung_ID);
            OleDbParameter patient_fk = new OleDbParameter("@patient_fkey", item.Patient_FK);
            OleDbParameter issuer_fkey = new OleDbParameter("@issuer_fkey", item.Issuer_fkey);
            OleDbParameter sitzung_nr = new OleDbParameter("@sitzung_nr", item.Sitzung_Nr);
            OleDbParameter deleted = new OleDbParameter("@deleted", item.Deleted);
            // The three date values are typed explicitly as OleDbType.Date instead of letting the
            // parameter infer a type from the DateTime.
            OleDbParameter datum = new OleDbParameter("@datum", OleDbType.Date);
            datum.Value = item.Datum;
            OleDbParameter created_at = new OleDbParameter("@created_at", OleDbType.Date);
            created_at.Value = item.Created_at;
            OleDbParameter changed_at = new OleDbParameter("@changed_at", OleDbType.Date);
            changed_at.Value = item.Changed_at;
            OleDbParameter age = new OleDbParameter("@age", item.Age);
            OleDbParameter is_manual_sta = new OleDbParameter("@is_manual_sta", item.Is_manual_Sta);
            OleDbParameter dialysisStatus = new OleDbParameter("@dialysis_status", item.Dialysis_status);
            OleDbParameter filtrationQuantity = new OleDbParameter("@filtrationQuantity", item.FiltrationQuantity);
            OleDbParameter DryWeight = new OleDbParameter("@DryWeight", item.DryWeight);
            OleDbParameter Groesse = new OleDbParameter("@groesse", item.Groesse);
            OleDbParameter Gewicht = new OleDbParameter("@gewicht", item.Gewicht);
            OleDbParameter RZ = new OleDbParameter("@rz", item.RzRARB);
            OleDbParameter XC = new OleDbParameter("@xc", item.XcRARB);
            OleDbParameter PhaseAngel = new OleDbParameter("@pa", item.PaRARB);
            OleDbParameter PA_LA_RA = new OleDbParameter("@paLARA", item.PaRALA);
            OleDbParameter PA_LA_LB = new OleDbParameter("@paLALB", item.PaLALB);
            OleDbParameter PA_RB_LB = new OleDbParameter("@paLBRB", item.PaRBLB);
            OleDbParameter FF_XC = new OleDbParameter("@ffxc", item.XcRBLB);
            OleDbParameter FF_RZ = new OleDbParameter("@ffrz", item.RzRBLB);
            OleDbParameter RZ_LA_RA = new OleDbParameter("@rzLARA", item.RzRALA);
            OleDbParameter XC_LA_RA = new OleDbParameter("@xcLARA", item.XcRALA);
            OleDbParameter RZ_LA_LB = new OleDbParameter("@rzLALB", item.RzLALB);
            OleDbParameter XC_LA_LB = new OleDbParameter("@xcLALB", item.XcLALB);
            OleDbParameter RZ_RA_LB = new OleDbParameter("@rzRALB", item.RzRALB);
            OleDbParameter XC_RA_LB = new OleDbParameter("@xcRALB", item.XcRALB);
            OleDbParameter XC_RA_RA = new OleDbParameter("@paRALB", item.PaRALB);
            OleDbParameter RZ_LB_RA = new OleDbParameter("@rzLARB", item.RzRBLA);
            OleDbParameter XC_LB_RA = new OleDbParameter("@xcLARB", item.XcRBLA);
            OleDbParameter XC_RB_LA = new OleDbParameter("@paLARB", item.PaRBLA);
            OleDbParameter belly_length = new OleDbParameter("@belly_length", item.Belly_length);
            // FoodType is bound as the text returned by its ToString(), not as a number.
            OleDbParameter foodtype = new OleDbParameter("@foodtype", item.FoodType.ToString());
            OleDbParameter FFM = new OleDbParameter("@ffm", item.Ffm);
            OleDbParameter FM = new OleDbParameter("@fm", item.Fm);
            OleDbParameter FFM_FM = new OleDbParameter("@ffm_fm", item.Ffm_Fm);
            OleDbParameter TBW = new OleDbParameter("@tbw", item.Tbw);
            OleDbParameter TBWFF = new OleDbParameter("@tbwFF", item.TbwFootFoot);
            OleDbParameter ECW = new OleDbParameter("@ecw", item.Ecw);
            OleDbParameter ICW = new OleDbParameter("@icw", item.Icw);
            OleDbParameter BCM = new OleDbParameter("@bcm", item.Bcm);
            OleDbParameter ZELLANTEIL = new OleDbParameter("@zellanteil", item.Zellanteil);
            OleDbParameter BMI = new OleDbParameter("@bmi", item.Bmi);
            OleDbParameter ECM = new OleDbParameter("@ecm", item.Ecm);
            OleDbParameter BCMI = new OleDbParameter("@bcmi", item.Bcmi);
            OleDbParameter BMR = new OleDbParameter("@bmr", item.Bmr);
            OleDbParameter ECWPERCENT = new OleDbParameter("@ecwpercent", item.EcwPercent);
            OleDbParameter ICWPERCENT = new OleDbParameter("@icwpercent", item.IcwPercent);
            OleDbParameter BCMPERCENT = new OleDbParameter("@bcmpercent", item.BcmPercent);
            OleDbParameter ECMPERCENT = new OleDbParameter("@ecmpercent", item.EcmPercent);
            OleDbParameter TBWPERCENT = new OleDbParameter("@tbwpercent", item.TbwPercent);
            OleDbParameter FMPERCENT = new OleDbParameter("@fmpercent", item.FmPercent);
            OleDbParameter FFMPERCENT = new OleDbParameter("@ffmpercent", item.FfmPercent);
            OleDbParameter ECM_BCM = new OleDbParameter("@ecmdivbcm", item.EcmDivBcm);
            OleDbParameter CALCFUNCTION = new OleDbParameter("@calcfunction", item.Calcfunction);
            OleDbParameter FFMK = new OleDbParameter("@ffmk", item.Ffmk);
            OleDbParameter FMK = new OleDbParameter("@fmk", item.Fmk);
            OleDbParameter FMKPERCENT = new OleDbParameter("@fmkpercent", item.FmkPercent);
            OleDbParameter FFMKPERCENT = new OleDbParameter("@ffmkpercent", item.FfmkPercent);
            OleDbParameter RDNA = new OleDbParameter("@rdna", item.Rdna);
            OleDbParameter BCM_RELATIV = new OleDbParameter("@bcm_relativ", item.Bcm_relativ);
            OleDbParameter ECM_RELATIV = new OleDbParameter("@ecm_relativ", item.Ecm_relativ);
            OleDbParameter FFM_HYDRATION = new OleDbParameter("@ffm_hydration", item.Ffm_hydration);
            OleDbParameter FFM_STD = new OleDbParameter("@ffm_std", item.Ffm_std);
            OleDbParameter FM_STD = new OleDbParameter("@fm_std", item.Fm_std);
            OleDbParameter FFM_FM_STD = new OleDbParameter("@ffm_fm_std", item.Ffm_fm_std);
            OleDbParameter FMPERCENT_STD = new OleDbParameter("@fmpercent_std", item.Fmpercent_std);
            OleDbParameter FFMPERCENT_STD = new OleDbParameter("@ffmpercent_std", item.Ffmpercent_std);
            // RFactor and XFactor are cast to double before binding, so the parameter type is
            // inferred from double.
            OleDbParameter rfactor = new OleDbParameter("@rfactor", (double)item.RFactor);
            OleDbParameter xfactor = new OleDbParameter("@xfactor", (double)item.XFactor);
            OleDbParameter country = new OleDbParameter("@country", item.Country);
            OleDbParameter metertype = new OleDbParameter("@metertype", item.MeterType);
            OleDbParameter meterid = new OleDbParameter("@meterid", Helper.GetDBNullOrObject(item.MeterId));
            OleDbParameter meterfw = new OleDbParameter("@meterfw", Helper.GetDBNullOrObject(item.MeterFw));
            OleDbParameter af = new OleDbParameter("@af", item.AF);
            OleDbParameter energySurcharge = new OleDbParameter("@energySurcharge", item.EnergySurcharge);
            // The three flags are bound as the integers 1 or 0 rather than as booleans.
            OleDbParameter fever = new OleDbParameter("@fever", item.Fever ? 1 : 0);
            OleDbParameter tumor = new OleDbParameter("@tumor", item.Tumor ? 1 : 0);
            OleDbParameter decubitus = new OleDbParameter("@decubitus", item.Decubitus ? 1 : 0);
            OleDbParameter drinkfood = new OleDbParameter("@drinkfood", item.DrinkFood);
            OleDbParameter waterbalance = new OleDbParameter("@waterbalance", item.Waterbalance);
            OleDbParameter hydratationIndex = new OleDbParameter("@hydratationIndex", item.HydratationIndex);
            OleDbParameter calc = new OleDbParameter("@calc", item.Calc);
            OleDbParameter metabolicCheck1 = new OleDbParameter("@metaboliccheck_1", item.MetabolicCheckAnswer_1);
            OleDbParameter metabolicCheck2 = new OleDbParameter("@metaboliccheck_2", item.MetabolicCheckAnswer_2);
            OleDbParameter metabolicCheck3 = new OleDbParameter("@metaboliccheck_3", item.MetabolicCheckAnswer_3);
            OleDbParameter metabolicCheck4 = new OleDbParameter("@metaboliccheck_4", item.MetabolicCheckAnswer_4);
            OleDbParameter notiz = new OleDbParameter("@notiz", Helper.GetDBNullOrObject(item.Notiz));
            OleDbParameter carbsFactor;
            OleDbParameter activityFactor;

            // If reading CarbsFactor or ActivityFactor throws, the catch binds DBNull instead. The
            // array still gets an entry at this position, so every later value stays aligned with
            // its column.
            try
            {
                carbsFactor = new OleDbParameter("@CarbsFactor", Helper.GetDBNullOrObject(item.CarbsFactor));
            }
            catch
            {
                carbsFactor = new OleDbParameter("@CarbsFactor", DBNull.Value);
            }

            try
            {
                activityFactor = new OleDbParameter("@ActivityFactor", Helper.GetDBNullOrObject(item.ActivityFactor));
            }
            catch
            {
                activityFactor = new OleDbParameter("@ActivityFactor", DBNull.Value);
            }

            // Six skin blocks of four values each, in the order of the rh1/xh1/rh2/xh2 columns in
            // both SQL texts. Every Skin property is dereferenced, so each must be non-null.
            OleDbParameter rh1RARB = new OleDbParameter("@rh1RARB", item.SkinRARB.Rh1);
            OleDbParameter xh1RARB = new OleDbParameter("@xh1RARB", item.SkinRARB.Xh1);
            OleDbParameter rh2RARB = new OleDbParameter("@rh2RARB", item.SkinRARB.Rh2);
            OleDbParameter xh2RARB = new OleDbParameter("@xh2RARB", item.SkinRARB.Xh2);

            OleDbParameter rh1RALA = new OleDbParameter("@rh1RALA", item.SkinRALA.Rh1);
            OleDbParameter xh1RALA = new OleDbParameter("@xh1RALA", item.SkinRALA.Xh1);
            OleDbParameter rh2RALA = new OleDbParameter("@rh2RALA", item.SkinRALA.Rh2);
            OleDbParameter xh2RALA = new OleDbParameter("@xh2RALA", item.SkinRALA.Xh2);

            OleDbParameter rh1RBLB = new OleDbParameter("@rh1RBLB", item.SkinRBLB.Rh1);
            OleDbParameter xh1RBLB = new OleDbParameter("@xh1RBLB", item.SkinRBLB.Xh1);
            OleDbParameter rh2RBLB = new OleDbParameter("@rh2RBLB", item.SkinRBLB.Rh2);
            OleDbParameter xh2RBLB = new OleDbParameter("@xh2RBLB", item.SkinRBLB.Xh2);

            OleDbParameter rh1LALB = new OleDbParameter("@rh1LALB", item.SkinLALB.Rh1);
            OleDbParameter xh1LALB = new OleDbParameter("@xh1LALB", item.SkinLALB.Xh1);
            OleDbParameter rh2LALB = new OleDbParameter("@rh2LALB", item.SkinLALB.Rh2);
            OleDbParameter xh2LALB = new OleDbParameter("@xh2LALB", item.SkinLALB.Xh2);

            OleDbParameter rh1RALB = new OleDbParameter("@rh1RALB", item.SkinRALB.Rh1);
            OleDbParameter xh1RALB = new OleDbParameter("@xh1RALB", item.SkinRALB.Xh1);
            OleDbParameter rh2RALB = new OleDbParameter("@rh2RALB", item.SkinRALB.Rh2);
            OleDbParameter xh2RALB = new OleDbParameter("@xh2RALB", item.SkinRALB.Xh2);

            OleDbParameter rh1RBLA = new OleDbParameter("@rh1RBLA", item.SkinRBLA.Rh1);
            OleDbParameter xh1RBLA = new OleDbParameter("@xh1RBLA", item.SkinRBLA.Xh1);
            OleDbParameter rh2RBLA = new OleDbParameter("@rh2RBLA", item.SkinRBLA.Rh2);
            OleDbParameter xh2RBLA = new OleDbParameter("@xh2RBLA", item.SkinRBLA.Xh2);

            OleDbParameter smi = new OleDbParameter("@smi", item.SMI);
            OleDbParameter smm = new OleDbParameter("@smm", item.SMM);

            OleDbParameter attendingDoctor = new OleDbParameter("@AttendingDoctor", Helper.GetDBNullOrObject(item.AttendingDoctor));
            OleDbParameter hospital = new OleDbParameter("@Hospital", Helper.GetDBNullOrObject(item.Hospital));
            OleDbParameter hospitalWard = new OleDbParameter("@HospitalWard", Helper.GetDBNullOrObject(item.HospitalWard));
            OleDbParameter hospitalRoom = new OleDbParameter("@HospitalRoom", Helper.GetDBNullOrObject(item.HospitalRoom));
            OleDbParameter measuringPerson = new OleDbParameter("@MeasuringPerson", Helper.GetDBNullOrObject(item.MeasuringPerson));

            OleDbParameter recordStataus = new OleDbParameter("@record_status", item.Record_Status);

            // The order here must match, one for one, the column list of insertMeasureCommandText
            // and the SET list of updateMeasureCommandText. The local variable names do not always
            // match the placeholder they carry; the placeholder order is what counts.
            OleDbParameter[] result = {
                measure_guid,
                patient_fk,
                issuer_fkey,
                sitzung_nr,
                deleted, datum, created_at, changed_at, age, is_manual_sta,
                dialysisStatus,
                filtrationQuantity,
                DryWeight,
                Groesse,
                Gewicht, RZ, XC,
                PhaseAngel, PA_LA_RA, PA_LA_LB, PA_RB_LB, FF_RZ, FF_XC, RZ_LA_RA, XC_LA_RA, RZ_LA_LB, XC_LA_LB, RZ_RA_LB, XC_RA_LB, XC_RA_RA, RZ_LB_RA, XC_LB_RA, XC_RB_LA, belly_length, foodtype,
                FFM, FM, FFM_FM, TBW, TBWFF, ECW, ICW, BCM, ZELLANTEIL, BMI,
                ECM, BCMI, BMR,
                ECWPERCENT, ICWPERCENT, BCMPERCENT, ECMPERCENT, TBWPERCENT, FMPERCENT, FFMPERCENT, ECM_BCM, CALCFUNCTION, FFMK, FMK, FMKPERCENT, FFMKPERCENT,
                RDNA, BCM_RELATIV, ECM_RELATIV, FFM_HYDRATION, FFM_STD, FM_STD, FFM_FM_STD, FMPERCENT_STD, FFMPERCENT_STD,
                rfactor, xfactor, country, metertype, meterid, meterfw, af, energySurcharge, fever, tumor, decubitus, drinkfood, waterbalance, hydratationIndex,
                calc, metabolicCheck1, metabolicCheck2, metabolicCheck3, metabolicCheck4, notiz, carbsFactor, activityFactor,
                rh1RARB, xh1RARB, rh2RARB, xh2RARB,
                rh1RALA, xh1RALA, rh2RALA, xh2RALA,
                rh1RBLB, xh1RBLB, rh2RBLB, xh2RBLB,
                rh1LALB, xh1LALB, rh2LALB, xh2LALB,
                rh1RALB, xh1RALB, rh2RALB, xh2RALB,
                rh1RBLA, xh1RBLA, rh2RBLA, xh2RBLA,
                smi, smm,
                attendingDoctor, hospital, hospitalWard, hospitalRoom, measuringPerson,
                recordStataus,
                messung_id
            };

            return result;
        }

        /// <summary>
        /// Builds the PflegeMeasure parameters for both insertPflegeMeasureCommandText and
        /// updatePflegeMeasureCommandText: fourteen values in column order, then measureFK last.
        /// That last entry matches the insert's final measure_fk column and the update's WHERE
        /// clause. item must not be null.
        /// </summary>
        protected virtual OleDbParameter[] GetParametersByEntity(Guid measureId, PflegeFaktorInfo item)
        {
            OleDbParameter measureFK = new OleDbParameter("@measure_fk", measureId);
            OleDbParameter tumorFactor = new OleDbParameter("@tumorfaktor", item.TumorFaktor);
            OleDbParameter frakturFaktor = new OleDbParameter("@frakturfaktor", item.FrakturFaktor);
            OleDbParameter dekubitusFaktor = new OleDbParameter("@dekubitusfaktor", item.DekubitusFaktor);
            OleDbParameter sepsisFaktor = new OleDbParameter("@sepsisfaktor", item.SepsisFaktor);
            OleDbParameter palFaktor = new OleDbParameter("@palfaktor", item.PalFaktor);
            OleDbParameter trinkvolumenMlPerSonde = new OleDbParameter("@trinkvolumenMl", item.TrinkvolumenMlPerSonde);
            OleDbParameter trinkvolumenMlkg = new OleDbParameter("@trinkvolumenMlkg", item.TrinkvolumenMlkg);
            OleDbParameter proteinzufuhrGProKg = new OleDbParameter("@proteinzufuhrGProKg", item.ProteinzufuhrGProKg);
            OleDbParameter energiezuschlaege = new OleDbParameter("@energiezuschlaege", item.Energiezuschlaege);

            OleDbParameter bloodpressure1 = new OleDbParameter("@Bloodpressure1", item.Bloodpressure1);
            OleDbParameter bloodpressure2 = new OleDbParameter("@Bloodpressure2", item.Bloodpressure2);
            OleDbParameter pulse = new OleDbParameter("@Pulse", item.Pulse);
            OleDbParameter spo2 = new OleDbParameter("@SpO2", item.SpO2);
            OleDbParameter bodyTemperature = new OleDbParameter("@BodyTemperature", item.BodyTemperature);

            // The nine factor values come first, then the five vital-sign values, then the key,
            // exactly as the two PflegeMeasure texts list them.
            OleDbParameter[] result = {
                tumorFactor,
                frakturFaktor,
                dekubitusFaktor,
                sepsisFaktor,
                palFaktor,
                trinkvolumenMlPerSonde,
                trinkvolumenMlkg,
                proteinzufuhrGProKg,
                energiezuschlaege,

                bloodpressure1,
                bloodpressure2,
                pulse,
                spo2,
                bodyTemperature,

                measureFK
            };

            return result;
        }

        /// <summary>
        /// Builds the MultiData parameters in the column order of insertMultiDataCommand. It lays
        /// out six blocks of ten Rz/Xc values with suffixes 2, 5, 50, 80 and 100, then RzhHand and
        /// RzhFoot, then the six patient fields, and finally the measure foreign key.
        /// </summary>
        protected virtual OleDbParameter[] GetParametersByEntity(MultiDataInfo item)
        {
            // Holds MeasureFK and is placed last in the array so it fills the final measure_fk
            // column; positional binding ignores its name.
            OleDbParameter deviceId = new OleDbParameter("@measue_fk", item.MeasureFK);
            OleDbParameter RarbRz2 = new OleDbParameter("@RarbRz2", item.RarbRz2);
            OleDbParameter RarbXc2 = new OleDbParameter("@RarbXc2", item.RarbXc2);
            OleDbParameter RarbRz5 = new OleDbParameter("@RarbRz5", item.RarbRz5);
            OleDbParameter RarbXc5 = new OleDbParameter("@RarbXc5", item.RarbXc5);
            OleDbParameter RarbRz50 = new OleDbParameter("@RarbRz50", item.RarbRz50);
            OleDbParameter RarbXc50 = new OleDbParameter("@RarbXc50", item.RarbXc50);
            OleDbParameter RarbRz80 = new OleDbParameter("@RarbRz80", item.RarbRz80);
            OleDbParameter RarbXc80 = new OleDbParameter("@RarbXc80", item.RarbXc80);
            OleDbParameter RarbRz100 = new OleDbParameter("@RarbRz100", item.RarbRz100);
            OleDbParameter RarbXc100 = new OleDbParameter("@RarbXc100", item.RarbXc100);

            OleDbParameter RalaRz2 = new OleDbParameter("@RalaRz2", item.RalaRz2);
            OleDbParameter RalaXc2 = new OleDbParameter("@RalaXc2", item.RalaXc2);
            OleDbParameter RalaRz5 = new OleDbParameter("@RalaRz5", item.RalaRz5);
            OleDbParameter RalaXc5 = new OleDbParameter("@RalaXc5", item.RalaXc5);
            OleDbParameter RalaRz50 = new OleDbParameter("@RalaRz50", item.RalaRz50);
            OleDbParameter RalaXc50 = new OleDbParameter("@RalaXc50", item.RalaXc50);
            OleDbParameter RalaRz80 = new OleDbParameter("@RalaRz80", item.RalaRz80);
            OleDbParameter RalaXc80 = new OleDbParameter("@RalaXc80", item.RalaXc80);
            OleDbParameter RalaRz100 = new OleDbParameter("@RalaRz100", item.RalaRz100);
            OleDbParameter RalaXc100 = new OleDbParameter("@RalaXc100", item.RalaXc100);

            OleDbParameter LbrbRz2 = new OleDbParameter("@LbrbRz2", item.LbrbRz2);
            OleDbParameter LbrbXc2 = new OleDbParameter("@LbrbXc2", item.LbrbXc2);
            OleDbParameter LbrbRz5 = new OleDbParameter("@LbrbRz5", item.LbrbRz5);
            OleDbParameter LbrbXc5 = new OleDbParameter("@LbrbXc5", item.LbrbXc5);
            OleDbParameter LbrbRz50 = new OleDbParameter("@LbrbRz50", item.LbrbRz50);
            OleDbParameter LbrbXc50 = new OleDbParameter("@LbrbXc50", item.LbrbXc50);
            OleDbParameter LbrbRz80 = new OleDbParameter("@LbrbRz80", item.LbrbRz80);
            OleDbParameter LbrbXc80 = new OleDbParameter("@LbrbXc80", item.LbrbXc80);
            OleDbParameter LbrbRz100 = new OleDbParameter("@LbrbRz100", item.LbrbRz100);
            OleDbParameter LbrbXc100 = new OleDbParameter("@LbrbXc100", item.LbrbXc100);

            OleDbParameter LalbRz2 = new OleDbParameter("@LalbRz2", item.LalbRz2);
            OleDbParameter LalbXc2 = new OleDbParameter("@LalbXc2", item.LalbXc2);
            OleDbParameter LalbRz5 = new OleDbParameter("@LalbRz5", item.LalbRz5);
            OleDbParameter LalbXc5 = new OleDbParameter("@LalbXc5", item.LalbXc5);
            OleDbParameter LalbRz50 = new OleDbParameter("@LalbRz50", item.LalbRz50);
            OleDbParameter LalbXc50 = new OleDbParameter("@LalbXc50", item.LalbXc50);
            OleDbParameter LalbRz80 = new OleDbParameter("@LalbRz80", item.LalbRz80);
            OleDbParameter LalbXc80 = new OleDbParameter("@LalbXc80", item.LalbXc80);
            OleDbParameter LalbRz100 = new OleDbParameter("@LalbRz100", item.LalbRz100);
            OleDbParameter LalbXc100 = new OleDbParameter("@LalbXc100", item.LalbXc100);

            OleDbParameter RalbRz2 = new OleDbParameter("@RalbRz2", item.RalbRz2);
            OleDbParameter RalbXc2 = new OleDbParameter("@RalbXc2", item.RalbXc2);
            OleDbParameter RalbRz5 = new OleDbParameter("@RalbRz5", item.RalbRz5);
            OleDbParameter RalbXc5 = new OleDbParameter("@RalbXc5", item.RalbXc5);
            OleDbParameter RalbRz50 = new OleDbParameter("@RalbRz50", item.RalbRz50);
            OleDbParameter RalbXc50 = new OleDbParameter("@RalbXc50", item.RalbXc50);
            OleDbParameter RalbRz80 = new OleDbParameter("@RalbRz80", item.RalbRz80);
            OleDbParameter RalbXc80 = new OleDbParameter("@RalbXc80", item.RalbXc80);
            OleDbParameter RalbRz100 = new OleDbParameter("@RalbRz100", item.RalbRz100);
            OleDbParameter RalbXc100 = new OleDbParameter("@RalbXc100", item.RalbXc100);

            OleDbParameter LarbRz2 = new OleDbParameter("@LarbRz2", item.LarbRz2);
            OleDbParameter LarbXc2 = new OleDbParameter("@LarbXc2", item.LarbXc2);
            OleDbParameter LarbRz5 = new OleDbParameter("@LarbRz5", item.LarbRz5);
            OleDbParameter LarbXc5 = new OleDbParameter("@LarbXc5", item.LarbXc5);
            OleDbParameter LarbRz50 = new OleDbParameter("@LarbRz50", item.LarbRz50);
            OleDbParameter LarbXc50 = new OleDbParameter("@LarbXc50", item.LarbXc50);
            OleDbParameter LarbRz80 = new OleDbParameter("@LarbRz80", item.LarbRz80);
            OleDbParameter LarbXc80 = new OleDbParameter("@LarbXc80", item.LarbXc80);
            OleDbParameter LarbRz100 = new OleDbParameter("@LarbRz100", item.LarbRz100);
            OleDbParameter LarbXc100 = new OleDbParameter("@LarbXc100", item.LarbXc100);

            OleDbParameter rzHand = new OleDbParameter("@RzhHand", item.RzhHand);
            OleDbParameter rzFoot = new OleDbParameter("@RzhFoot", item.RzhFoot);

            // Patient data
            OleDbParameter name = new OleDbParameter("@Name", item.Name);
            OleDbParameter firstname = new OleDbParameter("@Firstname", item.Firstname);
            // Gender is reduced to one letter: "F" only when the gender's text equals the name of
            // SexEnum.Female, and "M" for every other value.
            string sex = "M";

            if (SexEnum.Female.ToString() == Helper.GetDBNullOrObject(item.Gender).ToString())
            {
                sex = "F";
            }

            OleDbParameter gender = new OleDbParameter("@Gender", sex);
            OleDbParameter age = new OleDbParameter("@Age", item.Age);
            OleDbParameter height = new OleDbParameter("@Height", item.Height);
            OleDbParameter weight = new OleDbParameter("@Weight", item.Weight);

            // Order must follow the column list of insertMultiDataCommand; deviceId at the end
            // supplies measure_fk.
            OleDbParameter[] result = {
                RarbRz2,
                RarbXc2,
                RarbRz5,
                RarbXc5,
                RarbRz50,
                RarbXc50,
                RarbRz80,
                RarbXc80,
                RarbRz100,
                RarbXc100,
                RalaRz2,
                RalaXc2,
                RalaRz5,
                RalaXc5,
                RalaRz50,
                RalaXc50,
                RalaRz80,
                RalaXc80,
                RalaRz100,
                RalaXc100,
                LbrbRz2,
                LbrbXc2,
                LbrbRz5,
                LbrbXc5,
                LbrbRz50,
                LbrbXc50,
                LbrbRz80,
                LbrbXc80,
                LbrbRz100,
                LbrbXc100,
                LalbRz2,
                LalbXc2,
                LalbRz5,
                LalbXc5,
                LalbRz50,
                LalbXc50,
                LalbRz80,
                LalbXc80,
                LalbRz100,
                LalbXc100,
                RalbRz2,
                RalbXc2,
                RalbRz5,
                RalbXc5,
                RalbRz50,
                RalbXc50,
                RalbRz80,
                RalbXc80,
                RalbRz100,
                RalbXc100,
                LarbRz2,
                LarbXc2,
                LarbRz5,
                LarbXc5,
                LarbRz50,
                LarbXc50,
                LarbRz80,
                LarbXc80,
                LarbRz100,
                LarbXc100,
                rzHand,
                rzFoot,
                // Patient data
                name,
                firstname,
                gender,
                age,
                height,
                weight,
                deviceId
            };
            return result;
        }

        #endregion Parameter

        #region Command texts

        private static readonly string selectMeasuresByCategoryIDCommandText = "SELECT Messung.* FROM (Patient INNER JOIN analysis_category2patient ON Patient.PATIENT_pk = analysis_category2patient.patient_fk) INNER JOIN Messung ON Patient.PATIENT_pk = Messung.PATIENT_fk WHERE analysis_category2patient.analysis_category_fk=[@category_key]  AND analysis_category2patient.isdisabled=0";
        /// <summary>
        /// Used by getMeasureCount(IssuerInfo); counts only rows with deleted = 0.
        /// </summary>
        private static readonly string selectMeasureCountByIssuerIdCommandText = "SELECT COUNT(messung_pk) FROM messung WHERE deleted = 0 AND issuer_fkey = @issuer_fkey";
        /// <summary>
        /// Used by getMeasureCount(); counts only rows with deleted = 0.
        /// </summary>
        private static readonly string selectMeasureCountCommandText = "SELECT COUNT(messung_pk) FROM messung WHERE deleted = 0";
        /// <summary>
        /// Full rows for list(), newest first, excluding rows flagged deleted.
        /// </summary>
        private static readonly string selectMeasureByPatientIdCommandText = "SELECT * FROM messung WHERE deleted=0 AND patient_fk=@patient_fkey ORDER BY datum DESC";
        /// <summary>
        /// Keys only, for listIds(patientId), newest first.
        /// </summary>
        private static readonly string selectMeasuresByPatientIdCommandText = "SELECT messung_pk FROM messung WHERE deleted = 0 AND patient_fk = @patient_fkey ORDER BY datum DESC";
        /// <summary>
        /// Keys only, for listIds(patientId, sessionId); patient comes before session, matching the
        /// order in which listIds adds the parameters.
        /// </summary>
        private static readonly string selectMeasuresByPatientIdSessionIdCommandText = "SELECT messung_pk FROM messung WHERE patient_fk = @patient_fkey AND deleted = 0 AND sitzung_nr = @sitzung_nr ORDER BY datum DESC";
        /// <summary>
        /// Chosen by listAll when withDeleted is false.
        /// </summary>
        private static readonly string selectMeasuresCommandText = "SELECT * FROM messung WHERE deleted=0";
        /// <summary>
        /// Chosen by listAll when withDeleted is true; returns every row, including those flagged
        /// deleted.
        /// </summary>
        private static readonly string selectAllMeasuresCommandText = "SELECT * FROM messung";
        /// <summary>
        /// Single non-deleted row by primary key. Its one placeholder is filled by position from
        /// the parameter the getMeasureById overloads add.
        /// </summary>
        private static readonly string selectMeasureByIdCommandText = "SELECT * FROM messung WHERE deleted = 0 AND messung_pk = @messung_key";
        /// <summary>
        /// Exact equality on datum, so a stored value that differs in any part of date or time does
        /// not match.
        /// </summary>
        private static readonly string selectMeasureByPatientIdAndDateCommandText = "SELECT * FROM messung WHERE deleted = 0 AND patient_fk = @patient_fkey AND [datum] = @datum";
        /// <summary>
        /// Read by getPflegeMeasure, which uses only the first returned row.
        /// </summary>
        private static readonly string selectPflegeMeasuresById = "SELECT * FROM PflegeMeasure WHERE measure_fk = @measure_fk";
        private static readonly string insertMeasureCommandText = "INSERT INTO Messung (  measure_guid, patient_fk, issuer_fkey, sitzung_nr, [deleted], datum, [created_at], [changed_at], age, is_manual_sta, dialysis_status, filtrationQuantity, DryWeight, groesse, gewicht, rz, xc, pa, paLARA, paLALB, paLBRB, ffrz, ffxc, rzLARA, xcLARA, rzLALB, xcLALB, rzRALB, xcRALB, paRALB, rzLARB, xcLARB, paLARB, belly_length, foodtype, ffm, fm, ffm_fm, tbw, tbwff, ecw, icw, bcm, zellanteil, bmi, ecm, bcmi, bmr, ecwpercent, icwpercent, bcmpercent, ecmpercent, tbwpercent, fmpercent, ffmpercent, ecmdivbcm, calcfunction, ffmk, fmk, fmkpercent, ffmkpercent, rdna, bcm_relativ, ecm_relativ, ffm_hydration, ffm_std, fm_std, ffm_fm_std, fmpercent_std, ffmpercent_std, rfactor, xfactor, country, metertype, meterid, meterfw, af, energySurcharge, fever, tumor, decubitus, drinkfood, waterbalance, hydratationIndex, calc, metaboliccheck_1, metaboliccheck_2, metaboliccheck_3, metaboliccheck_4, notiz, CarbsFactor, ActivityFactor, rh1RARB, xh1RARB, rh2RARB, xh2RARB, rh1RALA, xh1RALA, rh2RALA, xh2RALA, rh1RBLB, xh1RBLB, rh2RBLB, xh2RBLB, rh1LALB, xh1LALB, rh2LALB, xh2LALB, rh1RALB, xh1RALB, rh2RALB, xh2RALB, rh1RBLA, xh1RBLA, rh2RBLA, xh2RBLA, smi, smm, AttendingDoctor, Hospital, HospitalWard, HospitalRoom, MeasuringPerson, record_status, messung_pk ) VALUES (  @measure_guid, @patient_fkey, @issuer_fkey, @sitzung_nr, [@deleted], @datum, @created_at, @changed_at, @age, @is_manual_sta, @dialysis_status, @filtrationQuantity, @DryWeight, @groesse, @gewicht, @rz, @xc, @pa, @paLARA, @paLALB, @paLBRB, @ffrz, @ffxc, @rzLARA, @xcLARA, @rzLALB, @xcLALB, @rzRALB, @xcRALB, @paRALB, @rzLARB, @xcLARB, @paLARB, @belly_length, @foodtype, @ffm, @fm, @ffm_fm, @tbw, @tbwff, @ecw, @icw, @bcm, @zellanteil, @bmi, @ecm, @bcmi, @bmr, @ecwpercent, @icwpercent, @bcmpercent, @ecmpercent, @tbwpercent, @fmpercent, @ffmpercent, @ecmdivbcm, @calcfunction, @ffmk, @fmk, @fmkpercent, @ffmkpercent, @rdna, @bcm_relativ, @ecm_relativ, @ffm_hydration, @ffm_std, @fm_std, @ffm_fm_std, @fmpercent_std, @ffmpercent_std, @rfactor, @xfactor, @country, @metertype, @meterid, @meterfw, @af, @energySurcharge, @fever, @tumor, @decubitus, @drinkfood, @waterbalance, @hydratationIndex, @calc, @metaboliccheck_1, @metaboliccheck_2, @metaboliccheck_3, @metaboliccheck_4, @notiz, @CarbsFactor, @ActivityFactor, @rh1RARB, @xh1RARB, @rh2RARB, @xh2RARB, @rh1RALA, @xh1RALA, @rh2RALA, @xh2RALA, @rh1RBLB, @xh1RBLB, @rh2RBLB, @xh2RBLB, @rh1LALB, @xh1LALB, @rh2LALB, @xh2LALB, @rh1RALB, @xh1RALB, @rh2RALB, @xh2RALB, @rh1RBLA, @xh1RBLA, @rh2RBLA, @xh2RBLA, @smi, @smm, @AttendingDoctor, @Hospital, @HospitalWard, @HospitalRoom, @MeasuringPerson, @record_status, @messung_id )";
        private static readonly string updateMeasureCommandText = "UPDATE messung SET measure_Guid = @measure_guid, patient_fk = @patient_fkey, issuer_fkey = @issuer_fkey, sitzung_nr = @sitzung_nr, [deleted] = [@deleted], [datum] = @datum, [created_at] = @created_at, [changed_at] = @changed_at, age = @age, is_manual_sta = @is_manual_sta, dialysis_status = @dialysis_status, filtrationQuantity = @filtrationQuantity, DryWeight = @DryWeight, GROESSE = @Height, GEWICHT = @Weight, RZ = @rz, XC = @xc, PA = @pa, paLARA = @paLARA, paLALB = @paLALB, paLBRB = @paLBRB, ffrz = @ffrz, ffxc = @ffxc, rzLARA = @rzLARA, xcLARA = @xcLARA, rzLALB = @rzLALB, xcLALB = @xcLALB, rzRALB = @rzRALB, xcRALB = @xcRALB, paRALB = @paRALB, rzLARB = @rzLARB, xcLARB = @xcLARB, paLARB = @paLARB, belly_length = @belly_length, foodtype = @foodtype, FFM = @ffm, FM = @fm, FFM_FM = @ffm_fm, TBW = @tbw, TBWFF = @tbwff, ECW = @ecw, ICW = @icw, BCM = @bcm, ZELLANTEIL = @zellanteil, BMI = @bmi, ECM = @ecm, BCMI = @bcmi, BMR = @bmr, ecwpercent = @ecwpercent, icwpercent = @icwpercent, bcmpercent = @bcmpercent, ecmpercent = @ecmpercent, tbwpercent = @tbwpercent, fmpercent = @fmpercent, ffmpercent = @ffmpercent, ECMDIVBCM = @ecmdivbcm, calcfunction = @calcfunction, FFMK = @ffmk, FMK = @fmk, FMKPERCENT = @fmkpercent, FFMKPERCENT = @ffmkpercent, rdna = @rdna, BCM_RELATIV = @bcm_relativ, ECM_RELATIV = @ecm_relativ, FFM_HYDRATION = @ffm_hydration, FFM_STD = @ffm_std, FM_STD = @fm_std, FFM_FM_STD = @ffm_fm_std, FMPERCENT_STD = @fmpercent_std, FFMPERCENT_STD = @ffmpercent_std,  rfactor = @rfactor, xfactor = @xfactor, country = @country, metertype = @metertype, meterid = @meterid, meterfw = @meterfw, af = @af, energySurcharge = @energySurcharge, fever = @fever, tumor = @tumor, decubitus = @decubitus, drinkfood = @drinkfood, waterbalance = @waterbalance, hydratationIndex = @hydratationIndex, calc = @calc, metaboliccheck_1 = @metaboliccheck_1, metaboliccheck_2 = @metaboliccheck_2, metaboliccheck_3 = @metaboliccheck_3, metaboliccheck_4 = @metaboliccheck_4, notiz = @notiz, CarbsFactor = @CarbsFactor, ActivityFactor = @ActivityFactor, rh1RARB = @rh1RARB, xh1RARB = @xh1RARB, rh2RARB = @rh2RARB, xh2RARB = @xh2RARB, rh1RALA = @rh1RALA, xh1RALA = @xh1RALA, rh2RALA = @rh2RALA, xh2RALA = @xh2RALA, rh1RBLB = @rh1RBLB, xh1RBLB = @xh1RBLB, rh2RBLB = @rh2RBLB, xh2RBLB = @xh2RBLB, rh1LALB = @rh1LALB, xh1LALB = @xh1LALB, rh2LALB = @rh2LALB, xh2LALB = @xh2LALB, rh1RALB = @rh1RALB, xh1RALB = @xh1RALB, rh2RALB = @rh2RALB, xh2RALB = @xh2RALB, rh1RBLA = @rh1RBLA, xh1RBLA = @xh1RBLA, rh2RBLA = @rh2RBLA, xh2RBLA = @xh2RBLA, smi = @smi, smm = @smm, AttendingDoctor = @AttendingDoctor, Hospital = @Hospital, HospitalWard = @HospitalWard, HospitalRoom = @HospitalRoom, MeasuringPerson = @MeasuringPerson, record_status = @record_status WHERE MESSUNG_pk = @messung_id";
        /// <summary>
        /// measure_fk is last, matching measureFK's last place in GetParametersByEntity(Guid,
        /// PflegeFaktorInfo).
        /// </summary>
        private static readonly string insertPflegeMeasureCommandText = "INSERT INTO PflegeMeasure (  tumorfaktor, frakturfaktor, dekubitusfaktor, sepsisfaktor, palfaktor, trinkvolumenMl, trinkvolumenMlkg, proteinzufuhrGProKg, energiezuschlaege, Bloodpressure1, Bloodpressure2, Pulse, SpO2, BodyTemperature, measure_fk ) VALUES (  @tumorfaktor, @frakturfaktor, @dekubitusfaktor, @sepsisfaktor, @palfaktor, @trinkvolumenMl, @trinkvolumenMlkg, @proteinzufuhrGProKg, @energiezuschlaege, @Bloodpressure1, @Bloodpressure2, @Pulse, @SpO2, @BodyTemperature, @measure_fk )";
        /// <summary>
        /// Same parameter array as the insert; the measure_fk test in the WHERE takes its last
        /// value.
        /// </summary>
        private static readonly string updatePflegeMeasureCommandText = "UPDATE PflegeMeasure SET tumorfaktor = @tumorfaktor, frakturfaktor = @frakturfaktor, dekubitusfaktor = @dekubitusfaktor, sepsisfaktor = @sepsisfaktor, palfaktor = @palfaktor, trinkvolumenMl = @trinkvolumenMl, trinkvolumenMlkg = @trinkvolumenMlkg, proteinzufuhrGProKg = @proteinzufuhrGProKg, energiezuschlaege = @energiezuschlaege, Bloodpressure1 = @Bloodpressure1, Bloodpressure2 = @Bloodpressure2, Pulse = @Pulse, SpO2 = @SpO2, BodyTemperature = @BodyTemperature WHERE measure_fk = @measure_fk";
        /// <summary>
        /// measure_fk is last, filled by the final entry of the MultiData parameter array.
        /// </summary>
        private static readonly string insertMultiDataCommand = "INSERT INTO MultiData( RarbRz2, RarbXc2, RarbRz5, RarbXc5, RarbRz50, RarbXc50, RarbRz80, RarbXc80, RarbRz100, RarbXc100, RalaRz2, RalaXc2, RalaRz5, RalaXc5, RalaRz50, RalaXc50, RalaRz80, RalaXc80, RalaRz100, RalaXc100, LbrbRz2, LbrbXc2, LbrbRz5, LbrbXc5, LbrbRz50, LbrbXc50, LbrbRz80, LbrbXc80, LbrbRz100, LbrbXc100, LalbRz2, LalbXc2, LalbRz5, LalbXc5, LalbRz50, LalbXc50, LalbRz80, LalbXc80, LalbRz100, LalbXc100, RalbRz2, RalbXc2, RalbRz5, RalbXc5, RalbRz50, RalbXc50, RalbRz80, RalbXc80, RalbRz100, RalbXc100, LarbRz2, LarbXc2, LarbRz5, LarbXc5, LarbRz50, LarbXc50, LarbRz80, LarbXc80, LarbRz100, LarbXc100, RzhHand, RzhFoot, Name, Firstname, Gender, Age, Height, Weight, measure_fk ) VALUES (  @RarbRz2, @RarbXc2, @RarbRz5, @RarbXc5, @RarbRz50, @RarbXc50, @RarbRz80, @RarbXc80, @RarbRz100, @RarbXc100, @RalaRz2, @RalaXc2, @RalaRz5, @RalaXc5, @RalaRz50, @RalaXc50, @RalaRz80, @RalaXc80, @RalaRz100, @RalaXc100, @LbrbRz2, @LbrbXc2, @LbrbRz5, @LbrbXc5, @LbrbRz50, @LbrbXc50, @LbrbRz80, @LbrbXc80, @LbrbRz100, @LbrbXc100, @LalbRz2, @LalbXc2, @LalbRz5, @LalbXc5, @LalbRz50, @LalbXc50, @LalbRz80, @LalbXc80, @LalbRz100, @LalbXc100, @RalbRz2, @RalbXc2, @RalbRz5, @RalbXc5, @RalbRz50, @RalbXc50, @RalbRz80, @RalbXc80, @RalbRz100, @RalbXc100, @LarbRz2, @LarbXc2, @LarbRz5, @LarbXc5, @LarbRz50, @LarbXc50, @LarbRz80, @LarbXc80, @LarbRz100, @LarbXc100, @RzhHand, @RzhFoot, @Name, @Firstname, @Gender, @Age, @Height, @Weight, @measure_fk )";

        #endregion Command texts
    }
}
