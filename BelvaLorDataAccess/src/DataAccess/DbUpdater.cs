/*
 * Compares the open database with the empty template shipped beside the program and adds only what
 * it lacks, never dropping or changing anything. For each template table, the columns come from
 * the schema of a zero-row query. A table missing from the database is created with all of them,
 * while an existing one gets only the columns absent by name. Names of tables and columns are
 * compared without regard to case. Each statement is logged before it runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using BelvaLor.Core;
using BelvaLor.Core.Logging;

namespace BelvaLor.DataAccess
{
	/// <summary>
	/// Brings the open database (one restored from an older backup, say) to the program's schema:
	/// the tables and columns of the empty database the program ships (belvalor.empty.mdb) that
	/// it lacks are added, empty.
	/// </summary>
	public static class DbUpdater
	{
		/// <summary>
		/// Types not listed here become TEXT in column; long also maps to INT.
		/// </summary>
		private static readonly Dictionary<Type, string> sm_jetTypes = new Dictionary<Type, string>
		{
			{ typeof(Guid), "GUID" }, { typeof(int), "INT" }, { typeof(long), "INT" }, { typeof(short), "SMALLINT" },
			{ typeof(double), "DOUBLE" }, { typeof(DateTime), "DATETIME" }, { typeof(bool), "BIT" }
		};

		public static void DoUpdates()
		{
			string template = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(Env.BASE_DIRECTORY, "belvalor.empty.mdb");
			using (OleDbConnection schema = new OleDbConnection(template))
			using (OleDbConnection database = OleDbStaticHelper.GetInstance().GetConnection())
			{
				schema.Open();
				// The shared connection may already be open, and opening it again would throw.
				if (ConnectionState.Open != database.State)
					database.Open();
				HashSet<string> tables = new HashSet<string>(tableNames(database), StringComparer.OrdinalIgnoreCase);
				foreach (string table in tableNames(schema))
				{
					DataTable wanted = columns(schema, table);
					if (!tables.Contains(table))
					{
						// The new table gets every template column in template order, with name
						// and type only; no keys or indexes are carried over.
						execute(database, string.Format("CREATE TABLE [{0}] ({1})", table, string.Join(", ", wanted.Rows.Cast<DataRow>().Select(column))));
						continue;
					}
					HashSet<string> existing = new HashSet<string>(columns(database, table).Rows.Cast<DataRow>().Select(r => (string)r["ColumnName"]), StringComparer.OrdinalIgnoreCase);
					// With template columns A, B and C, and database columns a and B, only C is
					// added.
					foreach (DataRow row in wanted.Rows.Cast<DataRow>().Where(r => !existing.Contains((string)r["ColumnName"])))
						execute(database, string.Format("ALTER TABLE [{0}] ADD COLUMN {1}", table, column(row)));
				}
			}
		}

		private static IEnumerable<string> tableNames(OleDbConnection connection)
		{
			return connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null).Rows.Cast<DataRow>().Select(r => (string)r["TABLE_NAME"]).ToList();
		}

		private static DataTable columns(OleDbConnection connection, string table)
		{
			// WHERE 1=0 returns no rows, so only the column schema is read.
			using (OleDbCommand command = new OleDbCommand(string.Format("SELECT * FROM [{0}] WHERE 1=0", table), connection))
			using (OleDbDataReader reader = command.ExecuteReader())
				return reader.GetSchemaTable();
		}

		private static string column(DataRow row)
		{
			string type;
			// A short column gives "[name] SMALLINT", and a string column gives "[name] TEXT".
			return string.Format("[{0}] {1}", row["ColumnName"], sm_jetTypes.TryGetValue((Type)row["DataType"], out type) ? type : "TEXT");
		}

		private static void execute(OleDbConnection connection, string sql)
		{
			// The statement is logged first, so one that fails still shows in the log.
			Logger.Instance.Write("DbUpdater\t" + sql);
			using (OleDbCommand command = new OleDbCommand(sql, connection))
				command.ExecuteNonQuery();
		}
	}
}
