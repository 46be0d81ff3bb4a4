// Stand-in for the Jet/ACE OLE DB provider: parameters. Jet binds them by position, whatever their
// names (see JetSql).
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;

namespace System.Data.OleDb
{
	/// <summary>
	/// Only two members here, where the real OleDbType has many more, such as Integer and Double.
	/// </summary>
	public enum OleDbType
	{
		VarWChar,
		Date
	}

	public sealed class OleDbParameter : DbParameter, ICloneable
	{
		private OleDbType _oleDbType = OleDbType.VarWChar;
		private object _value;

		public OleDbParameter()
		{
		}

		public OleDbParameter(string name, object value)
		{
			ParameterName = name;
			Value = value;
		}

		public OleDbParameter(string name, OleDbType dataType)
		{
			ParameterName = name;
			OleDbType = dataType;
		}

		public OleDbType OleDbType
		{
			get { return _oleDbType; }
			set { _oleDbType = value; }
		}

		public override DbType DbType
		{
			get { return _oleDbType == OleDbType.Date ? DbType.DateTime : DbType.String; }
			// Every DbType but Date and DateTime turns into VarWChar here, so the getter then
			// answers String; the real parameter keeps a matching type, such as Integer for
			// DbType.Int32.
			set { _oleDbType = value == DbType.DateTime || value == DbType.Date ? OleDbType.Date : OleDbType.VarWChar; }
		}

		public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
		public override bool IsNullable { get; set; }
		public override string ParameterName { get; set; }
		public override int Size { get; set; }
		public override string SourceColumn { get; set; }
		public override bool SourceColumnNullMapping { get; set; }
		public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;

		public override object Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		public override void ResetDbType()
		{
			_oleDbType = OleDbType.VarWChar;
		}

		/// <summary>
		/// The value as Jet takes it: a date parameter's value, and a text in the form of a date and
		/// time (DateTime.ToString()), as a date; null as NULL.
		/// </summary>
		internal object SqliteValue
		{
			get
			{
				DateTime date;
				if (_value == null || _value == DBNull.Value)
					return DBNull.Value;
				if (_oleDbType == OleDbType.Date && !(_value is DateTime))
					return Convert.ToDateTime(_value);
				if (_value is string && DateTime.TryParseExact((string)_value, "G", CultureInfo.CurrentCulture, DateTimeStyles.None, out date))
					return date;
				return _value;
			}
		}
	}

	public sealed class OleDbParameterCollection : DbParameterCollection
	{
		private readonly List<OleDbParameter> _items = new List<OleDbParameter>();

		public OleDbParameter Add(OleDbParameter parameter)
		{
			_items.Add(parameter);
			return parameter;
		}

		public OleDbParameter Add(string name, object value)
		{
			return Add(new OleDbParameter(name, value));
		}

		public OleDbParameter Add(string name, OleDbType dataType)
		{
			return Add(new OleDbParameter(name, dataType));
		}

		public OleDbParameter AddWithValue(string name, object value)
		{
			return Add(new OleDbParameter(name, value));
		}

		public new OleDbParameter this[int index]
		{
			get { return _items[index]; }
			set { _items[index] = value; }
		}

		public override int Add(object value)
		{
			Add((OleDbParameter)value);
			return _items.Count - 1;
		}

		public override void AddRange(Array values)
		{
			foreach (object value in values)
				Add(value);
		}

		public override void Clear()
		{
			_items.Clear();
		}

		public override bool Contains(object value)
		{
			return _items.Contains((OleDbParameter)value);
		}

		public override bool Contains(string value)
		{
			return IndexOf(value) >= 0;
		}

		public override void CopyTo(Array array, int index)
		{
			((ICollection)_items).CopyTo(array, index);
		}

		public override int Count
		{
			get { return _items.Count; }
		}

		public override IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		protected override DbParameter GetParameter(int index)
		{
			return _items[index];
		}

		protected override DbParameter GetParameter(string parameterName)
		{
			return _items[IndexOf(parameterName)];
		}

		public override int IndexOf(object value)
		{
			return _items.IndexOf((OleDbParameter)value);
		}

		public override int IndexOf(string parameterName)
		{
			return _items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
		}

		public override void Insert(int index, object value)
		{
			_items.Insert(index, (OleDbParameter)value);
		}

		public override bool IsFixedSize
		{
			get { return false; }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		public override bool IsSynchronized
		{
			get { return false; }
		}

		public override void Remove(object value)
		{
			_items.Remove((OleDbParameter)value);
		}

		public override void RemoveAt(int index)
		{
			_items.RemoveAt(index);
		}

		public override void RemoveAt(string parameterName)
		{
			_items.RemoveAt(IndexOf(parameterName));
		}

		protected override void SetParameter(int index, DbParameter value)
		{
			_items[index] = (OleDbParameter)value;
		}

		protected override void SetParameter(string parameterName, DbParameter value)
		{
			_items[IndexOf(parameterName)] = (OleDbParameter)value;
		}

		public override object SyncRoot
		{
			get { return _items; }
		}
	}
}
