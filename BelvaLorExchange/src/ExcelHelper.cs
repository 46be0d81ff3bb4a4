using System;
using System.Data;
using System.Data.OleDb;

namespace BelvaLor.Exchange
{
  /// <summary>
  /// The ExcelHelper class is intended to encapsulate 
  /// common uses of OleDb.
  /// </summary>
  public sealed class ExcelHelper
  {
    /// <summary>
    /// Create and prepare a SqlCommand, and call ExecuteNonQuery
    /// </summary>
    /// <remarks>
    /// e.g.:  
    /// int result = ExecuteNonQuery(connString, CommandType.StoredProcedure, "PublishOrders", new OleDbParameter("@prodid", 24));
    /// </remarks>
    /// <param name="connectionString">a valid connection string for a SqlConnection</param>
    /// <param name="commandType">the CommandType (stored procedure, text, etc.)</param>
    /// <param name="commandText">the stored procedure name or T-SQL command</param>
    /// <param name="commandParameters">an array of SqlParamters used to execute the command</param>
    /// <returns>An int representing the number of rows affected by the command</returns>
    public static int ExecuteNonQuery(string connectionString, System.Data.CommandType commandType, string commandText, params OleDbParameter[] commandParameters)
    {
      // Create & open a SqlConnection, and dispose of it after we are done
      using (OleDbConnection cn = new OleDbConnection(connectionString))
      {
        // The connection is opened here and disposed at the end of the using block, so the caller
        // never holds it.
        cn.Open();
        // Call the overload that takes a connection in place of the connection string
        return ExecuteNonQuery(cn, commandType, commandText, commandParameters);
      }
    }
    /// <summary>
    /// Execute a SqlCommand (that returns no resultset) against the specified SqlDataReader using the provided parameters.
    /// </summary>
    /// <remarks>
    /// This method provides no access to output parameters or the stored procedure's return value parameter.
    /// e.g.:  
    /// int result = ExecuteNonQuery(connString, CommandType.StoredProcedure, "PublishOrders", new OleDbParameter("@prodid", 24));
    /// </remarks>
    /// <param name="connection">a valid connection string for a SqlConnection</param>
    /// <param name="commandType">the CommandType (stored procedure, text, etc.)</param>
    /// <param name="commandText">the stored procedure name or T-SQL command</param>
    /// <param name="commandParameters">an array of SqlParamters used to execute the command</param>
    /// <returns>An object that should be converted to the expected type using Convert.To{Type}</returns>
    public static int ExecuteNonQuery(OleDbConnection connection, System.Data.CommandType commandType, string commandText, params OleDbParameter[] commandParameters)
    {
      // Create a command and prepare it for execution
      using (OleDbCommand cmd = new OleDbCommand ())
      {
        prepareCommand(cmd, connection, null, commandType, commandText, commandParameters);

        // Execute the command & return the results
        return cmd.ExecuteNonQuery();
      }
    }


    /// <summary>
    /// The connection is returned unopened, and the caller owns it and must dispose it.
    /// </summary>
    public static OleDbConnection GetConnection(string connectionString)
    {
      return new OleDbConnection(connectionString);
    }

    private static void prepareCommand(OleDbCommand command, OleDbConnection connection, OleDbTransaction transaction, CommandType commandType, string commandText, OleDbParameter[] commandParameters   )
    {
      // A connection that is already open is left as it is. A closed one is opened here and is not
      // closed afterwards.
      if (connection.State != System.Data.ConnectionState.Open)
        connection.Open();

      command.Connection = connection;
      command.CommandText = commandText;

      if (transaction != null)
        command.Transaction = transaction;

      command.CommandType = commandType;

      if (commandParameters != null)
      {
        attachParameters(command, commandParameters);
      }

      return;
    }

    /// <summary>
    /// This method will assign a value of DbNull to any parameter with a direction of
    /// InputOutput and a value of null.  
    /// 
    /// This behavior will prevent default values from being used, but 
    /// this will be the less common case than an intended pure output parameter (derived as InputOutput)
    /// where the user provided no input value.
    /// </summary>
    /// <param name="command">The command to which the parameters will be added</param>
    /// <param name="commandParameters">an array of OleDbParameters tho be added to command</param>
    private static void attachParameters(OleDbCommand command, OleDbParameter[] commandParameters)
    {
      foreach (OleDbParameter p in commandParameters)
      {
        //check for derived output value with no value assigned
        if ((p.Direction == ParameterDirection.InputOutput) && (p.Value == null)) 
        {
          // OLE DB needs DBNull rather than null to send an InputOutput parameter that has no
          // value.
          p.Value = DBNull.Value;
        }

        // Parameters are added directly, so each OleDbParameter object can belong to only one
        // command at a time.
        command.Parameters.Add(p);
      }
    }
  }
}
