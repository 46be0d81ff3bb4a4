#region using directives

using System;
using System.Text.RegularExpressions;
using System.IO;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using BelvaLor.Core.Logging;
using BelvaLor.Utils;

#endregion

namespace BelvaLor.DataAccess
{
    /// <summary>
    ///     Helper for OleDb data access.
    /// </summary>
	public partial class OleDbHelper
	{
		#region attributes (2)

		/// <summary>
		/// Cached connection shared by all callers of this instance; set by GetData or
		/// ExecuteScalar when caching is requested and released by CloseConnection.
		/// </summary>
		private OleDbConnection _connection;
		/// <summary>
		/// Empty until set or until a non-empty "ConnectionString" app setting is read by
		/// getConnection or GetConnectionForUpdate.
		/// </summary>
		private string _connectionString = string.Empty;

		#endregion attributes

		#region constructors (1)

		/// <summary>
		/// OleDbHelper Contructor
		/// </summary>
		public OleDbHelper()
		{
		}

		#endregion constructors

		#region properties (1)

        /// <summary>
        /// Gets and Sets the Connection string for this OleDbHelper
        /// </summary>
		public string ConnectionString
		{
            set
            {
                _connectionString = value;
            }

			get
			{
				return _connectionString;
			}
		}

		#endregion

		#region delegates (1)

	    /// <summary>
	    /// Decides whether a reader closes its connection: Internal when the helper opened it,
	    /// External when the caller owns it.
	    /// </summary>
	    private enum OleDbConnectionOwnership
		{
			/// <summary>Internal to the data access Helper</summary>
			Internal,
			/// <summary>External to the data access Helper</summary>
			External
		}

		#endregion delegates

		#region methods (51)

		// Public methods (15) 

        /// <summary>
        /// Closes the connection of the oleDbHelper.
        /// </summary>
        public void CloseConnection()
        {
            // Safe to call repeatedly; after the first call the field is null and nothing happens.
            if (_connection != null)
            {
                // Closing
                if (ConnectionState.Open == _connection.State)
                {
                    _connection.Close();
                }

                // Disposing
                _connection.Dispose();
                // Cleared so the next cached request opens a new connection instead of reusing a
                // disposed one.
                _connection = null;
            }
        }

        /// <summary>
        /// Compacts the database.
        /// </summary>
        /// <returns>True if succeeded.</returns>
        public bool CompactDB()
        {
            // Stays false when no connection string is known, so nothing is logged or compacted in
            // that case.
            bool success = false;

            // Precondition
            if (!String.IsNullOrEmpty(_connectionString))
            {
                // Closing a cached connection.
                Logger.Instance.Write("starting Compact and Repair Database");
                // The cached connection is closed first because compacting needs the database file
                // free of this helper's open handle.
                CloseConnection();

                // Calling Jet40
                success = JROWrapper.CompactDB(_connectionString);

                // Log
                string state = String.Format("finished with '{0}' Compact and Repair Database", (success ? "OK" : "Failed"));
                // Logged whether or not compacting succeeded; the result is also returned.
                Logger.Instance.Write(state);
            }

            return success;
        }

        /// <summary>
        /// Gets an opened transaction
        /// </summary>
        /// <param name="connection">Connection to open the transaction on</param>
        /// <returns>Opened transaction</returns>
        public OleDbTransaction GetOpenedTransaction(OleDbConnection connection)
        {
            // The caller owns both the returned transaction and the connection and must commit or
            // roll back and close them.
            return getOpenedTransaction(connection);
        }

        private OleDbTransaction getOpenedTransaction(OleDbConnection connection)
        {
            // Precondition
            if (null == connection)
            {
                // Checked before touching State, so a null connection gives ArgumentNullException
                // rather than NullReferenceException.
                throw new ArgumentNullException("connection", "No connection selected.");
            }

            // Opening Connection
            if (ConnectionState.Open != connection.State)
            {
                // Opened here because BeginTransaction fails on a closed connection.
                connection.Open();
            }

            // At most one open transaction per connection is allowed by OLE DB, so a second call
            // on the same connection fails.
            return connection.BeginTransaction();
        }

        /// <summary>
        /// transaction rollback
        /// </summary>
        /// <param name="transaction">Transaction to roll back</param>
        public void RollbackTransaction(OleDbTransaction transaction)
        {
            // Rollback failures from the provider are logged, not thrown; only a null transaction
            // throws.
            rollbackTransaction(transaction);
        }

