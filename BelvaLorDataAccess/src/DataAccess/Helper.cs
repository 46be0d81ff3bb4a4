/*
 * Provides static database helpers for value conversion and key generation. GetDBNullOrObject maps
 * null to DBNull.Value for parameters. The two obsolete GetNextKey overloads keep a per-table
 * counter in the key table, while the uint overloads compute MAX(field)+1 directly from the target
 * table.
 */
using System;
using System.Data.OleDb;

namespace BelvaLor.DataAccess
{
    public sealed class Helper
    {
        /// <summary>
        /// The private constructor prevents instances, so every member is used statically.
        /// </summary>
        private Helper()
        {
        }

        public static object GetDBNullOrObject(object obj)
        {
            if (obj == null)
                return DBNull.Value;
            else
                return obj;
        }

        [Obsolete("Diese Variante nicht mehr benutzten.")]
        public static int GetNextKey(TableTypes table)
        {
            // Runs the counter logic without a transaction.
            return GetNextKey(null, table);
        }

        [Obsolete("Diese Variante nicht mehr benutzten.")]
        public static int GetNextKey(OleDbTransaction transaction, TableTypes table)
        {
            using (OleDbCommand command = new OleDbCommand(string.Format(
                "SELECT lastID FROM {1} WHERE tableName LIKE '{0}'", table, TableTypes.KeyTable)))
            {

                object retObj = null;
                if (transaction == null)
                    retObj = OleDbStaticHelper.GetInstance().ExecuteScalar(command);
                else
                    retObj= OleDbStaticHelper.GetInstance().ExecuteScalar(transaction, command);
                
                // if there are no entries available, insert a new one
                if (retObj == null)
                {
                    // On first use for a table, the counter row is created with 1 and 1 is
                    // returned.
                    command.CommandText = string.Format("INSERT INTO {1} (tableName, lastID) VALUES ('{0}', @lastID)", table.ToString(), TableTypes.KeyTable.ToString());
                    command.Parameters.Add("@lastID", "1");
                    if (transaction == null)
                        OleDbStaticHelper.GetInstance().ExecuteNonQuery(command);
                    else
                        OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction,command);
                    return 1;
                }

                // Else read the ID and return it
                int result = Int32.Parse(retObj.ToString());

                
                // For example, a stored lastID of 5 gives result 6, which is written back and
                // returned.
                command.CommandText = string.Format("UPDATE {1} SET lastID = @lastID WHERE tableName = '{0}'", table.ToString(), TableTypes.KeyTable.ToString());
                command.Parameters.Add("@lastID", ++result);
                if (transaction == null)
                    OleDbStaticHelper.GetInstance().ExecuteNonQuery(command);
                else
                    OleDbStaticHelper.GetInstance().ExecuteNonQuery(transaction,command);

                return result;
            }
        }

        public static uint GetNextKey(OleDbTransaction transaction, String table, String field)
        {
            // Starts at 1 when no key can be computed.
            return GetNextKey(transaction, table, field, 1);
        }

        public static uint GetNextKey(OleDbTransaction transaction, String table, String field, uint startValue)
        {
            // Closing brackets are stripped and both names are wrapped in brackets; for example,
            // table patient and field patient_pk give SELECT MAX([patient_pk])+1 AS NextKey FROM
            // [patient].
            string sql = "SELECT MAX([" + (field ?? string.Empty).Replace("]", string.Empty) + "])+1 AS NextKey FROM [" + (table ?? string.Empty).Replace("]", string.Empty) + "]";
            uint nextID = 0;
            try
            {
                nextID = Convert.ToUInt32(OleDbStaticHelper.GetInstance().ExecuteScalar(transaction, sql));
            }
            catch
            {
                // Any exception, including a scalar that cannot be converted to uint, yields
                // startValue.
                nextID = startValue;
            }
            return nextID;
        }
    }
}
