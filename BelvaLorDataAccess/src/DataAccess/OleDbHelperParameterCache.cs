#region using directives

using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;

#endregion

namespace BelvaLor.DataAccess
{
	/// <summary>
	/// OleDbHelperParameterCache provides functions to leverage a
	/// static cache of procedure parameters, and the
	/// ability to discover parameters for stored procedures at run-time.
	/// </summary>
	public sealed class OleDbHelperParameterCache
	{
		#region attributes (1)

		/// <summary>
		/// Shared by all callers; Synchronized makes single reads and writes thread-safe, but a
		/// lookup followed by a store is not atomic, so two threads may both discover and store a
		/// set.
		/// </summary>
		private static Hashtable paramCache = Hashtable.Synchronized(new Hashtable());

		#endregion attributes

		#region constructors (1)

		/// <summary>
		/// Private, so the cache is only used through its static members.
		/// </summary>
		private OleDbHelperParameterCache()
		{
		}

		#endregion constructors

		#region methods (10)

		// Public methods (6) 

		/// <summary>
		/// Add parameter array to the cache
		/// </summary>
		/// <param name="connectionString">Connection string</param>
		/// <param name="commandText">Text of the command</param>
		/// <param name="commandParameters">Parameters to cache</param>
		public static void CacheParameterSet(string connectionString, string commandText, params OleDbParameter[] commandParameters)
		{
			// Building key
			string hashKey = connectionString + ":" + commandText;

			// Storing parameters
			paramCache[hashKey] = commandParameters;
		}

        /// <summary>
        /// Gets a cached parameter clone
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        /// <param name="commandText">Text of the command</param>
        /// <returns>Cloned parameters or null if not cached</returns>
		public static OleDbParameter[] GetCachedParameterSet(string connectionString, string commandText)
		{
			// Key joins connection string and command text with a colon; the same text under a
			// different connection string is cached separately.
			string hashKey = connectionString + ":" + commandText;

			// Returns null when the key is absent; the cast fails if another type was stored under
			// the key.
			OleDbParameter[] cachedParameters = (OleDbParameter[]) paramCache[hashKey];

			if (cachedParameters == null)
			{
				// Null means nothing cached; callers must discover or supply parameters
				// themselves.
				return null;
			}
			else
			{
				// Clones are returned so callers can set values without changing the cached set.
				return CloneParameters(cachedParameters);
			}
		}

        /// <summary>
        /// Gets a Sp param set
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        /// <param name="spName">Name of the stored procedure</param>
        /// <returns>Cloned parameters</returns>
		public static OleDbParameter[] GetSpParameterSet(string connectionString, string spName)
		{
			// Includes the return value parameter by default, so values passed by position must
			// account for it when the procedure has one.
			return GetSpParameterSet(connectionString, spName, true);
		}

        /// <summary>
        /// Gets a sp param set
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        /// <param name="spName">Name of the stored procedure</param>
        /// <param name="includeReturnValueParameter">Whether the return value parameter is included</param>
        /// <returns>Cloned parameters</returns>
		public static OleDbParameter[] GetSpParameterSet(string connectionString, string spName, bool includeReturnValueParameter)
		{
			// The suffix keeps sets with and without the return value parameter under separate
			// keys.
			string hashKey = connectionString + ":" + spName + (includeReturnValueParameter ? ":include ReturnValue Parameter" : "");

			OleDbParameter[] cachedParameters;

			// Null when not yet discovered for this key.
			cachedParameters = (OleDbParameter[]) paramCache[hashKey];

			// Discovery opens a database connection, so only the first request per key pays that
			// cost.
			if (cachedParameters == null)
			{
				// Stores the discovered originals; callers only ever receive clones.
				paramCache[hashKey] = cachedParameters = DiscoverSpParameterSet(connectionString, spName, includeReturnValueParameter);
			}

			// Clones keep the cached set unchanged when callers assign values.
			return CloneParameters(cachedParameters);
		}

		// Private methods (4) 

        /// <summary>
        /// Discover Sp param set
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        /// <param name="spName">Name of the stored procedure</param>
        /// <param name="includeReturnValueParameter">Whether the return value parameter is included</param>
        /// <returns>Discovered parameters</returns>
		private static OleDbParameter[] DiscoverSpParameterSet(string connectionString, string spName, bool includeReturnValueParameter)
		{
			// Using will be compiled into a try/finally
			using (OleDbConnection cn = new OleDbConnection(connectionString))
			{
				// The command holds the procedure name as its text; DeriveParameters needs the
				// stored procedure type set below.
				using (OleDbCommand cmd = new OleDbCommand(spName, cn))
				{
					// Open the connection
					cn.Open();

					// Set the command to be stored procedure
					cmd.CommandType = CommandType.StoredProcedure;

					// Derive the parameters and populate the Parameters collection for the command
					OleDbCommandBuilder.DeriveParameters(cmd);

					// Should we eliminate the ReturnValue parameter
					if (!includeReturnValueParameter)
						if (cmd.Parameters[0].Direction == ParameterDirection.ReturnValue)
							cmd.Parameters.RemoveAt(0);

					// Convert parameter array
					OleDbParameter[] params_OleDbParameter = new OleDbParameter[cmd.Parameters.Count];

					// Copied into a new array so the parameters survive disposal of the command;
					// they stay in the command's collection and must be cloned before being added
					// to another command.
					cmd.Parameters.CopyTo(params_OleDbParameter, 0);

					// Return the parameters aswell
					return params_OleDbParameter;

				}
			}
		}

        /// <summary>
        /// Clones parameters.
        /// </summary>
        /// <param name="originalParameters">Parameters to clone</param>
        /// <returns>Cloned parameters</returns>
        private static OleDbParameter[] CloneParameters(OleDbParameter[] originalParameters)
        {
            // Throws on a null array; GetSpParameterSet always passes a discovered array,
            // GetCachedParameterSet checks for null first.
            OleDbParameter[] clonedParameters = new OleDbParameter[originalParameters.Length];

            // j holds the length so it is read once.
            for (int i = 0, j = originalParameters.Length; i < j; i++)
            {
                // Cast through ICloneable because OleDbParameter implements Clone explicitly.
                clonedParameters[i] = (OleDbParameter) ((ICloneable) originalParameters[i]).Clone();
            }

            // Same order as the originals, so positional value assignment still lines up.
            return clonedParameters;
        }

		#endregion methods
	}
}
