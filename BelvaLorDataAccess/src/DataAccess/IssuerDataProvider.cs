/*
 * Manages login accounts in the issuer table: creating, listing, updating, checking a name and
 * password pair, and switching which accounts are active. Every public method wraps a private one
 * that takes a connection from the shared OleDbStaticHelper and runs one or more commands in a
 * single transaction. It then closes the connection in a finally block. Create, and Update when
 * the account is active, also deactivate the row with issuer_key 2 in the same transaction.
 * DisableIssuerManagement deactivates all non-admin rows and reactivates that row. Create rethrows
 * after rolling back; the other methods log errors and return false, null or an empty collection.
 */
using System;
using System.Collections.Generic;
using BelvaLor.Info;
using BelvaLor.Core.Logging;
using System.Data;
using System.Data.OleDb;

namespace BelvaLor.DataAccess
{
    /// <summary>
    /// Keeps no state; all connection handling goes through the static helper instance.
    /// </summary>
    public class IssuerDataProvider
    {
        #region Private properties

        private static readonly string selectAllIssuerCommandText = "SELECT * FROM issuer ORDER BY username";
        /// <summary>
        /// Matches only rows with isactive 1 whose stored username and userpassword equal the given
        /// strings.
        /// </summary>
        private static readonly string selectIssuerByNameAndPasswordCommandText = "SELECT * FROM issuer WHERE username = @username AND userpassword = @userpassword AND isactive = 1";
        /// <summary>
        /// Any returned row means an active row flagged isdefault exists; isIssuerUsed turns that
        /// into false.
        /// </summary>
        private static readonly string selectIsDefaultIssuerActiveCommandText = "SELECT issuer_key FROM issuer WHERE isdefault = 1 AND isactive = 1";
        /// <summary>
        /// The key is computed in code before the insert rather than by the database; values must
        /// be added in this column order because binding is positional.
        /// </summary>
        private static readonly string insertIssuerCommandText = "INSERT INTO ISSUER (  issuer_key, username, userpassword, isdefault, isactive, isadmin ) VALUES (  @issuer_key, @username, @userpassword, @isdefault, @isactive, @isadmin )";
        private static readonly string updateIssuerCommandText = "UPDATE issuer SET isactive = @isactive, userpassword = @userpassword WHERE issuer_key = @issuer_key";
        /// <summary>
        /// Deactivates every row with isadmin 0; rows with isadmin set keep their state.
        /// </summary>
        private static readonly string disableCreatedIssuerCommandText = "UPDATE issuer SET isactive = 0 WHERE isadmin = 0";
        /// <summary>
        /// Reactivates the row with key 2 whatever its isdefault or isadmin flags are.
        /// </summary>
        private static readonly string enableDefaultIssuerCommandText = "UPDATE issuer SET isactive = 1 WHERE issuer_key = 2";
       
        #endregion

        public IssuerDataProvider()
        {
        }

        #region Public methods

        /// <summary>
        /// Returns the new key; throws if the key lookup, insert or deactivation fails.
        /// </summary>
        public uint Create(IssuerInfo item)
        {
            return create(item);
        }

        /// <summary>
        /// True when the UPDATE statement changed at least one row; false when none matched or an
        /// error occurred.
        /// </summary>
        public bool Update(IssuerInfo item)
        {
            return update(item);
        }

        public IssuerCollection List()
        {
            return list();
        }

        /// <summary>
        /// Returns the matching active issuer, or null when nothing matches or the query fails.
        /// </summary>
        public IssuerInfo Login(string issuerName, string issuerPassword)
        {
            return login(issuerName, issuerPassword);
        }

        /// <summary>
        /// True when no row is both default and active; false when one is, and also when the query
        /// fails.
        /// </summary>
        public bool IsIssuerUsed()
        {
            return isIssuerUsed();
        }

        /// <summary>
        /// True when the deactivation of non-admin rows reported changed rows, in which case both
        /// updates are committed together.
        /// </summary>
        public bool DisableIssuerManagement()
        {
            return disableIssuerManagement();
        }
        #endregion

        #region Private methods

        private uint create(IssuerInfo item)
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
                    // Drawn on the same transaction as the insert and written back to the item
                    // before binding; the returned key comes from the item.
                    item.Issuer_key = Helper.GetNextKey(transaction, "issuer", "issuer_key");
                    using (OleDbCommand cmd = new OleDbCommand(insertIssuerCommandText))
                    {
                        // Added in the column order of insertIssuerCommandText, which the provider
                        // uses for binding.
                        cmd.Parameters.Add("@issuer_key", item.Issuer_key);
                        cmd.Parameters.Add("@username", item.Username);
                        cmd.Parameters.Add("@userpassword", item.Userpassword);
                        cmd.Parameters.Add("@isdefault", item.Isdefault);
                        cmd.Parameters.Add("@isactive", item.Isactive);
                        cmd.Parameters.Add("@isadmin", item.Isadmin);

                        OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, cmd);
                    }

                    // Deactivates the key-2 row on the same transaction, so the new account and
                    // that change commit or roll back together.
                    disableDefaultIssuer(transaction);

