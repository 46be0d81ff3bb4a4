/*
 * Reads and writes a patient's metabolic measurement rows through OleDb. Each public method
 * forwards to a private worker. The worker takes a connection from OleDbStaticHelper, begins a
 * transaction on it, runs one parameterized statement and commits, so every call is its own short
 * unit of work. Reads turn each returned DataRow into a MetabolicInfo, and the insert builds its
 * parameters from the entity with GetParametersByEntity. Read failures are logged and yield null
 * or an empty collection, while a failed insert is rolled back and its exception is rethrown to
 * the caller.
 */
#region Using Directives
using System;
using System.Data;
using System.Data.OleDb;

using BelvaLor.Core.Logging;
using BelvaLor.Info;
#endregion

/// <summary>
/// The BelvaLor.DataAccess namespace holds the data access layer
/// for BelvaLor, providing simple CRUD operations
/// for the underlying database by using an OleDb provider.
/// </summary>
namespace BelvaLor.DataAccess
{
    /// <summary>
    /// MetabolicDataProvider defines all the Data-Access Logic
    /// methods for the Metabolic Business Entity
    /// </summary>
    public class MetabolicDataProvider
    {
        #region SQL-Statement constant values
        /// <summary>
        /// Returns every measurement of one patient with the newest datum first, so the first
        /// element of the resulting collection is the latest entry.
        /// </summary>
        private static readonly string selectCommandText = "SELECT * " +
            "FROM metabolic " +
            "WHERE patient_fk = @patient_fkey " +
            "ORDER BY datum DESC";

        private static readonly string selectByPatientIdCommandText = "SELECT *  " +
            "FROM metabolic  " +
            "WHERE DATUM =  (SELECT MAX(DATUM) FROM metabolic  WHERE  patient_fk = @patient_fkey AND (DATUM < @DateTime OR @DateTime IS NULL)) AND patient_fk = @patient_fkey";

        /// <summary>
        /// Fetches a single row by its primary key; zero rows means there is no such record.
        /// </summary>
        private static readonly string selectByIdCommandText = "SELECT * " +
            "FROM metabolic " +
            "WHERE metabolic_key = @metabolic_key";

        /// <summary>
        /// The column list ends with metabolic_key so it lines up with the last entry of the array
        /// built by GetParametersByEntity, because OleDb binds these placeholders by position, not
        /// by name.
        /// </summary>
        private static readonly string insertCommandText = "INSERT INTO metabolic ( " +
            "patient_fk, " +
            "datum, " +
            "bellylength, " +
            "gesamtcholesterin, " +
            "hdl, " +
            "triglyceride, " +
            "blutzucker, " +
            "blutdruck1, " +
            "blutdruck2, " +
            "leptin, " +
            "adiponektin, " +
	        "metabolic_key " +
            ") VALUES (  " +
            "@patient_fkey, " +
            "@datum, " +
            "@bellylength, " +
            "@gesamtcholesterin, " +
            "@hdl, " +
            "@triglyceride, " +
            "@blutzucker, " +
            "@blutdruck1, " +
            "@blutdruck2, " +
            "@leptin, " +
            "@adiponektin, " +
	    "@metabolic_key" +
            ")";

        /// <summary>
        /// SET columns follow the insert's order and the WHERE key comes last, so the parameter
        /// array from GetParametersByEntity fits this statement by position as well.
        /// </summary>
        private static readonly string updateCommandText = "UPDATE metabolic SET " +
            "patient_fk = @patient_fkey, " +
            "datum = @datum, " +
            "bellylength = @bellylength, " +
            "gesamtcholesterin = @gesamtcholesterin, " +
            "hdl = @hdl, " +
            "triglyceride = @triglyceride, " +
            "blutzucker = @blutzucker, " +
            "blutdruck1 = @blutdruck1, " +
            "blutdruck2 = @blutdruck2, " +
            "leptin = @leptin, " +
            "adiponektin = @adiponektin " +
            "WHERE metabolic_key = @metabolic_key";

