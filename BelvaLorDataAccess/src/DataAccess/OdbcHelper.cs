#region using directives

using System.Configuration;
using System.Data;
using System.Data.Odbc;

#endregion

namespace BelvaLor.DataAccess
{
    /// <summary>
    ///     Helper for Odbc data access.
    /// </summary>
    public sealed class OdbcHelper
    {
        #region constructors (1)

        /// <summary>
        /// Private, so the class is only used through its static members.
        /// </summary>
        private OdbcHelper()
        {
        }

        #endregion constructors

        #region attributes (2)

        // Holder for connection string
        private static string _connectionString = string.Empty;

        #endregion attributes

        #region properties (1)

        /// <summary>
        /// ConnectionString
        /// </summary>
        public static string ConnectionString
        {
            // A value set here is used for the connections; while it is empty, the "ConnectionString"
            // app setting is.
            set { _connectionString = value; }
            get { return _connectionString; }
        }

        #endregion

        #region methods (15)

        // Public methods (15) 

        /// <summary>
        /// Tests the connection of a given connectionstring.
        /// </summary>
        public static bool TestConnection()
        {
            // Opens and disposes a real connection; any failure, including missing configuration,
            // gives false instead of an exception.
            bool result = false;

            try
            {
                using (getConnection())
                {
                }

                result = true;
            }
            catch (System.Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Gets an opened connection
        /// </summary>
        public static OdbcConnection GetOpendConnection()
        {
            // The caller owns the returned open connection and must dispose it.
            return getConnection();
        }

        /// <summary>
        /// Gets a connection by connectionstring from appsetting.
        /// </summary>
        /// <returns>Returns a valid Odbc connetion.</returns>
        private static OdbcConnection getConnection()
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
                    // Fallback to the value set through the property when the app setting is
                    // absent.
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
        /// Gets a Odbc connetion.
        /// </summary>
        /// <param name="connectionString">String indicating the connection to the data source.</param>
        /// <returns>A opened OdbcConnection to the datasource indicated by connectionstring param.</returns>
        private static OdbcConnection getConnection(string connectionString)
        {
            if (0 == connectionString.Length)
            {
                // Empty string check only; a null string would throw NullReferenceException on the
                // Length access instead.
                throw new System.Exception("OdbcHelper.ConnectionString not defined.");
            }

            OdbcConnection connection = new OdbcConnection(connectionString);
            // Opened here, so every connection from this helper arrives open and belongs to the
            // caller.
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Gets data.
        /// </summary>
        /// <param name="command">AP command to get data.</param>
        /// <returns>A datatable containing the data received by command execution.</returns>
        public static DataTable GetData(OdbcCommand command)
        {
            // Checking command connection
            if (null != command.Connection)
            {
                // Creating Dataset to fill with result data
                using (DataSet dataSet = new DataSet())
                {
                    // Creating data adapter to fill dataset
                    using (OdbcDataAdapter oda = new OdbcDataAdapter())
                    {
                        // Setting command
                        oda.SelectCommand = command;

                        // Filling dataset with result of sql command
                        oda.Fill(dataSet);

                        // Getting first datatable as result.
                        return dataSet.Tables[0];
                    }
                }
            }
            else
            {
                // Opening a new connection.
                using (OdbcConnection connection = getConnection())
                {
                    // Creating Dataset to fill with result data
                    using (DataSet dataSet = new DataSet())
                    {
                        // Creating data adapter to fill dataset
                        using (OdbcDataAdapter oda = new OdbcDataAdapter())
                        {
                            // Setting command
                            oda.SelectCommand = command;
                            // The connection is assigned to the caller's command only for this
                            // fill and is removed again before the connection is disposed.
                            oda.SelectCommand.Connection = connection;

                            // Filling dataset with result of sql command
                            try
                            {
                                oda.Fill(dataSet);
                            }
                            finally
                            {
                                command.Connection = null;
                            }

                            // Getting first datatable as result.
                            return dataSet.Tables[0];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets data.
        /// </summary>
        /// <param name="sql">Sqlstatement to get data.</param>
        /// <returns>Datatable containing the data received by Sql statement.</returns>
        public static DataTable GetData(string sql)
        {
            // Opening connection.
            using (OdbcConnection connection = getConnection())
            {
                // Creating Sql Command
                using (OdbcCommand command = connection.CreateCommand())
                {
                    // Setting type and text
                    command.CommandType = CommandType.Text;
                    // Text is executed as given; values must be passed by the caller already in
                    // SQL form.
                    command.CommandText = sql;

                    // Creating Dataset to fill with result data
                    using (DataSet dataSet = new DataSet())
                    {
                        // Creating data adapter to fill dataset
                        using (OdbcDataAdapter oda = new OdbcDataAdapter())
                        {
                            // Setting command
                            oda.SelectCommand = command;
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
        /// Execute a Execute NonQuery command.
        /// </summary>
        /// <param name="command">Command to execute.</param>
        public static void ExecuteNonQuery(OdbcCommand command)
        {
            using (OdbcConnection conn = getConnection())
            {
                OdbcConnection previous = command.Connection;
                command.Connection = conn;
                // The command gets its previous connection back afterwards, so it never keeps
                // the disposed one.
                try
                {
                    command.ExecuteNonQuery();
                }
                finally
                {
                    command.Connection = previous;
                }
            }
        }


        /// <summary>
        /// Gets a dataset result for given command.
        /// </summary>
        /// <param name="command">Sqlcommand to get data</param>
        /// <returns>Dataset results</returns>
        public static DataSet GetDataSet(OdbcCommand command)
        {
            // Checking command connection
            if (null != command.Connection)
            {
                // Creating Dataset to fill with result data
                using (DataSet dataSet = new DataSet())
                {
                    // Creating data adapter to fill dataset
                    using (OdbcDataAdapter oda = new OdbcDataAdapter())
                    {
                        // Setting command
                        oda.SelectCommand = command;

                        // Filling dataset with result of sql command
                        oda.Fill(dataSet);

                        // Returning dataset
                        return dataSet;
                    }
                }
            }
            else
            {
                // Opened only for this fill and disposed before the caller reads the dataset; the
                // filled data stays readable because it is held in memory.
                using (OdbcConnection connection = getConnection())
                {
                    // Creating Dataset to fill with result data
                    using (DataSet dataSet = new DataSet())
                    {
                        // Creating data adapter to fill dataset
                        using (OdbcDataAdapter oda = new OdbcDataAdapter())
                        {
                            // Setting command
                            oda.SelectCommand = command;
                            // Same as above: the connection is removed from the command after
                            // the fill.
                            oda.SelectCommand.Connection = connection;

                            // Filling dataset with result of sql command
                            try
                            {
                                oda.Fill(dataSet);
                            }
                            finally
                            {
                                command.Connection = null;
                            }

                            // Returning dataset
                            return dataSet;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets a dataset result for given sql.
        /// </summary>
        /// <param name="sql">Sql to get data</param>
        /// <returns>Dataset results</returns>
        public static DataSet GetDataSet(string sql)
        {
            // A fresh connection per call; nothing is cached in this helper.
            using (OdbcConnection connection = getConnection())
            {
                // Creating Sql Command
                using (OdbcCommand command = connection.CreateCommand())
                {
                    // Setting type and text
                    command.CommandType = CommandType.Text;
                    command.CommandText = sql;

                    // Creating Dataset to fill with result data
                    using (DataSet dataSet = new DataSet())
                    {
                        // Creating data adapter to fill dataset
                        using (OdbcDataAdapter oda = new OdbcDataAdapter())
                        {
                            // Setting command
                            oda.SelectCommand = command;
                            // Only the first table matters to GetData; here every table the
                            // statement returns is kept.
                            oda.SelectCommand.Connection = connection;

                            // Filling dataset with result of sql command
                            oda.Fill(dataSet);

                            // Returning dataset
                            return dataSet;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Executes an Execute Scalar command.
        /// </summary>
        /// <param name="command">command to execute.</param>
        public static object ExecuteScalar(OdbcCommand command)
        {
            // Checking command connection
            if (null != command.Connection)
            {               
                // Execute Scalar
                return command.ExecuteScalar();
            }
            else
            {
                // Used only when the command has no connection; a caller-supplied connection must
                // already be open.
                using (OdbcConnection connection = getConnection())
                {
                    // Removed from the command again before disposal, like the other overloads.
                    command.Connection = connection;

                    // Execute Scalar
                    try
                    {
                        return command.ExecuteScalar();
                    }
                    finally
                    {
                        command.Connection = null;
                    }
                }
            }
        }

        #endregion methods
    }
}
