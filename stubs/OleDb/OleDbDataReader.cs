// Stand-in for the Jet/ACE OLE DB provider: reads the rows of a SQLite query or of an Excel sheet.
using System.Collections;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbDataReader : DbDataReader
	{
		private readonly DbDataReader _inner;
		private readonly SqliteCommand _command;

		internal OleDbDataReader(DbDataReader inner, SqliteCommand command)
		{
			_inner = inner;
			_command = command;
		}

		public override object this[int ordinal] { get { return GetValue(ordinal); } }
		public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
		public override int Depth { get { return 0; } }
		public override int FieldCount { get { return _inner.FieldCount; } }
		public override bool HasRows { get { return _inner.HasRows; } }
		public override bool IsClosed { get { return _inner.IsClosed; } }
		public override int RecordsAffected { get { return _inner.RecordsAffected; } }

		/// <summary>
		/// The typed getters here convert with Convert, so GetInt32 on a long or text column
		/// succeeds; the real OleDbDataReader throws InvalidCastException when the column's type
		/// differs.
		/// </summary>
		public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
		public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override char GetChar(int ordinal) { return _inner.GetChar(ordinal); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override string GetDataTypeName(int ordinal) { return _inner.GetDataTypeName(ordinal); }
		public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
		public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
		public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
		public override Type GetFieldType(int ordinal) { return _inner.GetFieldType(ordinal); }
		public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
		public override Guid GetGuid(int ordinal) { return _inner.GetGuid(ordinal); }
		public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
		public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
		public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
		public override string GetName(int ordinal) { return _inner.GetName(ordinal); }
		public override int GetOrdinal(string name) { return _inner.GetOrdinal(name); }
		public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal)); }
		public override object GetValue(int ordinal) { return _inner.GetValue(ordinal); }
		public override int GetValues(object[] values) { return _inner.GetValues(values); }
		public override bool IsDBNull(int ordinal) { return _inner.IsDBNull(ordinal); }
		public override bool NextResult() { return _inner.NextResult(); }
		public override DataTable GetSchemaTable() { return _inner.GetSchemaTable(); }
		public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

		public override bool Read()
		{
			try
			{
				return _inner.Read();
			}
			catch (SqliteException ex)
			{
				throw new OleDbException(ex.Message, ex);
			}
		}

		public override void Close()
		{
			_inner.Close();
			// Closing also disposes the command that ran the query; the real reader leaves its
			// command to the caller.
			if (_command != null)
				_command.Dispose();
		}
	}
}