		private void rollbackTransaction(OleDbTransaction transaction)
		{
            // Precondition
            if (null == transaction)
            {
                // A null transaction is a caller error and is reported, unlike a failing rollback.
                throw new ArgumentNullException("transaction", "Can't rollback transaction, because is null.");
            }

            try
            {
                // Rolling back an already completed transaction raises an exception other than
                // OleDbException and is not caught here.
                transaction.Rollback();
            }
            catch (OleDbException)
            {
                // Swallowed so a rollback in an error path does not hide the original error.
                Logger.Instance.Write("Error on Rollback() transaction.");
            }
        }

        /// <summary>
        /// Gets a connection
        /// </summary>
		public OleDbConnection GetConnection()
		{
			// Returns an open connection the caller must dispose; it is not the cached one.
			return getConnection();
		}

		/// <summary>
		/// Gets a connection
		/// </summary>
		/// <param name="connectionString">To connect to</param>
		/// <returns>OleDb connection</returns>
		public OleDbConnection GetConnection(string connectionString)
		{
			// The string is used as given; configuration and the ConnectionString property are
			// ignored.
			return getConnection(connectionString);
		}

        /// <summary>
        /// Gets an exclusive connection to database.
        /// </summary>
        /// <returns>Opened connection</returns>
        public OleDbConnection GetConnectionForUpdate()
		{
			// Appends exclusive share mode and locking options; assumes ConnectionString ends with
			// a separator, otherwise the first appended keyword merges with the last existing
			// value.
			if (String.IsNullOrEmpty(ConnectionString) && !String.IsNullOrEmpty(ConfigurationSettings.AppSettings["ConnectionString"]))
			{
				ConnectionString = ConfigurationSettings.AppSettings["ConnectionString"];
			}
			string connString = ConnectionString + " Mode=Share Exclusive; Jet OLEDB:Database Locking Mode=1;";
			// Fails to open while any other connection holds the database, including this helper's
			// cached one.
			return getConnection(connString);
		}

		/// <summary>
		/// Gets a connection
		/// </summary>
		private OleDbConnection getConnection()
		{
            // A connection string given to this helper (an import source, the analysis database)
            // wins over the program's own one from the app settings.
            if (!string.IsNullOrEmpty(ConnectionString))
                return getConnection(ConnectionString);

            // Initializing connection string holder
            if (
			(ConfigurationSettings.AppSettings["ConnectionString"] == null) ||
                (0 == ConfigurationSettings.AppSettings["ConnectionString"].Length)
                	)
            {
                // Giving back a connection anyway.
                if (0 < ConnectionString.Length)
                {
                    // Fallback to the property value when the app setting is absent or empty.
                    return getConnection(ConnectionString);
                }

                // Thats really a problem.
                throw new System.ArgumentException("No connectionstring found.");
            }
            else
            {
                // Setting connectionstring in helper
                ConnectionString = ConfigurationSettings.AppSettings["ConnectionString"];

            }

            // Giving back a connection
            return getConnection(ConnectionString);
		}

		/// <summary>
		/// Gets an opened connection
		/// </summary>
		/// <returns>Opened connection</returns>
		private OleDbConnection getConnection(string connectionString)
		{
			// A null string throws NullReferenceException here instead of this message.
			if (0 == connectionString.Length)
			{
				throw new Exception("OleDbHelper.ConnectionString not defined.");
			}

			OleDbConnection connection = new OleDbConnection(connectionString);
			// Every connection handed out is already open and is owned by the caller.
			connection.Open();
			return connection;
		}

        /// <summary>
        /// Gets Data
        /// </summary>
        /// <param name="command">The OleDbCommand to execute</param>
        /// <returns>A DataTable with the Result</returns>
        public DataTable GetData(OleDbCommand command)
        {
            // Without caching, a command lacking a connection gets a temporary one opened and
            // closed for this call.
            return GetData(command, false);
        }


