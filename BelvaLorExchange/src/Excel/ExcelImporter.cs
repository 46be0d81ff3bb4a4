/*
 * Imports patient records and measurements from the first sheet of an Excel workbook, and spectral
 * measurement rows from its third sheet when there is one, into the patient store. The constructor
 * opens the workbook connection and builds the sheet queries. Execute runs the main import and
 * then the spectral one, and Dispose closes the connection. Each row is matched to an existing
 * patient by ID, or by name plus birthdate or age, and the patient is then created or updated. Row
 * problems are collected in the error list, and the shared cancel flag is checked before each row.
 */
using System;
using System.Data;
using System.Linq;
using BelvaLor.Core;
using BelvaLor.Core.Logging;
using BelvaLor.Info;
using BelvaLor.BusinessLogic;
using BelvaLor.Utils;

namespace BelvaLor.Exchange.Excel
{
	/// <summary>
	/// Excel import.
	/// </summary>
	public class ExcelImporter : Importer
	{
		/// <summary>
		/// The connection stays open from construction until Dispose, and both the import and
		/// RecordsToImport read through it.
		/// </summary>
		private MicrosoftExcelClient _excelClient;
		private string _query;
		/// <summary>
		/// Stays null when the workbook has fewer than three sheets, which turns off both the
		/// spectral import and its row count.
		/// </summary>
		private string _querySpectral;
		/// <summary>
		/// When null, rows go into the shared category returned by getOrCreateImportCategory.
		/// </summary>
		private CategoryInfo _targetCategory;
		/// <summary>
		/// When set, rows are matched only by name and birthdate and never by the ID column.
		/// </summary>
		private bool _doIgnorePatientId;

		#region events
		public override event EventHandler OnPatientImportedEvent;
		public override event EventHandler OnMeasurementImportedEvent;
		#endregion

		/// <summary>
		/// Throws for an empty filename or a workbook without sheets. The sheet queries are fixed
		/// here, so the sheet order at construction decides what is imported.
		/// </summary>
		public ExcelImporter(bool useSun, string filename, CategoryInfo targetCategory, string defaultPrintLanguage, bool doIgnorePatientId) :
			base(useSun, defaultPrintLanguage)
		{
			if (string.IsNullOrEmpty(filename))
			{
				throw new ArgumentException("Filename expected.");
			}
			_targetCategory = targetCategory;
			_doIgnorePatientId = doIgnorePatientId;
			_excelClient = new MicrosoftExcelClient(filename);
			_excelClient.OpenConnection();
			string[] tabs = _excelClient.GetExcelSheetNames();
			if (tabs.Length == 0)
			{
				throw new BelvaLorException("No Wookbooks found in Excelfile.");
			}
			// The first sheet holds the patient rows. The "$" suffix addresses a whole worksheet
			// in the Excel data provider's SQL.
			_query = string.Format("SELECT * FROM [{0}$]", tabs[0]);
			if (tabs != null && tabs.Length > 2)
			{
				// With three or more sheets the third one is read as spectral data, and the second
				// sheet is never read.
				_querySpectral = string.Format("SELECT * FROM [{0}$]", tabs[2]);
			}
		} // End of ExcelImporter ctor


		public override void Dispose()
		{
			// A failure to close the workbook is only logged and is not rethrown.
			base.Dispose();
			try
			{
				_excelClient.CloseConnection();
			}
			catch (Exception exc)
			{
				Logger.Instance.Write("Can't close excelfile.", exc);
			}
		}

		/// <summary>
		/// The main import runs first, so patients created from the first sheet can already be
		/// matched by the spectral rows.
		/// </summary>
		public override void Execute()
		{
			doImport();
			doSpectralImport();
		} // End of Execute

