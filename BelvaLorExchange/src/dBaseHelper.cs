using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;

namespace BelvaLor.Exchange
{
	/// <summary>
	/// Reads dBase (III/IV) table files (.DBF).
	/// </summary>
	public static class dBaseHelper
	{
		/// <summary>
		/// The records of the file that are not marked deleted, one column per field, named as the
		/// field in lower case: character fields as text, numeric fields (N, F) as double (DBNull
		/// when blank), dates (D) as DateTime (DBNull when blank), logicals (L) as bool.
		/// </summary>
		public static DataTable ReadDBF(string fileName)
		{
			Encoding encoding = Encoding.GetEncoding(1252);
			using (BinaryReader reader = new BinaryReader(File.OpenRead(fileName)))
			{
				reader.ReadBytes(4);
				int recordCount = reader.ReadInt32();
				short headerLength = reader.ReadInt16();
				short recordLength = reader.ReadInt16();
				reader.ReadBytes(20);

				DataTable table = new DataTable(Path.GetFileNameWithoutExtension(fileName));
				int fieldCount = (headerLength - 33) / 32;
				char[] types = new char[fieldCount];
				int[] lengths = new int[fieldCount];
				for (int i = 0; i < fieldCount; i++)
				{
					byte[] field = reader.ReadBytes(32);
					string name = encoding.GetString(field, 0, 11).TrimEnd('\0', ' ').ToLowerInvariant();
					types[i] = (char)field[11];
					lengths[i] = field[16];
					Type type = types[i] == 'N' || types[i] == 'F' ? typeof(double) : types[i] == 'D' ? typeof(DateTime) : types[i] == 'L' ? typeof(bool) : typeof(string);
					table.Columns.Add(name, type);
				}
				reader.BaseStream.Position = headerLength;

				for (int r = 0; r < recordCount; r++)
				{
					byte[] record = reader.ReadBytes(recordLength);
					if (record.Length < recordLength || record[0] == '*')
						continue;
					DataRow row = table.NewRow();
					for (int i = 0, offset = 1; i < fieldCount; offset += lengths[i], i++)
						row[i] = value(types[i], encoding.GetString(record, offset, lengths[i]));
					table.Rows.Add(row);
				}
				return table;
			}
		}

		private static object value(char type, string text)
		{
			string trimmed = text.Trim();
			switch (type)
			{
				case 'N':
				case 'F':
					return 0 == trimmed.Length ? (object)DBNull.Value : double.Parse(trimmed, CultureInfo.InvariantCulture);
				case 'D':
					return 0 == trimmed.Length ? (object)DBNull.Value : DateTime.ParseExact(trimmed, "yyyyMMdd", CultureInfo.InvariantCulture);
				case 'L':
					return "YyTt".IndexOf(trimmed.Length > 0 ? trimmed[0] : ' ') >= 0;
				default:
					return text.TrimEnd();
			}
		}
	}
}
