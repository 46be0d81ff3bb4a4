/*
 * Reads a semicolon-separated text file line by line and passes each line's values to a callback.
 * The values go into the array the caller handed to the constructor, which is cleared before and
 * after each call, so the callback works on a shared buffer that the next line reuses.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Text;
using BelvaLor.Core;
using BelvaLor.BusinessLogic;
using BelvaLor.Info;
using BelvaLor.Utils;
using BelvaLor.DataAccess;

namespace BelvaLor.Exchange
{
	public class CsvImporter : AsciiImporter
	{	
		static string	_val;
		string[]		_fields;
		ImportCallback	_importerCB;

		public Encoding Encoding
		{
			get { return _encoding; }
			set { _encoding = value; }
		}
		Encoding _encoding = System.Text.Encoding.Default;

		#region ctor
		public CsvImporter(ImportCallback importerCB, params string[] fields)
		{
			if (fields == null || fields.Length == 0)
				throw new System.ArgumentNullException("fields", "fields expected");

			_fields = fields;
			_importerCB = importerCB;
		}
		#endregion

		#region Implementation
		/// <summary>
		/// Returns 0 for a missing file; otherwise counts lines with ReadLine, including the blank
		/// ones that Read skips.
		/// </summary>
		public int GetLinesCount(string textFile, bool readFirstLine)
		{
			if (!File.Exists(textFile))
				return 0;

			int lineCount = 0;
			using (StreamReader reader = new StreamReader(textFile, this._encoding, true))
			{
				if (!readFirstLine)
					reader.ReadLine();

				while (reader.Peek() >= 0) 
				{ 
					reader.ReadLine();
					lineCount++;
				}
				reader.Close();
			}
			return lineCount;
		}

		public override int Read(string textFile, bool readFirstLine, Guid categoryId)
		{
			if (!File.Exists(textFile))
				return -1;

			string[] lines = File.ReadAllLines(textFile, _encoding);

			// lineCnt counts every line, the skipped first line and blank lines included, so
			// callbacks get 1-based file line numbers: with the header skipped, the first data
			// line is 2.
			bool firstLineDone = false;
			int lineCnt = 0;
			foreach (string line in lines)
			{
				if (DoCancel())
					break;

				lineCnt++;

				if (!readFirstLine && !firstLineDone)
				{
					firstLineDone = true;
					continue;
				}

				if (string.IsNullOrEmpty(line))
					continue;

				// Quotes are trimmed only at the ends of each value; values beyond the slot count
				// are dropped, and missing ones stay empty.
				string[] lineFields = line.Split(';');
				clearFields();
				int idx = 0;
				foreach (string item in lineFields)
				{
					// Slots are cleared before each line, so no constructor field names remain here.
					_fields[idx] = item.Trim('"');
					idx++;
					if (idx >= _fields.Length)
						break;
				}
				// Callback exceptions are swallowed so that one bad line never stops the loop.
				try
				{
					_importerCB(lineCnt, categoryId, _fields);
				}
				catch (Exception)
				{ /* wird vom callback abgefangen */}

				clearFields();
			}
			// Returns -1 only for a missing file and 0 otherwise, also after a cancel.
			return (0);
		}

		private void clearFields()
		{
			for (int i = 0; i < _fields.Length; i++)
				_fields[i] = "";
		}
		#endregion
	}
}
