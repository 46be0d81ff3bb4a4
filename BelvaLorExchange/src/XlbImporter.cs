/*
 * Imports patients, each with one measurement, from a semicolon-separated text file. Execute
 * clears the modification flag and runs doImport, which creates a category named after the file
 * and the current time. A CsvImporter then reads the file, skips its first line and calls
 * csvImport for each further line. csvImport derives an approximate birth date from the age
 * column, finds or builds the patient, attaches the measurement, recalculates and stores the
 * patient, and sends failures to the error list.
 */
using System;
using System.IO;
using System.Text;
using BelvaLor.Kernel;
using BelvaLor.BusinessLogic;
using BCL= BelvaLor.BusinessLogic;
using BelvaLor.Info;
using BelvaLor.Utils;

using Dict = System.Collections.Generic.Dictionary<int, System.Guid>;

namespace BelvaLor.Exchange
{
	public class XlbImporter : Importer
	{
		string			_fileName;

		int				_count;

		ImportCallback	_importCb;
		CsvImporter		_importer;

		/// <summary>
		/// 24 slots, the most values taken from one line; csvImport reads only indexes 0 to 9.
		/// </summary>
		string[]		_fields = new string[] { "Name", "Vorname", "", "", "", "", "", "", "",
											"", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

		#region ctor
		public XlbImporter(bool useSun, string filename, string defaultPrintLanguage) : 
			base(useSun, defaultPrintLanguage)
		{
			if (string.IsNullOrEmpty(filename))
				throw new ArgumentException("Filename expected.");

			_fileName = filename;

			_importCb = new ImportCallback(csvImport);

            _importer = new CsvImporter(_importCb, _fields);
            // The file is decoded with a fixed code page instead of the default encoding.
            _importer.Encoding = System.Text.Encoding.GetEncoding(850);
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
			// Counts the lines after the first, the same skip doImport uses, so the total matches
			// the lines read.
			get { return _importer.GetLinesCount(_fileName, false); }
		}

		#endregion
		#endregion

		#region Implementation

		#region daten einlesen und aufbereiten

		private void doImport()
		{
			FileInfo fi = new FileInfo(_fileName);
			
			Guid newCategoryId = Category.ImportCategory(fi.Name + "_" + DateTime.Now.ToShortDateString() 
				+ "_" + DateTime.Now.ToShortTimeString(), "import from xlb", Importer.ROOT_PK, 0);
			// Passing false skips the first line of the file.
			_importer.Read(_fileName, false, newCategoryId);
		}
		
		private void csvImport(int line, Guid categoryId, params string[] fields)
		{
			//Patient nachlesen - bzw. erst einmal die relevanten Felder zuweisen

			try
			{
				string name = fields[0];
				string vorname = fields[1];
				int alter = int.Parse(fields[2]);
				string geschlecht = fields[3];
				int groesse = int.Parse(fields[4]);
				double gewicht = double.Parse(fields[5]);
				string messungsdatum = fields[6];
				string messungszeit = fields[7];

				// A measurement date of all zeros ends the line without storing anything; the
				// finally block still raises the progress event.
				if (messungsdatum.Equals("00.00.0000"))
					return;
                // Date and time are joined and parsed with the current culture; the birth date is
                // that moment moved back by alter years, so alter 40 gives the same day and time
                // forty years earlier.
                System.DateTime measureDate = DateTime.Parse(messungsdatum + " " + messungszeit);
                // Patientengeburtsdatum grob berechnen
                System.DateTime hypotheticalPatientBirthdate = measureDate.AddYears(-1 * alter);

                int rz = int.Parse(fields[8]);
				int xc = int.Parse(fields[9]);

				PatientInfo pat = null;
				//bestehender Patient?
                pat = PatientManager.GetPatientByNameAge(name, vorname, alter);
				
				// The lookup used name, first name and age; on a match the earlier of the stored
				// and the newly derived birth date is kept, so repeated imports can only move it
				// back.
				if (pat != null)
				{
					//update birthdate, use smaller date for update
					pat.RECORD_STATUS = (short)RecordStatus.Update;
                    if (hypotheticalPatientBirthdate < pat.GEB_DATUM)
                        pat.GEB_DATUM = hypotheticalPatientBirthdate;
				}
				else
				{
					pat = new PatientInfo();
					pat.NAME = name;
					pat.VORNAME = vorname;
					pat.GEB_DATUM = hypotheticalPatientBirthdate;

					if (geschlecht.ToUpper() == "M")
						pat.GESCHLECHT = SexEnum.Male;
					else
						pat.GESCHLECHT = SexEnum.Female;
					
					// New patients get fixed admission and last-investigation dates rather than
					// values from the file.
					pat.AUF_DATUM = new DateTime(1980, 01, 01);
					pat.LAST_INV = new DateTime(1960, 01, 01);
					pat.PRINT_LANG = this.DefaultPrintLanguage;
					pat.RECORD_STATUS = (short)RecordStatus.New;
				}

				pat.DELETED = 0;				// falls dieser bislang gelöscht ist, stellen wir ihn wieder her
				pat.GRUPPE_ID = categoryId;
				
				//GEW, RZ & XC - Messungsdaten
                MeasureInfo msr = new MeasureInfo();
				// Each line adds one measurement with session number 1, built from the height,
				// weight, Rz and Xc columns.
				msr.Sitzung_Nr = 1;
				msr.Datum = measureDate;
				msr.Groesse = groesse;
				msr.Gewicht = gewicht;
				msr.RzRARB = rz;
				msr.XcRARB = xc;
				pat.MeasureList.Add(msr);

				// Recalculation runs on the patient with the added measurement before it is
				// stored.
				BCL.Recalculation.Recalculate(pat, _calculateSegmentalMeasureWithSun);
				
				//Patient in Datenhaltung speichern
				PatientManager pm = new PatientManager();
				// A status of 1 leads to Create; any other status leads to Update.
				if (1 == pat.RECORD_STATUS)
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
				// The error entry keeps the line number from CsvImporter and the two name columns.
				string name = Converter.ToStringSafty(fields[0]);
				string vorname = Converter.ToStringSafty(fields[1]);

				XlsError error = new XlsError(line, name, vorname, ex.Message);
				this._errorList.Add(error);
			}
			finally
			{
				// Raised once per line, also after an error or after the all-zero date return.
				if (OnPatientImportedEvent != null)
					OnPatientImportedEvent(new Object(), System.EventArgs.Empty);
			}
		}

		#endregion

		#endregion
	}
}
