/*
 * Imports body measurements from the first sheet of an Excel workbook, where people are identified
 * by klasse, nummer and age rather than name and birthdate. The constructor opens the workbook,
 * and doImport validates the first row and creates a category named after the file. Each row then
 * becomes an Xls2Info and a patient update or creation with one measure dated now. Parse failures
 * go into the error list, the cancel flag is polled before each row, and the table is disposed on
 * every exit.
 */
using System;
using System.Data;
using System.IO;

using BelvaLor.Exchange.Excel;
using BelvaLor.Info;
using BelvaLor.BusinessLogic;
using BelvaLor.Utils;
using BelvaLor.Core;
using BelvaLor.Core.Logging;

namespace BelvaLor.Exchange.Excel2
{
	public class Xls2Importer : Importer
	{
		private MicrosoftExcelClient _excelClient;
		private string _query;

		#region Properties
		public override int RecordsToImport
		{
			get 
			{
				// Re-reads the sheet on each call; here every counted row is one that doImport
				// tries.
				using (DataTable dt = getMeasures())
				{ 
					if (dt != null)
					{
						return dt.Rows.Count;
					
					}
					return 0;
				}
			}
		}
		#endregion

		public Xls2Importer(bool useSun, string filename, string defaultPrintLanguage) : base (useSun, defaultPrintLanguage)
		{
			if (filename == null || filename.Length == 0)
			{
				throw new ArgumentException("Filename expected.");
			}
			_excelClient = new MicrosoftExcelClient(filename);
			_excelClient.OpenConnection();
			string[] sheetNames = _excelClient.GetExcelSheetNames();
			if (sheetNames.Length == 0)
			{
				throw new BelvaLorException("No Wookbooks found in Excelfile.");
			}
			_query = String.Format("SELECT * FROM [{0}$]", sheetNames[0]);
		}

		#region Dispose
		public override void Dispose()
		{
			base.Dispose();
			try
			{
				_excelClient.CloseConnection();
			}
			catch (Exception ex)
			{
				Logger.Instance.Write("Can't close excelfile.", ex);
			}
		}

		#endregion

		#region Execute
		public override void Execute()
		{
			doImport();
		}

