/*
 * Imports dialysis measurements from the first sheet of an Excel workbook into patient records.
 * The constructor opens the workbook and builds a query for its first sheet. doImport validates
 * one row, creates an import category and walks the rows. Each row becomes a DialysisInfo, either
 * parsed fully or, when it lacks required data and has no name, built from the last named row.
 * saveExcelRow then finds or creates the patient, adds the measure, recalculates and stores it;
 * failed rows go into the shared error list.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;

using BelvaLor.Info;
using BelvaLor.BusinessLogic;
using BelvaLor.Utils;
using BelvaLor.Core;
using BelvaLor.Core.Logging;

namespace BelvaLor.Exchange.Excel.DialyseImport
{
	public class DialysisImporter : Importer
	{
		private MicrosoftExcelClient _excelClient;
		private string _query;

		#region Properties
		public override int RecordsToImport
		{
			// Re-reads the whole sheet on each call and counts every returned row, including the
			// one at index 0 that doImport skips.
			get 
			{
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
		
		public DialysisImporter(bool useSun, string filename, string defaultPrintLanguage) : base(useSun, defaultPrintLanguage)
		{
			if (filename == null || filename.Length == 0)
			{
				throw new ArgumentException("Filename expected.");
			}
			// The connection stays open from construction until Dispose, and every getMeasures
			// call runs over it.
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
			// Closing failures are logged rather than thrown, so a close error does not escape
			// Dispose.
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
		/// <summary>
		/// Probes the row at index 1, the first row doImport imports. A missing-data exception only
		/// traces a warning. Any other exception rejects the format, including the index error
		/// raised for a table with a single row.
		/// </summary>
		private bool checkStructure(DataTable dt)
		{
			if (dt == null || dt.Rows.Count == 0)
			{
				return false;
			}
			try
			{
				DialysisInfo info = new DialysisInfo(dt.Rows[1]);
			}
			catch (DataExpectedException ex)
			{
				Trace.WriteLine("Fehlende Daten im Feld '" + ex.Message + "'", "WARNING");
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		#endregion
		#region saveExcelRow
		private void saveExcelRow(DialysisInfo excelInfo, Guid categoryId)
		{
			PatientInfo patient = null;
			
			// Matches an existing patient on name, first name and birthdate. On a match, only the
			// status, last investigation date, deleted flag and group change on the patient
			// itself.
			patient = PatientManager.GetPatientByNameBirthdate(excelInfo.Name, excelInfo.Firstname, excelInfo.Birthdate, true);

			if (patient != null)
			{
				patient.RECORD_STATUS = (int)RecordStatus.Update;

				// LAST_INV only moves forward, so importing an older measure keeps the newer date.
				if (patient.LAST_INV < excelInfo.MeasureDate)
				{
					patient.LAST_INV = excelInfo.MeasureDate;
				}
			}
			else
			{
				patient = new PatientInfo();
				patient.NAME = excelInfo.Name;
				patient.VORNAME = excelInfo.Firstname;
				patient.GEB_DATUM = excelInfo.Birthdate;
				patient.GESCHLECHT = excelInfo.Sex;
				patient.AUF_DATUM = excelInfo.MeasureDate;
				patient.LAST_INV = excelInfo.MeasureDate;
				patient.PRINT_LANG = this.DefaultPrintLanguage;
				patient.RECORD_STATUS = (int)RecordStatus.New;
			}
			patient.DELETED = 0;
			patient.GRUPPE_ID = categoryId;
			
			// measure-info
			MeasureInfo info = new MeasureInfo();
			info.Sitzung_Nr = 1;
			info.Datum = excelInfo.MeasureDate;
			info.Groesse = excelInfo.Height_cm;
			info.Gewicht = excelInfo.Weight_kg;
			info.RzRARB = excelInfo.RzHF;
			info.XcRARB = excelInfo.XcHF;
			info.RzRBLB = excelInfo.RzFF;
			info.XcRBLB = excelInfo.XcFF;
			info.DryWeight = excelInfo.Weight_kg;
			info.Dialysis_status = excelInfo.DialysisType;
			info.FiltrationQuantity = excelInfo.Filtratmenge;
			patient.MeasureList.Add(info);
			
			// do calculation
			Recalculation.Recalculate(patient, this._calculateSegmentalMeasureWithSun);

			// find measure
			MeasureInfo calculatedInfo = patient.MeasureList[0] as MeasureInfo;
			// Target weight and BMI come from the first entry of MeasureList after recalculation,
			// using its height, weight and RARB values.
			if (calculatedInfo != null)
			{
				//calculate targetweight
				var targetWeight = getTargetWeight(patient.RealAge, calculatedInfo.Gewicht, calculatedInfo.Groesse, calculatedInfo.RzRARB, calculatedInfo.XcRARB, patient.GESCHLECHT);
				var targetBmi = getTargetBMI(calculatedInfo.Groesse, targetWeight);
				patient.ZIELGEWICHT = targetWeight;
				patient.ZIELBMI = targetBmi;
			}

			PatientManager pm = new PatientManager();
			if ((int)RecordStatus.New == patient.RECORD_STATUS)
			{
				pm.Create(patient);
			}
			else
			{
				pm.Update(patient);
			}
		}

		#endregion

		#region doImport
		private void doImport()
		{
			using (DataTable dt = this.getMeasures())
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
				categoryId = Category.ImportCategory(
					"Excel Dialysedaten_" + DateTime.Now.ToShortDateString() + "_" + DateTime.Now.ToShortTimeString(),
					"File: " + fileInfo.Name,
					ROOT_PK,
					0);

				DialysisInfo dialyseAccess = null;
				int timeOffset = 1;
				// Starts at index 1, so the row at index 0 is never imported. dialyseAccess
				// carries the last row that had a name, and timeOffset spaces out the measures
				// that inherit its date.
				for (int i = 1; i < dt.Rows.Count; i++)
				{
					if (_cancelImport)
					{
						return;
					}
					
					DataRow row = dt.Rows[i];
					DialysisInfo measureImport = null;
					try 
					{
						measureImport = new DialysisInfo(row);
						if (measureImport.Name != null && measureImport.Name.Length > 0)
						{
							dialyseAccess = measureImport;
							timeOffset = 1;
						}
						// A row with zeitpunkt 0 is not saved, but a named one still serves as the
						// carrier.
						if(Converter.ToInt32(row["zeitpunkt"])==0)
						{
							measureImport = null; // Kein Zeitpunkt gesetzt
						}
					}
					catch (DataExpectedException ex)
					{
						// A named row with missing data is reported and clears the carrier, so the
						// unnamed rows after it are reported too instead of attaching to it.
						string name = Converter.ToString(row["name"]);
						if (name != null && name.Length > 0)
						{
							dialyseAccess = null;
							// i + 2 gives the sheet row reported to the user; index 1 is reported
							// as row 3.
							XlsError error = new XlsError(i + 2, Converter.ToString(row["name"]), Converter.ToString(row["vorname"]), ex.Message + " fehlt");
							_errorList.Add(error);
						}
						else
						{
							if (dialyseAccess != null)
							{
								DateTime tmp = dialyseAccess.MeasureDate;
								// same as from access
								tmp = dialyseAccess.MeasureDate;
								// A row without its own date inherits the carrier date plus
								// timeOffset hours: a carrier at 08:00 gives 09:00, then 10:00 for
								// the next such row.
								tmp = tmp.AddHours(timeOffset++);
								measureImport = new DialysisInfo(dialyseAccess.Name, dialyseAccess.Firstname, dialyseAccess.Birthdate, dialyseAccess.Sex, dialyseAccess.Height_cm, dialyseAccess.Weight_kg, tmp);
								tmp = Converter.ToDateTime(row["Datum/Uhrzeit"]);
								// A row with its own date restarts the offset and is stamped one
								// hour after that date. It also moves the carrier to that day's
								// midnight, so the next dateless row lands at midnight plus two
								// hours.
								if(DateTime.MinValue<tmp)
								{
									timeOffset = 1;
									tmp = tmp.AddHours(timeOffset++);
									measureImport.MeasureDate = tmp;
									dialyseAccess.MeasureDate = tmp.Date;
								}
								double weight = Converter.ToDouble(row["Gewicht (kg)"]);
								// Only a positive weight replaces the weight inherited from the
								// carrier.
								if(0.0<weight)
								{
									measureImport.Weight_kg = weight;
								}

								measureImport.Filtratmenge = Converter.ToDouble(row["Filtratmenge Steps(ml)"]);
								// Millilitres to litres, e.g. 1500 becomes 1.5.
								measureImport.Filtratmenge = measureImport.Filtratmenge/1000.0;
								measureImport.RzHF = Converter.ToInt32(row["rz"]);
								measureImport.XcHF = Converter.ToInt32(row["xc"]);
								measureImport.RzFF = Converter.ToInt32(row["rz-ff"]);
								measureImport.XcFF = Converter.ToInt32(row["xc-ff"]);
								
								switch(Converter.ToInt32(row["zeitpunkt"])) // referenz bei prae-post (1,2,3) bedeutet vorher, nachher, leertest
								{
									case 1:
										measureImport.DialysisType=DialysisTypeEnum.Before;
										break;
									case 2:
										measureImport.DialysisType=DialysisTypeEnum.After;
										break;
									case 3:
										measureImport.DialysisType=DialysisTypeEnum.While;
										break;
									// Unlike the DialysisInfo constructor, any other zeitpunkt
									// value drops the inherited row here.
									default:
										measureImport=null;
										break;
								}								
							}
							else
							{
								measureImport = null;
								XlsError error = new XlsError(i + 2, Converter.ToString(row["name"]), Converter.ToString(row["vorname"]), ex.Message + " fehlt");
								_errorList.Add(error);
							}
						}
					}
					catch (Exception ex)
					{
						// Any other parsing error is reported with the exception message and the
						// row is skipped; the carrier stays as it was.
						measureImport = null;
						XlsError error = new XlsError(i + 2, Converter.ToString(row["name"]), Converter.ToString(row["vorname"]), ex.Message);
						_errorList.Add(error);
					}
					 
					if (measureImport != null)
					{
						saveExcelRow(measureImport, categoryId);
					}

					// Raised once per processed row, whether saved or not, with a new object as
					// sender.
					if (OnPatientImportedEvent != null)
					{
						OnPatientImportedEvent(new object(), EventArgs.Empty);
					}
				}
			}
		}

		#endregion
		#region getAccessRows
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