        #endregion
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="MetabolicDataProvider"/> class.
        /// </summary>
        public MetabolicDataProvider()
        {
        }
        #endregion
        #region Public Methods

        /// <summary>
        /// Creates a new Metabolic-record
        /// in the database and returns
        /// the new key
        /// </summary>
        /// <param name="item">The new MetabolicInfo instance to create the record. </param>
        /// <returns>the new key of the created Metabolic-record</returns>
        public uint Create(MetabolicInfo item)
        {
            // Returns the key assigned during the insert; exceptions from the insert reach the
            // caller.
            return this.create(item);
        }

        /// <summary>
        /// Gets a collection of all
        /// MetabolicInfo instances of the given patient in the database.
        /// </summary>
        /// <param name="patientId">The key of the patient.</param>
        /// <returns>a collection of MetabolicInfo instances</returns>
        public MetabolicCollection List(Guid patientId)
        {
            // The result is never null: with no rows, or after a logged failure, it is an empty
            // collection.
            return this.list(patientId);
        }

        /// <summary>
        /// Gets an instance of MetabolicInfo
        /// by the given key
        /// </summary>
        /// <param name="metabolic_key">The key of the Metabolic-instance.</param>
        /// <returns>
        /// an instance of MetabolicInfo
        /// or null
        /// </returns>
        public MetabolicInfo GetMetabolicInfo(int metabolic_key)
        {
            // Yields null both when no row has this key and when the query fails, since the worker
            // logs and swallows errors.
            return this.getMetabolicInfoById(metabolic_key);
        }

