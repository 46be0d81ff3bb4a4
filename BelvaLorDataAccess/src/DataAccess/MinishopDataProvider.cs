/*
 * Stores and loads shop orders, each a header row in [order] with detail rows in [orderdetail]
 * linked by order_fkey. Every public method takes a connection and a transaction from
 * OleDbStaticHelper, runs its statements in that one transaction and commits. listOrderDetails and
 * createOrderDetail instead run inside the caller's transaction, so a header and its details are
 * read or written together. Reading methods attach each header's details with one extra query per
 * order. Failures are logged and rolled back, never rethrown, and except in DeleteOrder they show
 * up as null, an empty collection, an empty key or a count of zero.
 */
using System;
using System.Data;
using System.Data.OleDb;

using BelvaLor.Core.Logging;
using BelvaLor.Info;

namespace BelvaLor.DataAccess
{
    /// <summary>
    /// Holds no instance state; all data lives in the database, so instances can be created per
    /// call.
    /// </summary>
    public class MinishopDataProvider
    {
        #region Sql Statements
        /// <summary>
        /// [order] is bracketed because ORDER is an SQL keyword. Columns are listed in the same
        /// order as the array from GetOrderParametersByEntity, which OleDb binds by position.
        /// </summary>
        private static readonly string insertOrderCommandText = "INSERT INTO [order] ( " +
            "patient_fk, " +
            "orderdate, " +
            "isOrdered, " +
            "order_id, " +
            "order_key " +
            ") VALUES (  " +
            "@patient_fkey, " +
            "@orderdate, " +
            "@isOrdered, " +
            "@order_id, " +
            "@order_key " +
            ")";

        /// <summary>
        /// SET columns and the trailing WHERE key follow the same order as the insert, so one
        /// parameter array serves both statements.
        /// </summary>
        private static readonly string updateOrderCommandText = "UPDATE [order] SET " +
            "patient_fk = @patient_fkey, " +
            "orderdate = @orderdate, " +
            "isOrdered = @isOrdered, " +
            "order_id = @order_id " +
            "WHERE order_key = @order_key";

        /// <summary>
        /// Placeholders are positional and match the array from GetOrderDetailParametersByEntity,
        /// with the detail key last.
        /// </summary>
        private static readonly string insertOrderDetailCommandText = "INSERT INTO [orderdetail] ( " +
            "order_fkey, " +
            "productnumber, " +
            "quantity, " +
            "orderdetail_key " +
            ") VALUES (  " +
            "@order_fkey, " +
            "@productnumber, " +
            "@quantity, " +
            "@orderdetail_key " +
            ")";

        /// <summary>
        /// Uses the same column order as the detail insert, so the detail parameter array fits this
        /// statement as well.
        /// </summary>
        private static readonly string updateOrderDetailCommandText = "UPDATE [orderdetail] SET " +
            "order_fkey = @order_fkey, " +
            "productnumber = @productnumber, " +
            "quantity = @quantity " +
            "WHERE orderdetail_key = @orderdetail_key";
        #endregion

