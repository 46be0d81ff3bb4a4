/*
 * Inserts and reads rows of the findrisk table, each holding a patient key, a datum, eight point
 * values, a result and a numeric key. Every method takes a connection from the shared
 * OleDbStaticHelper instance and runs its work inside a transaction. It then commits and closes
 * the connection in a finally block. Create draws the next key with Helper.GetNextKey on the same
 * transaction as the insert, and rethrows failures after rolling back. Get and List log errors and
 * return null or an empty collection. GetParametersByEntity orders its values to match the
 * placeholder order of the insert.
 */
using BelvaLor.Info;
using BelvaLor.Core.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace BelvaLor.DataAccess
{
    /// <summary>
    /// Keeps no state of its own; connections come from the static helper instance.
    /// </summary>
    public class FindriskDataProvider 
    {
        #region Private members
        
        /// <summary>
        /// Placeholder order is patient, datum, points1 to points8, result, key, matching the array
        /// from GetParametersByEntity, because the provider binds by position.
        /// </summary>
        private static readonly string insertCommandText = "INSERT INTO findrisk ( patient_fk, datum, points1, points2, points3, points4, points5, points6, points7, points8, result, findrisk_key ) VALUES ( @patient_fkey, @datum, @points1, @points2, @points3, @points4, @points5, @points6, @points7, @points8, @result, @findrisk_key )";
        private static readonly string selectCommandText = "SELECT patient_fk, datum, points1, points2, points3, points4, points5, points6, points7, points8, result, findrisk_key FROM findrisk";
        private static readonly string selectByPatientIdCommandText = "SELECT patient_fk, datum, points1, points2, points3, points4, points5, points6, points7, points8, result, findrisk_key FROM findrisk WHERE patient_fk = @patient_fkey";
        private static readonly string selectByIdCommandText = "SELECT patient_fk, datum, points1, points2, points3, points4, points5, points6, points7, points8, result, findrisk_key FROM findrisk WHERE findrisk_key = @findrisk_key";
        private static readonly string updateCommandText = "UPDATE findrisk SET patient_fk = @patient_fkey, datum = @datum, points1 = @points1, points2 = @points2, points3 = @points3, points4 = @points4, points5 = @points5, points6 = @points6, points7 = @points7, points8 = @points8, result = @result WHERE findrisk_key = @findrisk_key";

        #endregion

        public FindriskDataProvider()
        {
        }

        #region Public methods

        /// <summary>
        /// Returns the key given to the new row; the item's Findrisk_key is overwritten with that
        /// key.
        /// </summary>
        public uint Create(FindriskInfo item)
        {
            return create(item);
        }

        /// <summary>
        /// Returns an empty collection when the patient has no rows or the read fails.
        /// </summary>
        public CheckriskCollection List(Guid patientId)
        {
            return list(patientId);
        }

        /// <summary>
        /// Returns null when no row has this key or the read fails.
        /// </summary>
        public FindriskInfo Get(int id)
        {
            return getById(id);
        }
        #endregion

        #region Private methods

        private uint create(FindriskInfo item)
        {
            using (OleDbConnection con = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = con.BeginTransaction();

                if (ConnectionState.Open != con.State)
                {
                    con.Open();
                }

                try
                {
                    // The key is computed on the insert's transaction and stored on the item
                    // before binding, because GetParametersByEntity reads Findrisk_key from the
                    // item. If the insert is rolled back, the item still keeps this key.
                    item.Findrisk_key = Helper.GetNextKey(transaction, "findrisk", "findrisk_key");
                    using (OleDbCommand cmd = new OleDbCommand(insertCommandText))
                    {
                        // Parameters come from GetParametersByEntity, whose array order follows
                        // insertCommandText.
                        OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, cmd, GetParametersByEntity(item));
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Rollback errors are only logged, so the exception from the key lookup or
                    // insert is what reaches the caller.
                    try
                    {
                        transaction.Rollback();
                    }
                    catch (OleDbException oleDbException)
                    {
                        Logger.Instance.Write("Error on rollback transaction.", oleDbException);
                    }

                    throw ex;
                }
                finally
                {
                    con.Close();
                }
            }

            // Reached only after a successful commit, since any failure above is rethrown.
            return (item.Findrisk_key);
        }

        private FindriskInfo getById(int id)
        {
            FindriskInfo item = null;

            using (OleDbConnection con = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = con.BeginTransaction();
                if (ConnectionState.Open != con.State)
                {
                    con.Open();
                }

                try
                {
                    using (OleDbCommand cmd = new OleDbCommand(selectByIdCommandText))
                    {
                        cmd.Parameters.Add("@findrisk_key", id);
                        DataTable dataTable = OleDbStaticHelper.GetInstance().GetData(transaction, cmd);
                        // Only the first returned row is mapped.
                        if (null != dataTable && 0 < dataTable.Rows.Count)
                        {
                            item = new FindriskInfo(dataTable.Rows[0]);
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown; the caller gets null, just as for a
                    // missing key.
                    Logger.Instance.Write("Error on transaction GetById.", ex);
                    try
                    {
                        transaction.Rollback();
                    }
                    catch(OleDbException)
                    {
                        Logger.Instance.Write("Error on Rollback() transaction.");
                    }
                }
                finally
                {
                    con.Close();
                }
            }

            return (item);
        }

        private CheckriskCollection list(Guid patientId)
        {
            CheckriskCollection collection = new CheckriskCollection();

            using (OleDbConnection con = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = con.BeginTransaction();
                if (ConnectionState.Open != con.State)
                {
                    con.Open();
                }

                try
                {
                    using (OleDbCommand cmd = new OleDbCommand(selectByPatientIdCommandText))
                    {
                        // patientId is bound as a Guid and compared with patient_fk.
                        cmd.Parameters.Add("@patient_fkey", patientId);
                        DataTable dataTable = OleDbStaticHelper.GetInstance().GetData(transaction, cmd);

                        if (null != dataTable && 0 < dataTable.Rows.Count)
                        {
                            foreach (DataRow ro in dataTable.Rows)
                            {
                                // Each row becomes a FindriskInfo, and all are collected in a
                                // CheckriskCollection.
                                FindriskInfo item = new FindriskInfo(ro);
                                collection.Add(item);
                            }
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown; rows read before the failure remain in
                    // the returned collection.
                    Logger.Instance.Write("Error on transaction: List(checkriskinfo).", ex);
                    try
                    {
                        transaction.Rollback();
                    }
                    catch (OleDbException)
                    {
                        Logger.Instance.Write("Error on Rollback() transaction.");
                    }
                }
                finally
                {
                    con.Close();
                }
            }

            return (collection);
        }

        #endregion

        #region protected methods
        /// <summary>
        /// Protected and virtual so a subclass can change the binding. The key parameter is built
        /// first but placed last in the array, after result, matching the placeholder order of both
        /// the insert and the update text.
        /// </summary>
        protected virtual OleDbParameter[] GetParametersByEntity(FindriskInfo item)
        {
            OleDbParameter findrKey = new OleDbParameter("@findrisk_key", item.Findrisk_key);
            OleDbParameter patientFk = new OleDbParameter("@patient_fkey", item.Patient_FK);
            // Datum is bound as its ToString() text rather than as a typed value; for a DateTime
            // that text follows the current culture's format.
            OleDbParameter datum = new OleDbParameter("@datum", item.Datum.ToString());
            OleDbParameter points1 = new OleDbParameter("@points1", item.Points1);
            OleDbParameter points2 = new OleDbParameter("@points2", item.Points2);
            OleDbParameter points3 = new OleDbParameter("@points3", item.Points3);
            OleDbParameter points4 = new OleDbParameter("@points4", item.Points4);
            OleDbParameter points5 = new OleDbParameter("@points5", item.Points5);
            OleDbParameter points6 = new OleDbParameter("@points6", item.Points6);
            OleDbParameter points7 = new OleDbParameter("@points7", item.Points7);
            OleDbParameter points8 = new OleDbParameter("@points8", item.Points8);
            // The result column receives the item's Summary.
            OleDbParameter result = new OleDbParameter("@result", item.Summary);

            OleDbParameter[] parameters = new OleDbParameter[]
            {
                patientFk,
                datum,
                points1, points2, points3, points4,
                points5, points6, points7, points8, result, findrKey
                
            };

            return (parameters);
        }

        #endregion
		
	}
}
