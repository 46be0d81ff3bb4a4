using System;
using System.Data.OleDb;

using BelvaLor.Core.Logging;

namespace BelvaLor.DataAccess.DataProvider
{
    /// <summary>
    /// Base for all DataProviders to manage ADO.NET transactions.
    /// </summary>
    public class BaseDataProvider
    {
        /// <summary>
        /// Common used procedure to manage the ADO.NET transaction committing.
        /// </summary>
        /// <param name="func">Stuff to do by the transaction.</param>
        /// <returns>Result of transaction.</returns>
        protected int ExecuteCommandFunc(Func<OleDbTransaction, int> func)
        {
            // open connection
            int i = 0;
            // func runs inside one transaction on this connection, so any command it issues has to
            // use the transaction it is given.
            using (var connection = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    // execute and commit
                    i = func(transaction);
                    // Commit happens only after func returns without throwing, and its result is
                    // passed back unchanged.
                    transaction.Commit();
                    return i;
                }
                catch (Exception e)
                {
                    //  log
                    Logger.Instance.Write("Error on transaction executeCommandFunc() - func: " + func.Method.Name, e);

                    // rollback
                    OleDbStaticHelper.GetInstance().RollbackTransaction(transaction);
                    // After the rollback the exception goes on to the caller, and the finally
                    // block still closes the connection.
                    throw e;
                }
                finally
                {
                    connection.Close();
                }
            }
        }
    }
}