		/// <summary>
		/// Each spectral row is attached to a patient found by ID, or else by name, first name and
		/// age on the measurement date. Rows with no matching patient are skipped.
		/// </summary>
		private void doSpectralImport()
		{
			if (string.IsNullOrEmpty(_querySpectral))
			{
				return;
			}
			using (DataTable dtSpecValues = getSpectralMeasures())
			{
				if (dtSpecValues == null)
					return;
				// The handler is copied once, so a later unsubscribe cannot make it null between
				// the check and the call.
				System.EventHandler onPatimported = OnPatientImportedEvent;
				foreach (DataRow dr in dtSpecValues.Rows)
				{
					if (_cancelImport)
					{
						return;
					}
					SpectralInfo spectral;
					try
					{
						spectral = new SpectralInfo(dr);
					}
					catch (BelvaLorException exc)
					{
						// A row that fails to parse ends the spectral import for all remaining
						// rows, not just for that one row.
						Logger.Instance.Write("Excelimport: " + exc.Message);
						return;
					}
					PatientInfo patient = PatientManager.GetPatientById(spectral.Pid);
					// An ID match is kept only when both names agree. Otherwise the age on the
					// measurement date is used for the name lookup; for example, a birthdate 40
					// years before the measurement gives 40.
					if (null == patient || patient.NAME != spectral.Name || patient.VORNAME != spectral.Firstname)
					{
						int age = Time.GetAge(spectral.Birthdate, spectral.MeasureDate);
						patient = PatientManager.GetPatientByNameAge(spectral.Name, spectral.Firstname, age);
					}
					if (null == patient)
					{
						if (null != onPatimported)
						{
							// The event is still raised, with a null sender, before the unmatched
							// row is skipped.
							onPatimported(patient, EventArgs.Empty);
						}
						continue;
					}
					// The lookup uses the matched patient's ID, so a patient found by name and age
					// finds its existing measurement header.
					SMeasureInfo curMeas = SMeasureManager.Get(patient.PATIENT_ID, spectral.Id);
					// A missing header is built from this row's header columns, while a loaded
					// header keeps its stored values.
					if (null == curMeas)
					{
						curMeas = new SMeasureInfo()
						{
							SmeasurePk = spectral.Id,
							PatientFk = patient.PATIENT_ID,
							SmeasureDate = spectral.MeasureDate,
							Weight = spectral.Gewicht,
							Height = spectral.Groesse,
							FMax0 = spectral.FMax0,
							PaMax0 = spectral.PaMax0,
							FMax1 = spectral.FMax1,
							PaMax1 = spectral.PaMax1,
							FMax2 = spectral.FMax2,
							PaMax2 = spectral.PaMax2,
							FMax3 = spectral.FMax3,
							PaMax3 = spectral.PaMax3
						};
					}
					// Looks for a value already stored under the row's Mid, so that a reimported
					// row overwrites it instead of adding a duplicate.
					SValueInfo svalue = curMeas.SValues.Where<SValueInfo>((SValueInfo m) => { return m.SvaluePk == spectral.Mid; }).FirstOrDefault<SValueInfo>();
					bool doAddInList = false;
					if (null == svalue)
					{
						svalue = new SValueInfo();
						doAddInList = true;
					}
					svalue.SmeasureFk = spectral.Id;
					svalue.SvaluePk = spectral.Mid;
					svalue.F = spectral.F;
					svalue.Ch = spectral.Ch;
					svalue.Rz = spectral.Rz;
					svalue.Xc = spectral.Xc;
					if (doAddInList)
					{
						curMeas.SValues.Add(svalue);
					}
					// Create is called for loaded and newly built headers alike, once per row, so
					// a header spread over several rows is passed again for each of them.
					SMeasureManager.Create(patient, curMeas);
					if (null != onPatimported)
					{
						onPatimported(patient, EventArgs.Empty);
					}
				}
			}
		} // End of doSpectralImport

		private DataTable getSpectralMeasures()
		{
			return _excelClient.ReadForSpecificQuery(_querySpectral);
		} // End of getSpectralMeasures

		/// <summary>
		/// Returns false for a null or empty table. A row that throws ArgumentException is skipped
		/// and the next row is tried, and the loop stops at the first row that constructs. Any
		/// other exception fails the check.
		/// </summary>
		private bool checkStructure(DataTable dt)
		{
			if (dt == null)
			{
				return false;
			}
			if (dt.Rows.Count == 0)
			{
				return false;
			}
			try
			{
				for (int rowIdx = 0; rowIdx < dt.Rows.Count; rowIdx++)
				{
					DataRow dr = dt.Rows[rowIdx];
					try
					{
						ExcelInfo excelInfo = new ExcelInfo(dr);
						break;
					}
					catch (ArgumentException)
					{
						continue;
					}
				}
			}
			catch (Exception ) { return false; }
			return true;
		} // End of checkStructure