        /// <summary>
        /// Returns the patient's most recent measurement dated strictly before measureDate, or null
        /// if there is none or the query fails; selectByPatientIdCommandText decides which date is
        /// chosen.
        /// </summary>
        public MetabolicInfo GetLastMetabolicInfo(Guid patientId, DateTime measureDate)
        {
            return this.getLastMetabolicInfoById(patientId, measureDate);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Creates a new Metabolic-Record in the database.
        /// </summary>
        /// <param name="item">The new MetabolicInfo instance to insert.</param>
        /// <returns>
        /// the new key
        /// </returns>
        private uint create(MetabolicInfo item)
        {
            // Holds the key to return; it is only set after the transaction has committed.
            uint retVal = 0;

            // The using block disposes the connection even when the exception is rethrown below.
            using (OleDbConnection connection = OleDbStaticHelper
                .GetInstance().GetConnection())
            {
                OleDbTransaction transaction
                    = connection.BeginTransaction();

                if (ConnectionState.Open != connection.State)
                {
                    connection.Open();
                }

                try
                {
                    // The next key is taken inside the same transaction as the insert and written
                    // back into item, so the caller's instance carries the new key afterwards and
                    // a rollback also covers the key lookup.
                    item.Metabolic_key
                        = Helper.GetNextKey(
                              transaction,
                              "metabolic",
                              "metabolic_key",
                              1);

                    using (OleDbCommand cmd = new OleDbCommand(insertCommandText))
                    {
                        // GetParametersByEntity supplies all twelve values, including the key just
                        // assigned, in insert-column order.
                        OleDbStaticHelper.GetInstance().ExecuteNonQuery(
                            transaction,
                            cmd,
                            GetParametersByEntity(item));

                        // Commit is reached only after the insert succeeded; any earlier failure
                        // jumps to the catch, where the transaction is rolled back.
                        transaction.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // A failing rollback is only logged, so the original exception, not the
                    // rollback error, is the one rethrown.
                    try
                    {
                        transaction.Rollback();
                    }
                    catch (OleDbException iEx)
                    {
                        Logger.Instance.Write(
                            "Error on rollback transaction.",
                            iEx);
                    }

                    // Unlike the read methods, create does not swallow the error: the caller
                    // receives the exception and no key is returned.
                    throw ex;
                }
                finally
                {
                    connection.Close();
                }
            }

            // Reached only on success; the key comes from item because the insert itself yields
            // only a row count.
            retVal = item.Metabolic_key;

            return retVal;
        }

        /// <summary>
        /// Returns a MetabolicInfo by a given key.
        /// </summary>
        /// <param name="metabolic_key">The key of the Metabolic-record.</param>
        /// <returns>a MetabolicInfo instance or null</returns>
        private MetabolicInfo getMetabolicInfoById(int metabolic_key)
        {
            // Stays null when the key matches no row or the query throws.
            MetabolicInfo metab = null;

            using (OleDbConnection connection = OleDbStaticHelper
                .GetInstance().GetConnection())
            {
                OleDbTransaction transaction = connection.BeginTransaction();

                if (ConnectionState.Open != connection.State)
                {
                    connection.Open();
                }

                try
                {
                    using (OleDbCommand cmd = new OleDbCommand(selectByIdCommandText))
                    {
                        cmd.Parameters.Add("@metabolic_key", metabolic_key);

                        DataTable dt = OleDbStaticHelper.GetInstance().GetData(
                            transaction,
                            cmd);
                        // Only the first row is mapped; with a unique key there is at most one.
                        if (null != dt && 0 < dt.Rows.Count)
                        {
                            metab = new MetabolicInfo(dt.Rows[0]);
                        }
                    }

                    // The read is committed like a write, so the transaction is finished before
                    // the connection closes in finally.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown, so the caller cannot tell a failed query
                    // from a missing record; both give null.
                    Logger.Instance.Write(
                        "Error on transaction GetMetabolicInfoById.",
                        ex);

                    try
                    {
                        transaction.Rollback();
                    }
                    catch (OleDbException iEx)
                    {
                        Logger.Instance.Write(
                            "Error on Rollback() transaction.");
                    }
                }
                finally
                {
                    connection.Close();
                }
            }

            return metab;
        }

        private MetabolicInfo getLastMetabolicInfoById(Guid patientId, DateTime measureDate)
        {
            MetabolicInfo metab = null;

            using (OleDbConnection connection = OleDbStaticHelper
                .GetInstance().GetConnection())
            {
                OleDbTransaction transaction = connection.BeginTransaction();

                if (ConnectionState.Open != connection.State)
                {
                    connection.Open();
                }

                try
                {
                    using (OleDbCommand cmd = new OleDbCommand(selectByPatientIdCommandText))
                    {
                        // OleDb ignores parameter names and binds by position, so these four Add
                        // calls must match the four placeholders in selectByPatientIdCommandText
                        // from left to right.
                        cmd.Parameters.Add("@patient_fkey", patientId);
                        // The date is passed as a typed date value, so it does not depend on the
                        // current culture's format when compared with datum.
                        cmd.Parameters.Add("@DateTime", OleDbType.Date).Value = measureDate;
                        // This second date value fills the @DateTime of the IS NULL test, since
                        // each positional placeholder needs its own parameter.
                        cmd.Parameters.Add("@DateTime", OleDbType.Date).Value = measureDate;
                        // The patient key is added again for the outer patient_fk filter, the last
                        // placeholder in the statement.
                        cmd.Parameters.Add("@patient_fkey", patientId);

                        DataTable dt = OleDbStaticHelper.GetInstance().GetData(
                            transaction,
                            cmd);
                        // Several rows can share the same latest datum; only the first one
                        // returned is mapped.
                        if (null != dt && 0 < dt.Rows.Count)
                        {
                            metab = new MetabolicInfo(dt.Rows[0]);
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    Logger.Instance.Write(
                        "Error on transaction GetLastMetabolicInfoById.",
                        ex);

                    try
                    {
                        transaction.Rollback();
                    }
                    catch (OleDbException iEx)
                    {
                        Logger.Instance.Write(
                            "Error on Rollback() transaction.");
                    }
                }
                finally
                {
                    connection.Close();
                }
            }

            return metab;
        }

        /// <summary>
        /// Gets all MetabolicInfo instances of the given patient in the database.
        /// </summary>
        /// <param name="patientId"></param>
        /// <returns>a collection of MetabolicInfo instances</returns>
        private MetabolicCollection list(Guid patientId)
        {
            // Created up front so that an empty collection, not null, is returned when no rows
            // match or the query fails.
            MetabolicCollection metabCollection = new MetabolicCollection();

            using (OleDbConnection connection = OleDbStaticHelper
                .GetInstance().GetConnection())
            {
                OleDbTransaction transaction
                    = connection.BeginTransaction();

                if (ConnectionState.Open != connection.State)
                {
                    connection.Open();
                }

                try
                {
                    using (OleDbCommand cmd = new OleDbCommand(selectCommandText))
                    {
                        cmd.Parameters.Add("@patient_fkey", patientId);

                        DataTable dt = OleDbStaticHelper.GetInstance().GetData(
                                transaction,
                                cmd);
                        if (null != dt && 0 < dt.Rows.Count)
                        {
                            // Rows keep the ORDER BY datum DESC order of the query, so the
                            // collection runs from newest to oldest.
                            foreach (DataRow dr in dt.Rows)
                            {
                                MetabolicInfo metab = new MetabolicInfo(dr);
                                metabCollection.Add(metab);
                            }
                        }
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    Logger.Instance.Write(
                        "Error on transaction: List(metabolicinfo).",
                        ex);

                    try
                    {
                        transaction.Rollback();
                    }
                    catch (OleDbException iEx)
                    {
                        Logger.Instance.Write(
                            "Error on Rollback() transaction.");
                    }
                }
                finally
                {
                    connection.Close();
                }
            }

            return metabCollection;
        }

        /// <summary>
        /// Returns the the OleDbParameter array
        /// for the given entity instance
        /// </summary>
        /// <param name="item">The entity.</param>
        /// <returns>the parameters for the query</returns>
        protected virtual OleDbParameter[] GetParametersByEntity(MetabolicInfo item)
        {
            // Each value is wrapped under its placeholder name, but only its position in the array
            // below decides which placeholder it binds to.
            OleDbParameter metabolic_key = new OleDbParameter("@metabolic_key", item.Metabolic_key);
            OleDbParameter patient = new OleDbParameter("@patient_fkey", item.Patient_FK);
            OleDbParameter metabolicdatum = new OleDbParameter("@datum", item.Datum.ToString());
            OleDbParameter bellylength = new OleDbParameter("@bellylength", item.Bellylength);
            OleDbParameter gesamtcholesterin = new OleDbParameter("@gesamtcholesterin", item.Gesamtcholesterin);
            OleDbParameter hdl = new OleDbParameter("@hdl", item.Hdl);
            OleDbParameter triglyzerdie = new OleDbParameter("@triglyceride", item.Triglyceride);
            OleDbParameter blutzucker = new OleDbParameter("@blutzucker", item.Blutzucker);
            OleDbParameter blutdruck1 = new OleDbParameter("@blutdruck1", item.Blutdruck1);
            OleDbParameter blutdruck2 = new OleDbParameter("@blutdruck2", item.Blutdruck2);
            OleDbParameter leptin = new OleDbParameter("@leptin", item.Leptin);
            OleDbParameter adiponektin = new OleDbParameter("@adiponektin", item.Adiponektin);

            // The order matches the insert columns: patient, datum, the nine measurements, then
            // metabolic_key last, which is also where the update statement's WHERE key sits.
            return new OleDbParameter[] { 
                    patient,
                    metabolicdatum,
                    bellylength,
                    gesamtcholesterin,
                    hdl,
                    triglyzerdie,
                    blutzucker,
                    blutdruck1,
                    blutdruck2,
                    leptin,
                    adiponektin,
                    metabolic_key
            };
        }
        #endregion
    }
}
