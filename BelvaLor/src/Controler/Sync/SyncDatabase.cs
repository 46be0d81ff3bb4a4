using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using BelvaLor.CALNEVIASync;

namespace BelvaLor.Controler.Sync
{
	/// <summary>
	/// The synchronised tables (categories, patients, measurements) of one database: the
	/// program's own, or another database as the target of a sync. As sync service it stores the
	/// rows it receives in place of the rows with their keys and hands out the rows changed since
	/// the last sync.
	/// </summary>
	public class SyncDatabase : IWCFSyncService
	{
		public const string CATEGORY = "Category";
		public const string PATIENT = "Patient";
		public const string MEASURE = "Messung";

		private static readonly Dictionary<string, string> sm_keys = new Dictionary<string, string>
		{
			{ CATEGORY, "category_pk" }, { PATIENT, "patient_pk" }, { MEASURE, "messung_pk" }
		};

		private readonly OleDbConnection _connection;

		public SyncDatabase(OleDbConnection connection)
		{
			_connection = connection;
		}

		public DateTime BeginSession()
		{
			return DateTime.Now;
		}

		public DataSet UpdateCategories(DataSet datas, DateTime lastSync)
		{
			return update(CATEGORY, datas, lastSync);
		}

		public DataSet UpdatePatients(DataSet datas, DateTime lastSync)
		{
			return update(PATIENT, datas, lastSync);
		}

		public DataSet UpdateMessungen(DataSet datas, DateTime lastSync, bool getServRows)
		{
			DataSet answer = update(MEASURE, datas, lastSync);
			if (!getServRows)
				answer.Tables[0].Clear();
			return answer;
		}

		public double GetDBVersion()
		{
			using (OleDbCommand command = new OleDbCommand("SELECT [dbversion] FROM [system]", _connection))
				return Convert.ToDouble(command.ExecuteScalar());
		}

		public DataTable GetPatient(Guid patientId)
		{
			return select(PATIENT, "patient_pk = @id", patientId);
		}

		/// <summary>
		/// The rows of the table changed after the date, and those without a time of change.
		/// </summary>
		public DataTable Changed(string table, DateTime since)
		{
			return select(table, "changed_at > @since OR changed_at IS NULL OR changed_at <= @unset", since, DateTime.MinValue);
		}

		public DataTable Measures(Guid patientId)
		{
			return select(MEASURE, "patient_fk = @id", patientId);
		}

		/// <summary>
		/// Stores each row: in place of the row with its key, or as a new row.
		/// </summary>
		public void Store(DataTable rows)
		{
			string key = sm_keys[rows.TableName];
			string[] columns = rows.Columns.Cast<DataColumn>().Select(c => c.ColumnName).Where(c => !key.Equals(c, StringComparison.OrdinalIgnoreCase)).ToArray();
			foreach (DataRow row in rows.Rows)
			{
				string sql = 0 < select(rows.TableName, key + " = @id", row[key]).Rows.Count
					? string.Format("UPDATE [{0}] SET {1} WHERE [{2}] = @p{3}", rows.TableName, string.Join(", ", columns.Select((c, i) => string.Format("[{0}] = @p{1}", c, i))), key, columns.Length)
					: string.Format("INSERT INTO [{0}] ({1}, [{2}]) VALUES ({3}, @p{4})", rows.TableName, string.Join(", ", columns.Select(c => "[" + c + "]")), key, string.Join(", ", columns.Select((c, i) => "@p" + i)), columns.Length);
				using (OleDbCommand command = new OleDbCommand(sql, _connection))
				{
					for (int i = 0; i < columns.Length; i++)
						command.Parameters.AddWithValue("@p" + i, row[columns[i]]);
					command.Parameters.AddWithValue("@p" + columns.Length, row[key]);
					command.ExecuteNonQuery();
				}
			}
		}

		private DataSet update(string table, DataSet datas, DateTime lastSync)
		{
			if (datas != null && datas.Tables.Contains(table))
				Store(datas.Tables[table]);
			DataSet answer = new DataSet("Sync");
			answer.Tables.Add(Changed(table, lastSync));
			return answer;
		}

		private DataTable select(string table, string condition, params object[] values)
		{
			DataTable rows = new DataTable(table);
			using (OleDbCommand command = new OleDbCommand(string.Format("SELECT * FROM [{0}] WHERE {1}", table, condition), _connection))
			{
				for (int i = 0; i < values.Length; i++)
					command.Parameters.AddWithValue("@v" + i, values[i]);
				new OleDbDataAdapter(command).Fill(rows);
			}
			return rows;
		}
	}
}