		/// <summary>
		/// Rows from the first sheet are validated, matched against existing patients, filled in
		/// and saved one at a time. A bad row is recorded in the error list and skipped without
		/// stopping the others.
		/// </summary>
		private void doImport()
		{
			using (DataTable dt = getMeasures())
			{
				if (dt == null)
					return;
				if (!checkStructure(dt))
				{
					// This ends the whole import before any row is saved.
					throw new FileFormatException("Nicht unterstütztes Format!");
				}

				Guid categoryId = Guid.Empty;
				if (_targetCategory == null)
				{
					categoryId = getOrCreateImportCategory();
				}
				else
				{
					categoryId = _targetCategory.Category_PK;
				}

				PatientManager pm = new PatientManager();
				MeasureManager mm = new MeasureManager();
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					// Cancelling leaves the rows saved so far in place.
					if (_cancelImport)
					{
						return;
					}
					DataRow dr = dt.Rows[i];
					ExcelInfo excelInfo = null;
					try
					{
						excelInfo = new ExcelInfo(dr);
					}
					catch (Exception exc)
					{
						string fname = Converter.ToString(dr["name"]);
						string fvorname = Converter.ToString(dr["vorname"]);
						// Rows with neither a name nor a first name, such as trailing blank rows,
						// are dropped without an error entry.
						if (!string.IsNullOrEmpty(fname) || !string.IsNullOrEmpty(fvorname))
						{
							// The reported row is i + 2; for example, the first data row (i = 0)
							// is reported as 2.
							XlsError err = new XlsError(i + 2, Converter.ToString(dr["name"]), Converter.ToString(dr["vorname"]), exc.Message);
							_errorList.Add(err);
						}
					}
					if (excelInfo != null)
					{
						PatientInfo patient = null;
						if (!_doIgnorePatientId)
						{
							patient = PatientManager.GetPatientById(excelInfo.Pid);
						}
						// An ID match with a different name is reported and the row is skipped, so
						// the row is not merged into that patient.
						if (patient != null && (patient.NAME != excelInfo.Name || patient.VORNAME != excelInfo.Firstname))
						{
							XlsError err = new XlsError(
								i + 2,
								Converter.ToString(excelInfo.Name),
								Converter.ToString(excelInfo.Firstname),
								string.Format("Patient mit gleicher ID aber anderem Namen gefunden ({0}, {1})", patient.NAME, patient.VORNAME));
							_errorList.Add(err);
							continue;
						}
						if (null == patient || patient.NAME != excelInfo.Name || patient.VORNAME != excelInfo.Firstname)
						{
							// This lookup runs when no patient was found by ID or when the ID
							// lookup was skipped.
							patient = PatientManager.GetPatientByNameBirthdate(excelInfo.Name, excelInfo.Firstname, excelInfo.Birthdate, true);
						}
						// An existing patient keeps its name, birthdate, sex, dates, height and
						// print language. Only the fields from DELETED onward and the measurement
						// are overwritten.
						if (patient != null)
						{
							patient.RECORD_STATUS = RecordStatus.Update;
						}
						else
						{
							patient = new PatientInfo();
							patient.PATIENT_ID = excelInfo.Pid;
							patient.PATIENT_ID = Guid.Empty;
							patient.NAME = excelInfo.Name;
							patient.VORNAME = excelInfo.Firstname;
							patient.GEB_DATUM = excelInfo.Birthdate;
							patient.GESCHLECHT = excelInfo.Sex;
							patient.VersicherungsNr = excelInfo.VersicherungsNr;
							patient.Hausarzt = excelInfo.Hausarzt;
							patient.AUF_DATUM = excelInfo.AufDate;
							patient.LAST_INV = excelInfo.MeasureDate;
							patient.ST_GROESSE = excelInfo.Height_cm;
							string lang = excelInfo.Language;
							// A language value of two characters or fewer, such as "de", is
							// replaced by the default print language.
							if (lang.Length <= 2)
							{
								lang = this.DefaultPrintLanguage;
							}
							patient.PRINT_LANG = lang;

							patient.RECORD_STATUS = RecordStatus.New;
						}
						// These fields apply to new and existing patients alike, and the deleted
						// flag is cleared on every imported patient.
						patient.DELETED = 0;
						patient.GRUPPE_ID = categoryId;
						patient.TITEL = excelInfo.Title;
						patient.ANSCHRIFT = excelInfo.Street;
						patient.PLZ = excelInfo.Postcode;
						patient.ORT = excelInfo.City;
						patient.Country = excelInfo.Country;
						patient.TELEFON = excelInfo.Phone;
						patient.FAX = excelInfo.Fax;
						patient.E_MAIL = excelInfo.Email;
						// An empty notice keeps the stored one instead of clearing it.
						if (excelInfo.Notice != null && 0 < excelInfo.Notice.Length)
						{
							patient.BEMERK = excelInfo.Notice;
						}
						patient.HERZ_SCH = (short)(excelInfo.HasHeartSch ? 1 : 0);
						patient.DEFIBRILATOR = (short)(excelInfo.HasDefibrilator ? 1 : 0);

						if (excelInfo.HasMeasurement)
						{
							MeasureInfo mi = null;
							for (int j = 0; j < patient.MeasureList.Count; j++)
							{
								MeasureInfo current = patient.MeasureList[j] as MeasureInfo;
								// Matches an existing measurement by GUID or by an identical date,
								// so a reimport updates that measurement in place.
								if (current.Measure_Guid == excelInfo.Measure_GUID || current.Datum == excelInfo.MeasureDate)
								{
									mi = current;
									break;
								}
							}
							if (null == mi)
							{
								mi = new MeasureInfo();
								mi.Measure_Guid = excelInfo.Measure_GUID;
								mi.Sitzung_Nr = 1;
								// Only a new measurement is added; a matched one is already listed.
								patient.MeasureList.Add(mi);
							}
							mi.Notiz = excelInfo.Notiz;
							mi.Datum = excelInfo.MeasureDate;
							mi.Groesse = excelInfo.Height_cm;
							mi.Gewicht = excelInfo.Weight_kg;
							// A zero or negative belly length leaves the stored value unchanged.
							if (0 < excelInfo.BellyLength)
							{
								mi.Belly_length = excelInfo.BellyLength;
							}
							mi.RzRARB = excelInfo.RzRARF;
							mi.XcRARB = excelInfo.XcRARF;
							mi.RzRALA = excelInfo.RzRALA;
							mi.XcRALA = excelInfo.XcRALA;
							mi.RzRBLB = excelInfo.RzRFLF;
							mi.XcRBLB = excelInfo.XcRFLF;
							mi.RzLALB = excelInfo.RzLALF;
							mi.XcLALB = excelInfo.XcLALF;
						}
						// Recalculation runs after all imported values are set and before the
						// patient is saved.
						Recalculation.Recalculate(patient, _calculateSegmentalMeasureWithSun);
						if (patient.RECORD_STATUS == RecordStatus.New)
						{
							pm.Create(patient);
						}
						else
						{
							pm.Update(patient);
						}

						System.EventHandler patImp = OnPatientImportedEvent;
						if (patImp != null)
						{
							patImp(patient, EventArgs.Empty);
						}
					}
				} // End of rows
			}

		}

