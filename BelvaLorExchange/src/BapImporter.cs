/*
 * Imports patients from a semicolon-separated text file with a fixed column layout into one
 * category. Execute clears the modification flag and runs doImport. doImport resolves or creates
 * the target category and hands the file to a CsvImporter, which calls csvImport once per line
 * with the split values. csvImport looks each patient up by name and birth date, then creates or
 * updates the record. It records any failure as an XlsError instead of stopping the run, and every
 * line passed to csvImport raises OnPatientImportedEvent, failed ones included.
 */
using System;
using System.IO;
using System.Text;
using BelvaLor.Kernel;
using BelvaLor.Core;
using BelvaLor.BusinessLogic;
using BCL= BelvaLor.BusinessLogic;
using BelvaLor.Info;
using BelvaLor.Utils;

using Dict = System.Collections.Generic.Dictionary<int, System.Guid>;

namespace BelvaLor.Exchange
{
	public class BapImporter : Importer
	{
		string			_fileName;

		int				_count;

		ImportCallback	_importCb;
		CsvImporter		_importer;
		/// <summary>
		/// Ten slots handed to CsvImporter, which writes each line's values into this same array,
		/// so the names only fix the column count; csvImport reads indexes 0 and 2 to 7, and 1, 8
		/// and 9 are not used.
		/// </summary>
		string[]		_fields = new string[] { "PID", "IID", "NAME", "VORNAME", "Geschlecht", "Geb",
											"SozNr", "Ankunft", "Abreise", "EID" };

		bool			_deleteSourceFile;
		Guid			_newCategoryId;

		#region ctor
		public BapImporter(bool useSun, string filename, string defaultPrintLanguage, 
			Guid newCategoryId, bool doDeleteSourceFile) : base(useSun, defaultPrintLanguage) 
		{
			if (filename == null || filename.Length == 0)
				throw new ArgumentException("Filename expected.");

			_fileName = filename;
			_deleteSourceFile = doDeleteSourceFile;
			_newCategoryId = newCategoryId;

			_importCb = new ImportCallback(csvImport);

			_importer = new CsvImporter(_importCb, _fields);
			// The file is decoded with a fixed code page instead of the reader's default encoding.
			_importer.Encoding = System.Text.Encoding.GetEncoding(1252);
		}
		#endregion

		#region Properties & Events

		public override event EventHandler OnPatientImportedEvent;
		
		public override event EventHandler OnMeasurementImportedEvent;

		#region IDBImportCallback Members

		public override void Execute()
		{
			clearModificationFlag();
			doImport();
		}

		public override int RecordsToImport
		{
			// Counts lines after skipping the first one, whereas doImport reads with readFirstLine
			// set to true, so the first line also reaches csvImport as data.
			get { return _importer.GetLinesCount(_fileName, false); }
		}

		#endregion
		#endregion

		#region Implementation

		#region daten einlesen und aufbereiten

		private void doImport()
		{
			Guid newCategoryId = _newCategoryId;
			// Guid.Empty means no preset category: a new one named from the file name and the
			// current date and time is created under the root.
			if (Guid.Empty == newCategoryId)
			{
				FileInfo fi = new FileInfo(_fileName);
				newCategoryId = Category.ImportCategory(fi.Name + "_" + DateTime.Now.ToShortDateString() 
					+ "_" + DateTime.Now.ToShortTimeString(), "import from BAP", Importer.ROOT_PK, 0);
			}

			// Checked on both paths, so a preset category id that no longer exists stops the
			// import with an exception before any line is read.
			if (null == CategoryManager.Get(newCategoryId))
				throw new BelvaLorException("Gruppe für automatischen Export ist nicht vorhanden! " +
					"Bitte unter Einstellungen ändern!");
		
			_importer.Read(_fileName, true, newCategoryId);
		}
		
		private void csvImport(int line, Guid categoryId, params string[] fields)
		{
			//Patient nachlesen - bzw. erst einmal die relevanten Felder zuweisen

			try
			{
                string matchcode = fields[0];
                string name = fields[2];
				string vorname = fields[3];
				string geschlecht = fields[4];
				// DateTime.Parse uses the current culture; a value that does not parse throws, and
				// the line ends up in the error list.
				DateTime datum = (DateTime.Parse(fields[5]));
				string sozNr = fields[6];
				DateTime ankunftDatum = DateTime.Parse(fields[7]);

				// A match on surname, first name and birth date counts as the same patient and is
				// updated; otherwise a new record is built.
				PatientInfo pat = null;
				//bestehender Patient?
				pat = PatientManager.GetPatientByNameBirthdate(name, vorname, datum, false);

				if (pat != null)
				{
					pat.RECORD_STATUS = (short)RecordStatus.Update;
				}
				else
				{
					pat = new PatientInfo();
					pat.NAME = name;
					pat.VORNAME = vorname;
					pat.GEB_DATUM = datum;

					// Only M, in any case, gives Male; any other value, including an empty column,
					// gives Female.
					if (geschlecht.ToUpper() == "M")
						pat.GESCHLECHT = SexEnum.Male;
					else
						pat.GESCHLECHT = SexEnum.Female;
					
					pat.AUF_DATUM = ankunftDatum;
					pat.LAST_INV = ankunftDatum;
					pat.PRINT_LANG = this.DefaultPrintLanguage;
					pat.RECORD_STATUS = (short)RecordStatus.New;
				}

				pat.DELETED = 0; // falls dieser bislang gelöscht ist, stellen wir ihn wieder her
				// Group, matchcode and insurance number are set for new and existing patients
				// alike, so a re-import moves an existing patient into this category.
				pat.GRUPPE_ID = categoryId;
                pat.Matchcode = matchcode;
				pat.VersicherungsNr = sozNr;
				
				//Patient in Datenhaltung speichern
				PatientManager pm = new PatientManager();
				// The status set above decides between insert and update.
				if ((int)RecordStatus.New == pat.RECORD_STATUS)
				{
					pm.Create(pat);
				}
				else
				{
					pm.Update(pat);
				}
			}
			catch (Exception ex)
			{
                // The error entry keeps the line number counted by CsvImporter, the two name
                // columns and the exception text.
                string name = Converter.ToStringSafty(fields[2]);
                string vorname = Converter.ToStringSafty(fields[3]);

				XlsError error = new XlsError(line, name, vorname, ex.Message);
				this._errorList.Add(error);
			}
			finally
			{
				// Raised in finally so progress advances once per line, whether the line succeeded
				// or failed.
				if (OnPatientImportedEvent != null)
					OnPatientImportedEvent(new Object(), System.EventArgs.Empty);
			}
		}

		#endregion

		#endregion
	}
}