        /// <summary>
        /// Gets data.
        /// </summary>
        /// <param name="command">OleDbCommand to execute</param>
        /// <param name="canCacheConnection">bool to cache connection</param>
        /// <returns>gotten memberlist with specified params</returns>
        public DataTable GetData(OleDbCommand command, bool canCacheConnection)
        {
            // Checking if a connection is provided by command or helper
            if ((command.Connection != null) || (_connection != null))
            {
                // Checking if a helper connection is set or cached connection is provided
                if ((null == command.Connection) && (_connection != null))
                {
                    // Using helper connection
                    command.Connection = _connection;
                }

                // Creating Dataset to fill with result data
                using (DataSet dataSet = new DataSet())
                {
                    // Creating data adapter to fill dataset
                    using (OleDbDataAdapter oda = new OleDbDataAdapter())
                    {
                        // Setting command
                        oda.SelectCommand = command;

                        // Filling dataset with result of sql command
                        DataTable resultTable = new DataTable();
                        // Filling a DataTable directly means only the first result set is kept.
                        oda.Fill(resultTable);

                        // Getting first datatable as result.
                        return resultTable;
                    }
                }
            }
            else
            {
                // Opening a new connection.
                using (OleDbConnection connection = getConnection())
                {
                    // Cache connection?
                    if (canCacheConnection)
                    {
                        // Caches a second, separate connection; this call still reads through the
                        // temporary one, and the cached one is used by later calls whose commands
                        // have no connection.
                        _connection = getConnection();
                    }

                    // Creating Dataset to fill with result data
                    using (DataSet dataSet = new DataSet())
                    {
                        // Creating data adapter to fill dataset
                        using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
                        {
                            // Setting command
                            dataAdapter.SelectCommand = command;
                            // The command keeps this connection after it is disposed, so reusing
                            // the command later takes the branch for commands that already have a
                            // connection and fails.
                            dataAdapter.SelectCommand.Connection = connection;

                            // Filling dataset with result of sql command
                            DataTable resultTable = new DataTable();
                            // The adapter opens nothing here since the connection is already open,
                            // and leaves it open for the using block to close.
                            dataAdapter.Fill(resultTable);

                            // Getting first datatable as result.
                            return resultTable;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get data by given transaction
        /// </summary>
        /// <param name="transaction">Transaction to use</param>
        /// <param name="command">Command to execute</param>
        /// <param name="commandParameters">Parameters of command to execute</param>
        /// <returns>Datatable with result data</returns>
        public DataTable GetData(OleDbTransaction transaction, OleDbCommand command, OleDbParameter[] commandParameters)
        {
            // Parameters are appended to the command's collection, so calling this twice with the
            // same command adds them twice.
            PrepareCommand(command, transaction.Connection, transaction, CommandType.Text, command.CommandText, commandParameters);

            // Prepare already bound the transaction; the overload below checks and binds it again.
            return GetData(transaction, command);
        }

        /// <summary>
        /// Gets data via transaction
        /// </summary>
        /// <param name="transaction">Transaction to use</param>
        /// <param name="command">Command to execute</param>
        /// <returns>Datatable with result data</returns>
        public DataTable GetData(OleDbTransaction transaction, OleDbCommand command)
        {
            // Checking data
            if (null == transaction)
            {
                // Null is rejected first; the second check only catches a transaction that is
                // already finished.
                throw new ArgumentNullException("transaction");
            }

            if ((transaction != null) && (transaction.Connection == null))
            {
                // A committed or rolled back transaction has no connection, so it cannot be used
                // for further commands.
                throw new ArgumentException("The transaction was rollbacked or commited, please provide an open transaction.", "transaction");
            }

            // Connection and transaction are set together because OLE DB rejects a command on a
            // connection with a pending transaction unless its Transaction matches.
            command.Connection = transaction.Connection;
            command.Transaction = transaction;

            // Executing command
            return GetData(command);
        }

		/// <summary>
        /// Get data
		/// </summary>
		/// <param name="sql">Sqlstatement to execute</param>
		/// <returns>Datatable with result data</returns>
		public DataTable GetData(string sql)
		{
			// Opening connection.
			using (OleDbConnection connection = getConnection())
			{
				// Creating Sql Command
				using (OleDbCommand command = connection.CreateCommand())
				{
					// Setting type and text
					command.CommandType = CommandType.Text;
					// Runs the text as given; callers must build any values into the SQL
					// themselves.
					command.CommandText = sql;

					// Creating Dataset to fill with result data
					using (DataSet dataSet = new DataSet())
					{
						// Creating data adapter to fill dataset
						using (OleDbDataAdapter oda = new OleDbDataAdapter())
						{
							// Setting command
							oda.SelectCommand = command;
							// Fill leaves tables beyond the first unread by this method, which
							// returns only the first one.
							oda.SelectCommand.Connection = connection;

							// Filling dataset with result of sql command
							oda.Fill(dataSet);

							// Getting first datatable as result.
							return dataSet.Tables[0];
						}
					}
				}
			}
		}

        /// <summary>
        /// Execute rows affected query.
        /// </summary>
        /// <param name="command">Command to execute.</param>
        public int ExecuteNonQuery(OleDbCommand command)
        {
            // Always uses a temporary connection; the flag is not used by the overload called.
            return ExecuteNonQuery(command, false);
        }

        /// <summary>
        /// Execute a Execute NonQuery command.
        /// </summary>
        /// <param name="command">Command to execute.</param>
        /// <param name="commandParameters">Parameters of command to execute.</param>
        public int ExecuteNonQuery(OleDbCommand command, OleDbParameter[] commandParameters)
        {
            // Opened just for this statement and disposed afterwards; the command still references
            // it.
            using (OleDbConnection conn = getConnection())
            {
                command.Connection = conn;
                // Parameters are appended; reusing the same command or parameter objects across
                // calls adds duplicates or fails because a parameter already belongs to another
                // collection.
                PrepareCommand(command, command.Connection, null, CommandType.Text, command.CommandText, commandParameters);
                // Returns the provider's affected-row count, which for statements other than
                // insert, update or delete may be -1.
                return command.ExecuteNonQuery();
            }
        }

		/// <summary>
        /// Execute a Execute NonQuery command. The connection is never cached.
		/// </summary>
		/// <param name="command">Command to execute.</param>
        public int ExecuteNonQuery(OleDbCommand command, bool canCacheConnection)
		{
            // The flag is ignored; a temporary connection is opened and disposed for each call.
            using (OleDbConnection conn = getConnection())
            {
                // Overwrites any connection already set on the command.
                command.Connection = conn;
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Execute rows affected query with a transaction.
        /// </summary>
        /// <param name="transaction">Transaction to use.</param>
        /// <param name="command">Command to execute.</param>
        public int ExecuteNonQuery(OleDbTransaction transaction, OleDbCommand command)
        {
            // Checking data
            if (null == transaction)
            {
                // Null is rejected first; the second check only catches a transaction that is
                // already finished.
                throw new ArgumentNullException("transaction");
            }

            if ((transaction != null) && (transaction.Connection == null))
            {
                // A completed transaction has no connection and cannot run further commands.
                throw new ArgumentException("The transaction was rollbacked or commited, please provide an open transaction.", "transaction");
            }

            // Both are set because OLE DB requires the command's Transaction to match the
            // connection's pending transaction.
            command.Connection = transaction.Connection;
            command.Transaction = transaction;

            // Result the number of rows affected
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// Execute rows affected query with a transaction.
        /// </summary>
        /// <param name="transaction">Transaction to use.</param>
        /// <param name="command">Command to execute.</param>
        /// <param name="commandParameters">Parameters of command to execute.</param>
        public int ExecuteNonQuery(OleDbTransaction transaction, OleDbCommand command, OleDbParameter[] commandParameters)
        {
            // The transaction's connection is expected to be open already; PrepareCommand opens it
            // otherwise.
            PrepareCommand(command, transaction.Connection, transaction, CommandType.Text, command.CommandText, commandParameters);
            // Parameters were attached above; the overload only rebinds connection and
            // transaction.
            return ExecuteNonQuery(transaction, command);
        }

        /// <summary>
        /// Execute NonQuery
        /// </summary>
        /// <param name="sql">Sqlstatement to execute</param>
        public int ExecuteNonQuery(string sql)
        {
            // A temporary connection, so this statement is committed on its own outside any
            // transaction.
            using (OleDbConnection connection = getConnection())
            {
                using (OleDbCommand command = connection.CreateCommand())
                {
                    command.CommandType = CommandType.Text;
                    command.CommandText = sql;
                    // Already set by CreateCommand; harmless repetition.
                    command.Connection = connection;
                    // Returns the provider's affected-row count.
                    return command.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Execute NonQuery
        /// </summary>
        /// <param name="transaction">Transaction to use</param>
        /// <param name="sql">Sqlstatement to execute</param>
        public int ExecuteNonQuery(OleDbTransaction transaction, string sql)
        {
            // Throws NullReferenceException if the transaction is already finished, because its
            // Connection is then null, before the clearer check in the called overload.
            using (OleDbCommand cmd = transaction.Connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                // The command is disposed after execution; the transaction stays open for the
                // caller.
                return ExecuteNonQuery(transaction, cmd);
            }
        }

        /// <summary>
        /// Executes a ExecuteScalar.
        /// </summary>
        /// <param name="command">Command to execute.</param>
        public object ExecuteScalar(OleDbCommand command)
        {
            // Without caching: a command with its own connection runs on it, otherwise a temporary
            // connection is used.
            return ExecuteScalar(command, false);
        }


		/// <summary>
		/// Executes a ExecuteScalar.
		/// </summary>
		/// <param name="command">Command to execute.</param>
        public object ExecuteScalar(OleDbCommand command, bool canCacheConnection)
		{
            // When caching, any connection already set on the command is replaced by the cached
            // one.
            if (canCacheConnection)
            {
                // Cache connection
                if (_connection == null)
                {
                    // Opened once and reused until CloseConnection; the cached connection is not
                    // thread-safe, so concurrent use shares one connection.
                    _connection = getConnection();
                }

                // Overwrites any connection the caller set on the command.
                command.Connection = _connection;
                // Returns null when there is no row and DBNull.Value when the first column is
                // null.
                return command.ExecuteScalar();
            }
            else
            {
                // Checking command connection
                if (null != command.Connection)
                {
                    // Execute Scalar
                    return command.ExecuteScalar();
                }

                // Temporary connection, disposed after the call; the command keeps the reference.
                using (OleDbConnection conn = getConnection())
                {

                    // Only reached when the command had no connection.
                    command.Connection = conn;

                    // Execute Scalar
                    return command.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// Works like ExecuteScalar, but with a transaction.
        /// </summary>
        /// <param name="transaction">Transaction to use.</param>
        /// <param name="command">Command to execute.</param>
        public object ExecuteScalar(OleDbTransaction transaction, OleDbCommand command)
        {
            // Checking data
            if (null == transaction)
            {
                // Null is rejected first; the second check only catches a transaction that is
                // already finished.
                throw new ArgumentNullException("transaction");
            }

            if ((transaction != null) && (transaction.Connection == null))
            {
                // A completed transaction has no connection and cannot run further commands.
                throw new ArgumentException("The transaction was rollbacked or commited, please provide an open transaction.", "transaction");
            }

            // Both are set because OLE DB requires the command's Transaction to match the
            // connection's pending transaction.
            command.Connection = transaction.Connection;
            command.Transaction = transaction;

            // Returns null when there is no row and DBNull.Value when the first column is null.
            return command.ExecuteScalar();
        }

        /// <summary>
        /// Executes a Scalar query using a transaction.
        /// </summary>
        /// <param name="transaction">The transaction to execute.</param>
        /// <param name="sql">The sqlstatement to execute.</param>
        public object ExecuteScalar(OleDbTransaction transaction, string sql)
        {
            // Throws NullReferenceException if the transaction is already finished, because its
            // Connection is then null.
            using (OleDbCommand cmd = transaction.Connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                // The command is disposed afterwards; the transaction stays open for the caller.
                return ExecuteScalar(transaction, cmd);
            }
        }

        /// <summary>
        /// Execute Sql for execute scalar.
        /// </summary>
        /// <param name="sql">Sqlstatement to execute</param>
        /// <returns>Scalar result</returns>
        public object ExecuteScalar(string sql)
        {
            // Temporary connection, so the statement runs outside any transaction.
            using (OleDbConnection connection = getConnection())
            {
                // Creating Sql Command
                using (OleDbCommand command = connection.CreateCommand())
                {
                    // Setting type and text
                    command.CommandType = CommandType.Text;
                    command.CommandText = sql;
                    // Already set by CreateCommand; harmless repetition.
                    command.Connection = connection;
                    // Returns null when there is no row and DBNull.Value when the first column is
                    // null.
                    return command.ExecuteScalar();
                }
            }
        }

        /// <summary>
        /// Execute script to SQL.  Script may contain multiple statements
        ///  Locates the keyword 'GO' surrounded by whitespace
        ///  and uses that as a statement boundry.  It will then chop the file
        ///  into parts and execute one part in order.  If an error occurs during
        ///  the execution, the transaction is rolled back and an exception
        ///  containing the failing statement is thrown.
        /// </summary>
        /// <param name="scriptFile">Path and filename to script</param>
        public void ExecuteScript(string scriptFile)
        {
            // Stays null only if reading fails, and that path throws, so the split below always
            // has text.
            string scriptFileContent = null;
            // Read entire script file and
            try
            {
                // Read with the reader's default encoding detection; files in another encoding
                // without a byte order mark may be misread.
                using (StreamReader reader = new StreamReader(scriptFile))
                {
                    scriptFileContent = reader.ReadToEnd();
                    // Redundant with the using block, which disposes the reader anyway.
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                // Wraps any read failure, such as a missing file, with the path kept in the
                // message and the cause as inner exception.
                throw new Exception("Failed to read " + scriptFile, ex);
            }

            // Chop the file into parts
            string[] scriptStatements = Regex.Split(scriptFileContent, @"\sGO\s", RegexOptions.IgnoreCase);

            // Execute each command within a transaction
            using (OleDbConnection conn = getConnection())
            {
                // One transaction for the whole script, so either all statements commit or, on the
                // first failure, all are rolled back.
                using (OleDbTransaction oleDbTransaction = conn.BeginTransaction())
                {
                    // The split needs whitespace on both sides of GO, so a GO at the very start or
                    // end of the file is left inside a statement.
                    foreach (string cmdStatement in scriptStatements)
                    {
                        // Trimming drops the whitespace around the separators; pieces that are
                        // empty after trimming are skipped.
                        string command = cmdStatement.Trim();
                        // The try covers one statement, so the reported statement is the one that
                        // failed.
                        try
                        {
                            // Skips empty pieces, for example from consecutive separators or a
                            // trailing separator.
                            if (command.Length > 0)
                            {
                                using (OleDbCommand cmd = new OleDbCommand())
                                {
                                    // The transaction must be set on every command, because OLE DB
                                    // rejects a command on a connection with a pending transaction
                                    // otherwise.
                                    cmd.Transaction = oleDbTransaction;
                                    cmd.Connection = conn;
                                    cmd.CommandType = CommandType.Text;
                                    // Trim again is redundant; the text was already trimmed.
                                    cmd.CommandText = command.Trim();
                                    // Any failure jumps to the catch, which ends the transaction;
                                    // the loop never continues after it.
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // rollback the transaction
                            oleDbTransaction.Rollback();
                            // Format indexes are out of order on purpose: {2} is the error message
                            // and {1} the statement, so the statement prints last. The original
                            // exception is not kept as inner exception.
                            throw new Exception(string.Format("FILE:\n{0}\n\nERROR:\n{2}\n\nSTATEMENT:\n{1}", scriptFile, command, ex.Message));
                        }
                    }
                    // commit it
                    oleDbTransaction.Commit();
                }
            }
        }

        // Private methods (12) 

        /// <summary>
		/// Private helper method
		/// </summary>
		/// <param name="command">The command to execute</param>
		/// <param name="commandParameters">Parameters to execute</param>
		private static void AttachParameters(OleDbCommand command, OleDbParameter[] commandParameters)
		{
			// Throws on a null array; PrepareCommand only calls this when the array is not null.
			foreach (OleDbParameter p in commandParameters)
			{
				// A null value on an input-output parameter becomes DBNull so the provider sends a
				// database null instead of failing on a missing value.
				if ((p.Direction == ParameterDirection.InputOutput) && (p.Value == null))
				{
					p.Value = DBNull.Value;
				}

				// A parameter can belong to only one collection, so parameters already attached to
				// another command make this throw.
				command.Parameters.Add(p);
			}
		}

        /// <summary>
        /// Assign Param
        /// </summary>
        /// <param name="commandParameters">Parameters to assign the values to</param>
        /// <param name="parameterValues">Values to assign</param>
		private static void AssignParameterValues(OleDbParameter[] commandParameters, object[] parameterValues)
		{
			// Either array being null means nothing to assign, and the parameters keep their
			// values.
			if ((commandParameters == null) || (parameterValues == null))
			{

				// Silent return; a missing value list is not an error.
				return;
			}

            // Checking Length
            if (commandParameters.Length != parameterValues.Length)
            {
                // Values are matched by position, so counts must match exactly, including any
                // return value parameter.
                throw new ArgumentException("Parameter count does not match Parameter Value count.");
            }

            // Assigning
            int length = commandParameters.Length;
            // Example: parameters [p0, p1] and values [5, "x"] give p0 = 5 and p1 = "x".
            for (int i = 0; i < length; i++)
            {
                // Order of values must follow the discovered parameter order.
                commandParameters[i].Value = parameterValues[i];
            }
        }

        /// <summary>
        /// Prepare Sql
        /// </summary>
        /// <param name="command">Command to prepare</param>
        /// <param name="connection">Connection to use</param>
        /// <param name="transaction">Transaction to use, may be null</param>
        /// <param name="commandType">Type of the command</param>
        /// <param name="commandText">Text of the command</param>
        /// <param name="commandParameters">Parameters of the command, may be null</param>
        private static void PrepareCommand(OleDbCommand command, OleDbConnection connection, OleDbTransaction transaction, CommandType commandType, string commandText, OleDbParameter[] commandParameters)
		{
			// Opening Connection
			if (connection.State != ConnectionState.Open)
			{
				// Opened only when not already open; a connection opened here is not closed by
				// this method.
				connection.Open();
			}

			// Preparing Command
			command.Connection = connection;
			// Overwrites the command text, so callers passing command.CommandText keep it
			// unchanged.
			command.CommandText = commandText;

			// Checking transaction
			if (transaction != null)
			{
				// Only set when given; a null leaves any transaction already on the command.
				command.Transaction = transaction;
			}

			// Setting command type
			command.CommandType = commandType;

			// Null is allowed and means no parameters are added.
			if (commandParameters != null)
			{
				// Appends to the existing collection; any parameters already on the command stay.
				AttachParameters(command, commandParameters);
			}
		}

        /// <summary>
        /// Execute Reader
        /// </summary>
        /// <param name="connection">Connection to use</param>
        /// <param name="transaction">Transaction to use, may be null</param>
        /// <param name="commandType">Type of the command</param>
        /// <param name="commandText">Text of the command</param>
        /// <param name="commandParameters">Parameters of the command, may be null</param>
        /// <param name="connectionOwnership">Whether the reader closes the connection</param>
        /// <returns>Data reader</returns>
		private static OleDbDataReader ExecuteReader(OleDbConnection connection, OleDbTransaction transaction, CommandType commandType, string commandText, OleDbParameter[] commandParameters, OleDbConnectionOwnership connectionOwnership)
		{
			// Create command
			OleDbCommand cmd = new OleDbCommand();

			// Prepare Command
			PrepareCommand(cmd, connection, transaction, commandType, commandText, commandParameters);

			// Create reader
			OleDbDataReader dataReader;

			// Call ExecuteReader
			if (connectionOwnership == OleDbConnectionOwnership.External)
			{
				// Caller owns the connection, so the reader leaves it open when closed.
				dataReader = cmd.ExecuteReader();
			}
			else
			{
				// The helper opened the connection, so closing the reader also closes it; the
				// caller must close the reader.
				dataReader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
			}

			// The command is not disposed here; the reader needs it while reading.
			return dataReader;
		}


        /// <summary>
        /// Execute OLEDB Reader
        /// </summary>
        /// <param name="connectionString">Connection string</param>
        /// <param name="commandType">Type of the command</param>
        /// <param name="commandText">Text of the command</param>
        public static OleDbDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText)
        {
            // Explicit cast picks the parameter-array overload instead of the stored procedure
            // overload taking object values.
            return ExecuteReader(connectionString, commandType, commandText, (OleDbParameter[]) null);
        }

		/// <summary>
		/// Execute OLEDB Reader
		/// </summary>
		/// <param name="connectionString">Connection string</param>
		/// <param name="commandType">Type of the command</param>
		/// <param name="commandText">Text of the command</param>
		/// <param name="commandParameters">Parameters of the command</param>
		public static OleDbDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params OleDbParameter[] commandParameters)
		{
			// Create and open a connection
			OleDbConnection connection = new OleDbConnection(connectionString);
			// Opened here, so this method owns the connection until a reader takes it over.
			connection.Open();

			// Only creating the reader is guarded; once returned, closing the reader closes the
			// connection.
			try
			{
				// Call the overload that takes a connection
				return ExecuteReader(connection, null, commandType, commandText, commandParameters, OleDbConnectionOwnership.Internal);
			}
			catch
			{
				// If we fail to return the reader, we need to close the connection ourselves
				connection.Close();
				// Rethrows the original exception with its stack trace after releasing the
				// connection.
				throw;
			}
		}

		/// <summary>
		/// Execute OLEDB Reader with Sp
		/// </summary>
		/// <param name="connectionString">Connection string</param>
		/// <param name="spName">Name of the stored procedure</param>
		/// <param name="parameterValues">Values of the parameters</param>
        public static OleDbDataReader ExecuteReader(string connectionString, string spName, params object[] parameterValues)
		{
			// If we receive parameter values, we need to figure out where they go
			if ((parameterValues != null) && (parameterValues.Length > 0))
			{
				// Pull the parameters for this stored procedure from the parameter cache
				// (or discover them & populate the cache)
				OleDbParameter[] commandParameters = OleDbHelperParameterCache.GetSpParameterSet(connectionString, spName);

				// Assign the provided values to these parameters based on parameter order
				AssignParameterValues(commandParameters, parameterValues);

				// Call the overload that takes an array of OleDbParameters
				return ExecuteReader(connectionString, CommandType.StoredProcedure, spName, commandParameters);
			}
			else
			{
				// Otherwise we can just call the SP without params
				return ExecuteReader(connectionString, CommandType.StoredProcedure, spName);
			}
		}

        /// <summary>
		/// Execute OLEDB Reader
		/// </summary>
		/// <param name="connection">Connection to use</param>
		/// <param name="commandType">Type of the command</param>
		/// <param name="commandText">Text of the command</param>
        public static OleDbDataReader ExecuteReader(OleDbConnection connection, CommandType commandType, string commandText)
        {
            // Explicit cast picks the parameter-array overload instead of the stored procedure
            // overload taking object values.
            return ExecuteReader(connection, commandType, commandText, (OleDbParameter[]) null);
        }

		/// <summary>
		/// Execute OLEDB Reader
		/// </summary>
		/// <param name="connection">Connection to use</param>
		/// <param name="commandType">Type of the command</param>
		/// <param name="commandText">Text of the command</param>
		/// <param name="commandParameters">Parameters of the command</param>
		public static OleDbDataReader ExecuteReader(OleDbConnection connection, CommandType commandType, string commandText, params OleDbParameter[] commandParameters)
		{
			// Pass through the call providing null for the transaction
			return ExecuteReader(connection, null, commandType, commandText, commandParameters, OleDbConnectionOwnership.External);
		}

		/// <summary>
		/// Execute OLEDB Reader with Connection/SP
		/// </summary>
		/// <param name="connection">Connection to use</param>
		/// <param name="spName">Name of the stored procedure</param>
		/// <param name="parameterValues">Values of the parameters</param>
        public static OleDbDataReader ExecuteReader(OleDbConnection connection, string spName, params object[] parameterValues)
		{
			// If we receive parameter values, we need to figure out where they go
			if ((parameterValues != null) && (parameterValues.Length > 0))
			{
				// Pull the parameters for this stored procedure from the parameter cache
				// (or discover them & populate the cache)
				OleDbParameter[] commandParameters = OleDbHelperParameterCache.GetSpParameterSet(connection.ConnectionString, spName);

				// Assign the provided values to these parameters based on parameter order
				AssignParameterValues(commandParameters, parameterValues);

				// Call the overload that takes an array of OleDbParameters
				return ExecuteReader(connection, CommandType.StoredProcedure, spName, commandParameters);
			}
			else
			{
				// Otherwise we can just call the SP without params
				return ExecuteReader(connection, CommandType.StoredProcedure, spName);
			}
		}

        /// <summary>
        /// Execute OLEDB Reader
        /// </summary>
        /// <param name="transaction">Transaction to use</param>
        /// <param name="commandType">Type of the command</param>
        /// <param name="commandText">Text of the command</param>
        public static OleDbDataReader ExecuteReader(OleDbTransaction transaction, CommandType commandType, string commandText)
        {
            // Explicit cast picks the parameter-array overload instead of the stored procedure
            // overload taking object values.
            return ExecuteReader(transaction, commandType, commandText, (OleDbParameter[]) null);
        }

		/// <summary>
		/// Execute OLEDB Reader
		/// </summary>
		/// <param name="transaction">Transaction to use</param>
		/// <param name="commandType">Type of the command</param>
		/// <param name="commandText">Text of the command</param>
		/// <param name="commandParameters">Parameters of the command</param>
        public static OleDbDataReader ExecuteReader(OleDbTransaction transaction, CommandType commandType, string commandText, params OleDbParameter[] commandParameters)
		{
			// Pass through to private method
			return ExecuteReader(transaction.Connection, transaction, commandType, commandText, commandParameters, OleDbConnectionOwnership.External);
		}

		/// <summary>
		/// Execute OLEDB Reader with Transaction/Sp
		/// </summary>
		/// <param name="transaction">Transaction to use</param>
		/// <param name="spName">Name of the stored procedure</param>
		/// <param name="parameterValues">Values of the parameters</param>
        public static OleDbDataReader ExecuteReader(OleDbTransaction transaction, string spName, params object[] parameterValues)
		{
			// If we receive parameter values, we need to figure out where they go
			if ((parameterValues != null) && (parameterValues.Length > 0))
			{
				// Pull the parameters for this stored procedure from the parameter cache
				// (or discover them & populate the cache)
				OleDbParameter[] commandParameters = OleDbHelperParameterCache.GetSpParameterSet(transaction.Connection.ConnectionString, spName);

				// Assign the provided values to these parameters based on parameter order
				AssignParameterValues(commandParameters, parameterValues);

				// Call the overload that takes an array of OleDbParameters
				return ExecuteReader(transaction, CommandType.StoredProcedure, spName, commandParameters);
			}
			else
			{
				// Otherwise we can just call the SP without params
				return ExecuteReader(transaction, CommandType.StoredProcedure, spName);
			}
		}

		#endregion methods
	}
}