        #region Class constructors
        public MinishopDataProvider()
        {
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Gets an instance of OrderInfo
        /// by the given key
        /// </summary>
        /// <param name="order_key">The key of the order</param>
        /// <returns>an instance of OrderInfo or null</returns>
        public OrderInfo GetOrder(string order_key)
        {
            // Returns null when no header has this key or the load fails; otherwise the order
            // comes with its detail list filled.
            return this.getOrder(order_key);
        }

        /// <summary>
        /// Get all open orders
        /// </summary>
        /// <returns>a collection of OrderInfo instances</returns>
        public OrderCollection ListOpenOrders()
        {
            // Open means the header's isOrdered column holds 0, which is what IsOrdered false is
            // saved as.
            return this.listOpenOrders();
        }

        /// <summary>
        /// Returns the given patient's orders newest first, each with its details; the collection
        /// is empty when nothing matches or on error.
        /// </summary>
        public OrderCollection ListOrders(PatientInfo patientInfo)
        {
            return this.listOrders(patientInfo);
        }

        /// <summary>
        /// Returns every order of all patients newest first, each with its details.
        /// </summary>
        public OrderCollection ListOrders()
        {
            return this.listOrders();
        }

        /// <summary>
        /// Creates the order
        /// </summary>
        /// <param name="item">The order.</param>
        /// <returns></returns>
        public string CreateOrder(OrderInfo item)
        {
            // Stays empty unless the header insert reports an affected row and the whole
            // transaction commits.
            string retVal = string.Empty;

            using (OleDbConnection connection = OleDbStaticHelper
                .GetInstance().GetConnection())
            {
                OleDbTransaction transaction
                    = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    int count = 0;
                    // Order ids are counted per patient, so two patients can both have order 1;
                    // the start value 1 is used when the patient has no orders yet.
                    int next = getNextOrderKey(transaction, item.Patient_FK, 1);

                    item.Order_Id = next;
                    // The zero-padded id is appended to whatever Order_key already holds. Example:
                    // with Order_key "X-" and next 7 the key becomes "X-007"; ids of four or more
                    // digits are not cut, so 1234 gives "X-1234". A null Order_key concatenates as
                    // empty, giving "007".
                    item.Order_key += next.ToString().PadLeft(3, '0');

                    using (OleDbCommand cmd = new OleDbCommand(insertOrderCommandText))
                    {
                        count = OleDbStaticHelper.GetInstance().ExecuteNonQuery(
                            transaction,
                            cmd,
                            GetOrderParametersByEntity(item));

                        // retVal is set before the details are written; if a detail insert then
                        // fails, the catch resets it to empty.
                        if (0 < count) {
                            retVal = item.Order_key;
                        }
                    }

                    // Each detail gets the final header key before its insert, so listOrderDetails
                    // can later find it by order_fkey.
                    foreach (OrderDetailInfo detail in item.OrderDetailList)
                    {
                        detail.Order_fkey = item.Order_key;
                        this.createOrderDetail(transaction, detail);
                    }

                    // One commit covers the header and all details, so a failure in any detail
                    // leaves none of them behind.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Errors are not rethrown. The rollback undoes the header too, so the method
                    // returns an empty key.
                    retVal = string.Empty;

                    Logger.Instance.Write(
                        "Error on transaction: CreateOrder(OrderInfo).",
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

            return retVal;
        }

        public int UpdateOrders(OrderCollection orderList)
        {
            // Sums the rows affected by all header updates.
            int count = 0;

            using (OleDbConnection connection
                = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction
                    = OleDbStaticHelper.GetInstance().GetOpenedTransaction(
                        connection);

                try
                {
                    // Only header rows are written here; each order's OrderDetailList is not
                    // touched.
                    foreach (OrderInfo item in orderList)
                    {
                        // A fresh command is used per order, since the parameter array is rebuilt
                        // from each item.
                        using (OleDbCommand cmd = new OleDbCommand(updateOrderCommandText))
                        {
                            // Update order header
                            count += OleDbStaticHelper.GetInstance().ExecuteNonQuery(
                                transaction,
                                cmd,
                                GetOrderParametersByEntity(item));
                        }
                    }

                    // All headers are committed together; one failing update rolls back every
                    // update in the list.
                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // Zero tells the caller nothing was saved, even if some updates had already
                    // succeeded before the rollback.
                    count = 0;

                    Logger.Instance.Write(
                        "Error on transaction: UpdateOrders(OrderList).",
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

            return count;
        }

        public void DeleteOrder(string order_key)
        {
            using (OleDbConnection connection
                = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction
                    = OleDbStaticHelper.GetInstance().GetOpenedTransaction(
                        connection);

                try
                {
                    // Detail rows go first, so no detail row is left referring to a header that no
                    // longer exists.
                    using (OleDbCommand cmd = new OleDbCommand("DELETE FROM [orderdetail] WHERE order_fkey = @order_fkey"))
                    {
                        cmd.Parameters.Add("@order_fkey", order_key);
                        OleDbStaticHelper.GetInstance()
                            .ExecuteNonQuery(transaction, cmd);
                    }

                    // Both deletes share the transaction, so either both tables lose the order or,
                    // on failure, neither does. A key that matches no rows deletes nothing and
                    // still commits.
                    using (OleDbCommand cmd = new OleDbCommand("DELETE FROM [order] WHERE order_key = @order_key"))
                    {
                        cmd.Parameters.Add("@order_key", order_key);
                        OleDbStaticHelper.GetInstance()
                            .ExecuteNonQuery(transaction, cmd);
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // The error is only logged and the method returns normally, so callers cannot
                    // detect a failed delete.
                    Logger.Instance.Write(
                        "Error on transaction: DeleteOrders(order_key).", ex);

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
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Gets a complete order (header + details) record
        /// from database
        /// </summary>
        /// <param name="order_key">The key of the order</param>
        /// <returns>an instance of OrderInfo or null</returns>
        private OrderInfo getOrder(string order_key)
        {
            // Stays null when the key is not found or the header query fails.
            OrderInfo retVal = null;

            using (OleDbConnection connection
                = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction
                    = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    using (OleDbCommand cmd = new OleDbCommand("SELECT [order].* " +
                        "FROM [order] " +
                        "WHERE [order].order_key = @order_key"))
                    {
                        cmd.Parameters.Add("@order_key", order_key);

                        DataTable dt = OleDbStaticHelper.GetInstance().GetData(
                            transaction,
                            cmd);
                        if (null != dt && 0 < dt.Rows.Count)
                        {
                            // Only the first row is mapped, since order_key identifies a single
                            // header.
                            retVal = new OrderInfo(dt.Rows[0]);
                            // fill with previously saved orderdetails
                            retVal.OrderDetailList = this.listOrderDetails(
                                transaction,
                                retVal.Order_key);
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    // If the detail query throws, retVal already holds the header, so the caller
                    // gets the order without its loaded details rather than null.
                    Logger.Instance.Write(
                        "Error on transaction Minishop.GetOrder(order_key).",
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

            return retVal;
        }

        /// <summary>
        /// Gets all open orders
        /// </summary>
        /// <returns>a collection of OrderInfo instances</returns>
        private OrderCollection listOpenOrders()
        {
            // Created up front so callers always get a collection, empty when nothing matches or
            // the query fails.
            OrderCollection retVal = new OrderCollection();

            using (OleDbConnection connection
                = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction
                    = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    // isOrdered = 0 matches the value GetOrderParametersByEntity writes for
                    // IsOrdered false; the newest orders come first.
                    using (OleDbCommand cmd = new OleDbCommand("SELECT [order].* " +
                        "FROM [order] " +
                        "WHERE [order].isOrdered = 0 " +
                        "ORDER BY [order].orderdate DESC"))
                    {
                        DataTable dt = OleDbStaticHelper.GetInstance().GetData(
                            transaction,
                            cmd);
                        if (null != dt && 0 < dt.Rows.Count)
                        {
                            // Each header triggers its own detail query on the shared transaction,
                            // so n orders cost n + 1 queries.
                            foreach (DataRow dr in dt.Rows)
                            {
                                OrderInfo item = new OrderInfo(dr);
                                item.OrderDetailList = this.listOrderDetails(
                                    transaction,
                                    item.Order_key);
                                // An order is added only after its details have loaded; if a
                                // detail query fails, the orders collected so far are still
                                // returned.
                                retVal.Add(item);
                            }
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    Logger.Instance.Write(
                        "Error on transaction Minishop.ListOpenOrders().",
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

            return retVal;
        }

        private OrderCollection listOrders(PatientInfo patientInfo)
        {
            OrderCollection retVal = new OrderCollection();

            using (OleDbConnection connection
                = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction
                    = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    using (OleDbCommand cmd = new OleDbCommand("SELECT [order].* " +
                        "FROM [order] " +
                        "WHERE [order].patient_fk = @patient_fkey " +
                        "ORDER BY [order].orderdate DESC"))
                    {
                        // A null patientInfo throws here inside the try, so it ends in the logged
                        // catch with an empty collection rather than an exception for the caller.
                        cmd.Parameters.Add("@patient_fkey", patientInfo.PATIENT_ID);
                        DataTable dt = OleDbStaticHelper.GetInstance().GetData(
                            transaction,
                            cmd);
                        if (null != dt && 0 < dt.Rows.Count)
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                OrderInfo item = new OrderInfo(dr);
                                item.OrderDetailList = this.listOrderDetails(
                                    transaction,
                                    item.Order_key);
                                retVal.Add(item);
                            }
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    Logger.Instance.Write(
                        "Error on transaction Minishop.ListOrders().",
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

            return retVal;
        }

        private OrderCollection listOrders()
        {
            OrderCollection retVal = new OrderCollection();

            using (OleDbConnection connection
                = OleDbStaticHelper.GetInstance().GetConnection())
            {
                OleDbTransaction transaction
                    = OleDbStaticHelper.GetInstance().GetOpenedTransaction(connection);

                try
                {
                    // No filter: every order of every patient, newest first, each with its
                    // details.
                    using (OleDbCommand cmd = new OleDbCommand("SELECT [order].* " +
                        "FROM [order] " +
                        "ORDER BY [order].orderdate DESC"))
                    {
                        DataTable dt = OleDbStaticHelper.GetInstance().GetData(
                            transaction,
                            cmd);
                        if (null != dt && 0 < dt.Rows.Count)
                        {
                            foreach (DataRow dr in dt.Rows)
                            {
                                OrderInfo item = new OrderInfo(dr);
                                item.OrderDetailList = this.listOrderDetails(
                                    transaction,
                                    item.Order_key);
                                retVal.Add(item);
                            }
                        }
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    Logger.Instance.Write(
                        "Error on transaction Minishop.ListOrders().",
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

            return retVal;
        }

        /// <summary>
        /// Gets a list of order details (within a transaction)
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        /// <param name="order_key">The order_key.</param>
        /// <returns>a list of order details</returns>
        private OrderDetailCollection listOrderDetails(
            OleDbTransaction transaction,
            string order_key)
        {
            // Runs on the caller's transaction and neither commits nor catches, so any error
            // propagates to the caller's catch block.
            OrderDetailCollection retVal = new OrderDetailCollection();

            // Ordered by orderdetail_key, so details come back in the order their keys were
            // assigned.
            using (OleDbCommand cmd = new OleDbCommand("SELECT * " +
                "FROM orderdetail " +
                "WHERE order_fkey = @order_fkey " +
                "ORDER BY orderdetail_key"))
            {
                cmd.Parameters.Add("@order_fkey", order_key);

                DataTable dt = OleDbStaticHelper.GetInstance().GetData(
                    transaction,
                    cmd);
                // An empty collection, not null, is returned when the order has no details.
                if (null != dt && 0 < dt.Rows.Count)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        OrderDetailInfo detail = new OrderDetailInfo(dr);
                        retVal.Add(detail);
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Creates the order detail.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        /// <param name="item">The new OrderDetailInfo object</param>
        /// <returns></returns>
        private int createOrderDetail(
            OleDbTransaction transaction,
            OrderDetailInfo item)
        {
            // -1 signals that the insert affected no row.
            int retVal = -1;

            // A key of 0 means none has been assigned yet; a nonzero key already set by the caller
            // is kept and inserted as is.
            if (item.OrderDetail_key == 0) {
                // Obtained on the same transaction as the insert, so a rollback of the order also
                // covers it.
                item.OrderDetail_key
                    = (int)Helper.GetNextKey(
                          transaction,
                          "orderdetail",
                          "orderdetail_key",
                          1);
            }

            using (OleDbCommand cmd = new OleDbCommand(insertOrderDetailCommandText))
            {
                int count = OleDbStaticHelper.GetInstance().ExecuteNonQuery(
                    transaction,
                    cmd,
                    GetOrderDetailParametersByEntity(item));

                // Returns the key only when a row was actually inserted.
                if (0 < count)
                {
                    retVal = item.OrderDetail_key;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Gets the order parameters by entity.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        protected virtual OleDbParameter[] GetOrderParametersByEntity(OrderInfo item)
        {
            OleDbParameter patient_fkey = new OleDbParameter("@patient_fkey", item.Patient_FK);
            // The explicit OleDbType.Date makes the value bind as a date rather than as text.
            OleDbParameter orderdate = new OleDbParameter("@orderdate", OleDbType.Date);
            orderdate.Value = item.OrderDate;
            // The boolean is stored as 1 or 0; listOpenOrders relies on 0 meaning not yet ordered.
            OleDbParameter isOrdered = new OleDbParameter("@isOrdered", item.IsOrdered ? 1 : 0);
            OleDbParameter order_id = new OleDbParameter("@order_id", item.Order_Id);
            OleDbParameter order_key = new OleDbParameter("@order_key", item.Order_key);

            // order_key comes last because it is the last placeholder in both the insert and the
            // update's WHERE clause.
            return new OleDbParameter[] {
                patient_fkey, orderdate, isOrdered,
                order_id, order_key };
        }

        /// <summary>
        /// Gets the order detail parameters by entity.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>the parameters as array</returns>
        protected virtual OleDbParameter[] GetOrderDetailParametersByEntity(OrderDetailInfo item)
        {
            OleDbParameter order_fkey = new OleDbParameter("@order_fkey", item.Order_fkey);
            OleDbParameter productnumber = new OleDbParameter("@productnumber", item.ProductNumber);
            OleDbParameter quantity = new OleDbParameter("@quantity", item.Quantity);
            OleDbParameter orderdetail_key = new OleDbParameter("@orderdetail_key", item.OrderDetail_key);

            // orderdetail_key comes last, matching the final placeholder of the detail insert and
            // update.
            return new OleDbParameter[] {
                order_fkey, productnumber, quantity, orderdetail_key
            };
        }

        /// <summary>
        /// Gets the next unique order key for the given patient.
        /// </summary>
        /// <param name="transaction">The transaction.</param>
        /// <param name="patientId">The patient id.</param>
        /// <param name="startValue">The value used if no key can be determined.</param>
        /// <returns></returns>
        private static int getNextOrderKey(OleDbTransaction transaction, Guid patientId, int startValue)
        {
            // Example: a patient with order ids 1, 2 and 5 gets 6. With no orders MAX is NULL,
            // NULL + 1 stays NULL and the single result cell holds DBNull.
            string stmt = "SELECT MAX([order_id])+1 AS NextKey " +
                "FROM [order] " +
                "WHERE patient_fk = @patient_fkey";
            int retVal = 0;
            try
            {
                using (OleDbCommand cmd = new OleDbCommand(stmt))
                {
                    cmd.Parameters.Add("@patient_fkey", patientId);

                    DataTable dt = OleDbStaticHelper.GetInstance().GetData(
                        transaction,
                        cmd);
                    // Convert.ToInt32 throws on DBNull, which sends the no-orders case into the
                    // catch.
                    retVal = Convert.ToInt32(dt.Rows[0][0]);
                }
            }
            catch
            {
                // Any failure, not only an empty order history, falls back to startValue, which
                // CreateOrder passes as 1.
                retVal = startValue;
            }
            return retVal;
        }
        #endregion
    }
}