                    transaction.Commit();
                }
                catch (Exception ex)
                {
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

            // Reached only after a successful commit.
            return (item.Issuer_key);
        }

        private IssuerCollection list()
        {
            IssuerCollection collection = new IssuerCollection();

            using (OleDbConnection con = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = con.BeginTransaction();
                if (ConnectionState.Open != con.State)
                {
                    con.Open();
                }

                try
                {
                    using (OleDbCommand cmd = new OleDbCommand(selectAllIssuerCommandText))
                    {
                        DataTable dataTable = OleDbStaticHelper.GetInstance().GetData(transaction, cmd);

                        // An empty table skips the loop and returns an empty collection; otherwise
                        // rows are mapped in username order.
                        if (null != dataTable && 0 < dataTable.Rows.Count)
                        {
                            foreach (DataRow ro in dataTable.Rows)
                            {
                                collection.Add(new IssuerInfo(ro));
                            }
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown; rows read before the failure stay in
                    // the returned collection.
                    Logger.Instance.Write("Error on transaction: listIssuer().", ex);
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

        private IssuerInfo login(string issuerName, string issuerPassword)
        {
            IssuerInfo issuerfInfo = null;

            using (OleDbConnection con = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = con.BeginTransaction();

                if (ConnectionState.Open != con.State)
                {
                    con.Open();
                }

                try
                {
                    using (OleDbCommand cmd = new OleDbCommand(selectIssuerByNameAndPasswordCommandText))
                    {
                        cmd.Parameters.Add("@username", issuerName);
                        cmd.Parameters.Add("@userpassword", issuerPassword);

                        DataTable dataTable = OleDbStaticHelper.GetInstance().GetData(transaction, cmd);
                        // If several active rows share the name and password, only the first
                        // returned row is used.
                        if (null != dataTable && 0 < dataTable.Rows.Count)
                        {
                            issuerfInfo = new IssuerInfo(dataTable.Rows[0]);
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Cleared so that an issuer mapped before a later failure, for example in
                    // Commit, is not returned.
                    issuerfInfo = null;

                    Logger.Instance.Write("Error on transaction: login(...).", ex);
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

            return (issuerfInfo);
        }

        private bool isIssuerUsed()
        {
            bool result = false;
            using (OleDbConnection con = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = con.BeginTransaction();
                if (ConnectionState.Open != con.State)
                {
                    con.Open();
                }

                try
                {
                    using (OleDbCommand cmd = new OleDbCommand(selectIsDefaultIssuerActiveCommandText))
                    {
                        DataTable dataTable = OleDbStaticHelper.GetInstance().GetData(transaction, cmd);
                        // Inverted test. Example: while a row has isdefault 1 and isactive 1, one
                        // row comes back and the result is false. After Create or Update has
                        // deactivated that row, nothing comes back and the result is true.
                        if (null != dataTable && 0 < dataTable.Rows.Count)
                        {
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // On error the result stays false, the same answer as when an active default
                    // row exists.
                    Logger.Instance.Write("Error on transaction: isIssueUsed().", ex);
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
            return (result);
        }

        private bool update(IssuerInfo item)
        {
            bool result = false;
            using (OleDbConnection con = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = con.BeginTransaction();
                if (ConnectionState.Open != con.State)
                {
                    con.Open();
                }

                try
                {
                    using (OleDbCommand cmd = new OleDbCommand(updateIssuerCommandText))
                    {
                        // Bound in the order isactive, userpassword, issuer_key to match the
                        // UPDATE text; only these two columns change.
                        cmd.Parameters.Add("@isactive", item.Isactive);
                        cmd.Parameters.Add("@userpassword", item.Userpassword);
                        cmd.Parameters.Add("@issuer_key", item.Issuer_key);
                        int returnedValue = OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, cmd);
                        // Counts only rows changed by this statement, not by disableDefaultIssuer
                        // below.
                        if (0 < returnedValue)
                        {
                            result = true;
                        }
                    }

                    // Activating any account also deactivates the key-2 row in the same
                    // transaction. When item is the key-2 row itself, its isactive ends as 0 at
                    // commit.
                    if (1 == item.Isactive)
                    {
                        disableDefaultIssuer(transaction);
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown.
                    Logger.Instance.Write("Error on transaction: delete().", ex);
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

            return (result);
        }

        /// <summary>
        /// Runs on the caller's transaction and leaves the commit or rollback to the caller;
        /// callers ignore the returned value.
        /// </summary>
        private bool disableDefaultIssuer(OleDbTransaction transaction)
        {
            bool result = false;

            using (OleDbCommand cmd = new OleDbCommand("UPDATE issuer SET isactive = 0 WHERE issuer_key = 2"))
            {
                OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, cmd);
            }

            return (result);
        }

        private bool disableIssuerManagement()
        {
            bool result = false;
            using (OleDbConnection con = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = con.BeginTransaction();
                if (ConnectionState.Open != con.State)
                {
                    con.Open();
                }

                try
                {
                    using (OleDbCommand cmd = new OleDbCommand(disableCreatedIssuerCommandText))
                    {
                        // This count decides the outcome: if no non-admin row changed, the whole
                        // transaction is rolled back, including the reactivation below.
                        int returnValue1 = OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, cmd);
                        if (0 < returnValue1)
                        {
                            result = true;
                        }
                    }

                    // Runs after the mass deactivation so that the key-2 row ends active even when
                    // its isadmin is 0.
                    using (OleDbCommand cmd = new OleDbCommand(enableDefaultIssuerCommandText))
                    {
                        int returnValue1 = OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction, cmd);
                        if (0 < returnValue1)
                        {
                            result = result;
                        }
                    }

                    // Example: with two active non-admin issuers, the first update reports 2,
                    // result is true and both updates commit. With none, it reports 0 and the
                    // key-2 change is rolled back too.
                    if (true == result)
                    {
                        transaction.Commit();
                    }
                    else
                    {
                        transaction.Rollback();
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown; the caller gets the result as it stood
                    // before the failure.
                    Logger.Instance.Write("Error on transaction: disableIssuerManagement().", ex);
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

            return (result);
        }
        #endregion
    }
}