		private DataTable getMeasures()
		{
			return _excelClient.ReadForSpecificQuery(_query);
		} // End of getMeasures


		/// <summary>
		/// Uses a fixed category ID, so every import without a target category shares one "Import"
		/// category under the root, created on first use.
		/// </summary>
		private Guid getOrCreateImportCategory()
		{
			Guid id = new Guid("{86D97058-08E8-4EA8-99CB-4D3D3E284E1E}");
			CategoryInfo cat = CategoryManager.Get(id);
			if (null == cat)
			{
				cat = new CategoryInfo("Import",
									   string.Empty,
									   id,
									   Importer.ROOT_PK,
									   false);
				CategoryManager.Create(cat);
			}
			return id;
		}

		/// <summary>
		/// Both sheets are read again on each access. A failure while reading the spectral sheet is
		/// ignored, and then only the first sheet's rows are counted.
		/// </summary>
		public override int RecordsToImport
		{
			get
			{
				int cnt = 0;
				using (DataTable dt = this.getMeasures())
				{
					if (null != dt)
					{
						cnt += dt.Rows.Count;
					}
				}
				if (!string.IsNullOrEmpty(_querySpectral))
				{
					try
					{
						using (DataTable dt = this.getSpectralMeasures())
						{
							if (null != dt)
							{
								cnt += dt.Rows.Count;
							}
						}
					}
					catch { }
				}
				return cnt;
			}
		}
	}
}
