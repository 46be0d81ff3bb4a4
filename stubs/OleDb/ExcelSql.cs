// Stand-in for the Jet/ACE OLE DB provider: its Excel driver (Extended Properties=Excel ...). The
// workbook is read and written with NPOI; each command loads the file, runs, and saves it, as the
// driver works on the file itself. It knows the SQL the program sends to workbooks: SELECT * FROM a
// sheet, CREATE TABLE (a sheet with a header row) and INSERT INTO a sheet.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace System.Data.OleDb
{
	internal static class ExcelSql
	{
		private static readonly Regex sm_select = new Regex(@"^\s*SELECT\s+\*\s+FROM\s+\[?(?<sheet>[^\]]+?)\$?\]?\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private static readonly Regex sm_create = new Regex(@"^\s*CREATE\s+TABLE\s+\[?(?<sheet>[^\]\s(]+)\]?\s*\((?<columns>.*)\)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		private static readonly Regex sm_insert = new Regex(@"^\s*INSERT\s+INTO\s+\[?(?<sheet>[^\]\s(]+?)\$?\]?\s*\((?<columns>.*?)\)\s*VALUES\s*\((?<values>.*)\)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

		/// <summary>
		/// The sheets of the workbook, named with the driver's trailing '$', in the column TABLE_NAME.
		/// </summary>
		public static DataTable Sheets(string file)
		{
			DataTable tables = new DataTable("Tables");
			tables.Columns.Add("TABLE_NAME", typeof(string));
			IWorkbook workbook = load(file);
			for (int i = 0; i < workbook.NumberOfSheets; i++)
				tables.Rows.Add(workbook.GetSheetName(i) + "$");
			return tables;
		}

		/// <summary>
		/// The rows of a sheet; with a header row (HDR=Yes) its cells name the columns, else they are
		/// F1, F2 ... (a "." in a name becomes "#", as the driver has it). A column whose cells are all
		/// numbers is double, all dates DateTime, else text.
		/// </summary>
		public static DataTable Select(string file, bool header, string sql)
		{
			Match match = sm_select.Match(sql);
			if (!match.Success)
				throw new OleDbException("The Excel driver supports only SELECT * FROM a sheet.", null);
			ISheet sheet = sheetOf(load(file), match.Groups["sheet"].Value);
			int columns = Enumerable.Range(0, sheet.LastRowNum + 1).Select(sheet.GetRow).Where(r => r != null).Select(r => (int)r.LastCellNum).DefaultIfEmpty(0).Max();
			int first = header ? 1 : 0;
			List<object[]> rows = new List<object[]>();
			for (int r = first; r <= sheet.LastRowNum; r++)
			{
				IRow row = sheet.GetRow(r);
				object[] values = Enumerable.Range(0, columns).Select(c => value(row == null ? null : row.GetCell(c))).ToArray();
				if (values.Any(v => v != DBNull.Value))
					rows.Add(values);
			}

			DataTable table = new DataTable(match.Groups["sheet"].Value);
			IRow names = header ? sheet.GetRow(0) : null;
			for (int c = 0; c < columns; c++)
			{
				string name = names != null && names.GetCell(c) != null ? names.GetCell(c).ToString().Replace('.', '#') : "F" + (c + 1);
				if (0 == name.Length || table.Columns.Contains(name))
					name = "F" + (c + 1);
				List<object> cells = rows.Select(v => v[c]).Where(v => v != DBNull.Value).ToList();
				Type type = cells.Count > 0 && cells.All(v => v is double) ? typeof(double)
					: cells.Count > 0 && cells.All(v => v is DateTime) ? typeof(DateTime) : typeof(string);
				table.Columns.Add(name, type);
			}
			foreach (object[] values in rows)
				table.Rows.Add(values.Select((v, c) => v == DBNull.Value || table.Columns[c].DataType != typeof(string) ? v : Convert.ToString(v, CultureInfo.CurrentCulture)).ToArray());
			return table;
		}

		/// <summary>
		/// CREATE TABLE or INSERT INTO; the number of rows written.
		/// </summary>
		public static int Execute(string file, bool header, string sql, OleDbParameterCollection parameters)
		{
			IWorkbook workbook = File.Exists(file) ? load(file) : (string.Equals(Path.GetExtension(file), ".xlsx", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook());
			Match create = sm_create.Match(sql);
			Match insert = sm_insert.Match(sql);
			if (create.Success)
			{
				ISheet sheet = workbook.CreateSheet(create.Groups["sheet"].Value);
				IRow row = sheet.CreateRow(0);
				string[] columns = split(create.Groups["columns"].Value);
				for (int c = 0; c < columns.Length; c++)
					row.CreateCell(c).SetCellValue(Regex.Match(columns[c].Trim(), @"^\[([^\]]+)\]|^(\S+)").Value.Trim('[', ']'));
			}
			else if (insert.Success)
			{
				ISheet sheet = sheetOf(workbook, insert.Groups["sheet"].Value);
				IRow names = sheet.GetRow(0);
				IRow row = sheet.CreateRow(sheet.PhysicalNumberOfRows == 0 ? 0 : sheet.LastRowNum + 1);
				string[] columns = split(insert.Groups["columns"].Value).Select(c => c.Trim().Trim('[', ']')).ToArray();
				object[] cellValues = values(split(insert.Groups["values"].Value), parameters);
				ICellStyle dateStyle = null;
				for (int i = 0; i < columns.Length; i++)
				{
					int c = header ? Enumerable.Range(0, names.LastCellNum).First(n => string.Equals(names.GetCell(n)?.ToString(), columns[i], StringComparison.OrdinalIgnoreCase))
						: int.Parse(columns[i].Substring(1), CultureInfo.InvariantCulture) - 1;
					object v = cellValues[i];
					ICell cell = row.CreateCell(c);
					if (v is DateTime)
					{
						if (dateStyle == null)
						{
							dateStyle = workbook.CreateCellStyle();
							dateStyle.DataFormat = workbook.CreateDataFormat().GetFormat("dd.mm.yyyy hh:mm");
						}
						cell.SetCellValue((DateTime)v);
						cell.CellStyle = dateStyle;
					}
					else if (v is string)
						cell.SetCellValue((string)v);
					else if (v is bool)
						cell.SetCellValue((bool)v);
					else if (v != null && v != DBNull.Value)
						cell.SetCellValue(Convert.ToDouble(v, CultureInfo.InvariantCulture));
				}
			}
			else
				throw new OleDbException("The Excel driver supports only CREATE TABLE and INSERT INTO here.", null);

			using (FileStream stream = File.Create(file))
				workbook.Write(stream, false);
			return 1;
		}

		/// <summary>
		/// The values of an INSERT: parameters bind by the Jet rule (one per distinct name, by
		/// position), text in quotes, numbers, NULL.
		/// </summary>
		private static object[] values(string[] tokens, OleDbParameterCollection parameters)
		{
			Dictionary<string, int> names = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
			return tokens.Select(t => t.Trim()).Select(t =>
			{
				if (t.StartsWith("@") || t.StartsWith("[@") || t == "?")
				{
					string name = t == "?" ? "?" + names.Count : t.Trim('[', ']');
					int index;
					if (!names.TryGetValue(name, out index))
						names.Add(name, index = names.Count);
					return parameters[index].SqliteValue;
				}
				if (t.StartsWith("'"))
					return t.Substring(1, t.Length - 2).Replace("''", "'");
				if (t.Equals("NULL", StringComparison.OrdinalIgnoreCase))
					return DBNull.Value;
				return (object)double.Parse(t, CultureInfo.InvariantCulture);
			}).ToArray();
		}

		private static string[] split(string list)
		{
			List<string> parts = new List<string>();
			int depth = 0, start = 0;
			bool quoted = false;
			for (int i = 0; i < list.Length; i++)
			{
				char c = list[i];
				if (c == '\'')
					quoted = !quoted;
				else if (!quoted && c == '(')
					depth++;
				else if (!quoted && c == ')')
					depth--;
				else if (!quoted && depth == 0 && c == ',')
				{
					parts.Add(list.Substring(start, i - start));
					start = i + 1;
				}
			}
			parts.Add(list.Substring(start));
			return parts.ToArray();
		}

		private static object value(ICell cell)
		{
			if (cell == null)
				return DBNull.Value;
			CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
			switch (type)
			{
				case CellType.Numeric:
					return DateUtil.IsCellDateFormatted(cell) ? (object)cell.DateCellValue.Value : cell.NumericCellValue;
				case CellType.String:
					return 0 == cell.StringCellValue.Length ? (object)DBNull.Value : cell.StringCellValue;
				case CellType.Boolean:
					return cell.BooleanCellValue;
				default:
					return DBNull.Value;
			}
		}

		private static ISheet sheetOf(IWorkbook workbook, string name)
		{
			ISheet sheet = workbook.GetSheet(name);
			if (sheet == null)
				throw new OleDbException(string.Format("The Microsoft Jet database engine could not find the object '{0}'.", name), null);
			return sheet;
		}

		private static IWorkbook load(string file)
		{
			using (FileStream stream = File.OpenRead(file))
				return WorkbookFactory.Create(stream);
		}
	}
}
