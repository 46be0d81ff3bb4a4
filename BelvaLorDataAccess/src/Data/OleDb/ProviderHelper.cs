/*
 * Keeps the connection string that the OleDb providers share, loaded from the ConnectionString app
 * setting the first time the class is used and replaceable through the setter. It also derives the
 * next integer key for a table from that table's current maximum.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;

using BelvaLor.DataAccess;

namespace BelvaLor.Data.OleDb
{
	/// <summary>
	/// Provides convenience method for Provider classes.
	/// </summary>
	public sealed class ProviderHelper
	{
		#region Class Member Declarations

		private static string _connectionString = string.Empty;
		#endregion

		#region Class Properties
		/// <summary>
		/// Gets or sets the connection string.
		/// </summary>
		/// <value>The connection string.</value>
		public static string ConnectionString
		{
			get { return _connectionString; }
			set { _connectionString = value; }
		}
		#endregion

		#region Class Constructors
		static ProviderHelper()
		{
			// dynamically load connection string
			_connectionString = ConfigurationSettings.AppSettings["ConnectionString"];
		}
		#endregion


        public static uint GetNextKey( OleDbTransaction transaction, string table, string field )
        {
            return GetNextKey( transaction, table, field, 1 );
        }

        public static uint GetNextKey( OleDbTransaction transaction, string table, string field, uint startValue )
        {
            uint retVal = 0;

            // With a current maximum of 41 the query returns 42. On an empty table MAX is NULL,
            // the conversion of that value fails, and the catch returns startValue, which is 1 by
            // default. Any other failure of the query also ends in startValue.
            string command = String.Format( "SELECT MAX([{0}])+1 AS NextKey FROM [{1}]", field, table );

            try
            {
                retVal = Convert.ToUInt32( OleDbHelper.ExecuteScalar( transaction, CommandType.Text, command ) );
            }
            catch
            {
                retVal = startValue;
            }

            return retVal;
        }    

    }
}