		#endregion
		#region checkStructure
		private bool checkStructure(DataTable dt)
		{
			if (dt == null || dt.Rows.Count == 0)
			{
				return false;
			}
			try
			{
				// Probes only the row at index 0; any exception there rejects the whole file.
				Xls2Info info = new Xls2Info(dt.Rows[0]);
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		#endregion

		#region doImport
		private void doImport()
		{
			DataTable dt = this.getMeasures();
			try
			{
				if (dt == null)
				{
					return;
				}
				if (!checkStructure(dt))
				{
					throw new BelvaLorException("Nicht unterstütztes Format!");
				}
				Guid categoryId;
				var fileInfo = new FileInfo(_excelClient.FileName);
				categoryId = Category.ImportCategory(fileInfo.Name + "_" + DateTime.Now.ToShortDateString() + "_" + DateTime.Now.ToShortTimeString(), "import from xls", ROOT_PK, 0);
				PatientManager pm = new PatientManager();
				// Processes all rows from index 0, unlike the dialysis importer, which skips index
				// 0.
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					if (_cancelImport)
					{
						return;
					}

					DataRow row = dt.Rows[i];
					Xls2Info ExcelInfo = null;
					try 
					{
						ExcelInfo = new Xls2Info(row);
					}
					catch (Exception ex)
					{
						// klasse and nummer fill the name fields of the error entry; i + 2 maps
						// index 0 to row 2.
						XlsError error = new XlsError(i + 2, Converter.ToString(row["klasse"]), Converter.ToString(row["nummer"]), ex.Message);
						_errorList.Add(error);
					}
					if (ExcelInfo != null)
					{
						// find existing patient
						PatientInfo patient = null;
						int age = ExcelInfo.Age;

						// An existing patient only gets its status, last investigation date,
						// deleted flag, group and notice updated.
						patient = PatientManager.GetPatientByNameAge(ExcelInfo.Klasse, ExcelInfo.Nummer, age);
						if (patient != null)
						{
							patient.RECORD_STATUS = (int)RecordStatus.Update;
							patient.LAST_INV = DateTime.Now;
						}
						else
						{
							// Birthdate is estimated as January 1 of the current year minus the
							// age, e.g. age 30 gives January 1 thirty years earlier.
							DateTime now = new DateTime(DateTime.Now.Year, 1, 1);
							now = now.AddYears(-1 * ExcelInfo.Age);
							patient = new PatientInfo();
							patient.NAME = ExcelInfo.Klasse;
							patient.VORNAME = ExcelInfo.Nummer;
							patient.GEB_DATUM = now;
							patient.GESCHLECHT = ExcelInfo.Sex;
							patient.AUF_DATUM = DateTime.Now;
							patient.LAST_INV = DateTime.Now;
							patient.PRINT_LANG = this.DefaultPrintLanguage;
							patient.RECORD_STATUS = (int)RecordStatus.New;
						}
						patient.DELETED = 0;
						patient.GRUPPE_ID = categoryId;
						patient.BEMERK = ExcelInfo.Notice;
						// measure-info
						MeasureInfo info = new MeasureInfo();
						info.Sitzung_Nr = 1;
						info.Datum = DateTime.Now;
						info.Groesse = ExcelInfo.Height_cm;
						info.Gewicht = ExcelInfo.Weight_kg;
						// Casts truncate, so a belly length of 85.7 becomes 85.
						info.Belly_length = (int)ExcelInfo.BellyLength_cm;
						info.RzRARB = ExcelInfo.RzRARF;
						info.XcRARB = ExcelInfo.XcRARF;
						info.RzRALA = (uint)ExcelInfo.RzRALA;
						info.XcRALA = (uint)ExcelInfo.XcRALA;
						info.RzRBLB = ExcelInfo.RzRFLF;
						info.XcRBLB = ExcelInfo.XcRFLF;
						info.RzLALB = (uint)ExcelInfo.RzLALF;
						info.XcLALB = (uint)ExcelInfo.XcLALF;
						patient.MeasureList.Add(info);
						// do calculation
						Recalculation.Recalculate(patient, this._calculateSegmentalMeasureWithSun);
						// A manually set target weight is kept. Otherwise it is computed from the
						// last entry in MeasureList after recalculation.
						if (patient.ManualTargetWeight == 0)
						{
							// find measure
							MeasureInfo calculatedInfo = patient.MeasureList[patient.MeasureList.Count - 1] as MeasureInfo;
							if (calculatedInfo != null)
							{
								//calculate targetweight
								var targetWeight = getTargetWeight(patient.RealAge, calculatedInfo.Gewicht, calculatedInfo.Groesse, calculatedInfo.RzRARB, calculatedInfo.XcRARB, patient.GESCHLECHT);
								var targetBmi = getTargetBMI(calculatedInfo.Groesse, targetWeight);
								patient.ZIELGEWICHT = targetWeight;
								patient.ZIELBMI = targetBmi;
							}
						}
						// save changes
						if ((int)RecordStatus.New == patient.RECORD_STATUS)
						{
							pm.Create( patient );
						}
						else
						{
							pm.Update(patient);
						}
						
						// Raised only for saved rows, with the patient as sender.
						if (OnPatientImportedEvent != null)
						{
							OnPatientImportedEvent( patient, EventArgs.Empty );
						}
					}
				}
			}
			finally
			{
				// Runs on normal completion, on cancel and on exceptions alike, so the table is
				// always released.
				if (dt != null)
				{
					dt.Dispose();
				}
			}
		}
		#endregion
		#region getMeasures
		private DataTable getMeasures()
		{
			return _excelClient.ReadForSpecificQuery(_query);
		}

		#endregion

		#region Events
		public override event System.EventHandler OnPatientImportedEvent;

		public override event System.EventHandler OnMeasurementImportedEvent;
		#endregion
	}
}
