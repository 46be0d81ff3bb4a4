/*
 * Exports a patient list into one sheet. StartExport needs the base class's patient list to be an
 * ArrayList and opens a connection through ExcelHelper. It creates the sheet with every column as
 * text, then handles each patient in turn: it raises the patient event, runs Recalculation with
 * the constructor's flag and, for each measurement, raises the measurement event and inserts one
 * row. The inserted values line up with sm_columns by position, so both lists must change
 * together.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using BelvaLor.BusinessLogic;
using BelvaLor.Info;

namespace BelvaLor.Exchange
{
	/// <summary>
	/// Writes patients and their measurements to an Excel workbook, one row per measurement, in the
	/// columns ExcelImporter reads, followed by the results computed from them.
	/// </summary>
	public class ExcelExporter : BaseExporter
	{
		private const string CONNECTIONSTRING = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties=\"Excel 8.0;HDR=Yes;\"";
		/// <summary>
		/// 35 column names; with HDR=Yes in the connection string they form the sheet's first row,
		/// and insert matches them by position to its 35 values.
		/// </summary>
		private static readonly string[] sm_columns =
		{
			"Pid", "MID", "name", "vorname", "Geburtsdatum", "geschlecht", "titel", "plz", "ort", "anschrift", "land", "sprache",
			"telefon", "fax", "email", "Datum/Uhrzeit", "größe (cm)", "gewicht", "RARF Rz", "RARF Xc", "RALA Rz", "RALA Xc",
			"RFLF Rz", "RFLF Xc", "LALF Rz", "LALF Xc", "Bauchumfang", "Notiz", "PA", "BMI", "TBW", "ECW", "FFM", "FM", "BCM"
		};

		private readonly string _connectionString;
		private readonly bool _useSun;

		public ExcelExporter(string fileName, bool useSun)
		{
			_connectionString = string.Format(CONNECTIONSTRING, fileName);
			_useSun = useSun;
		}

		public override event EventHandler OnPatientExportEvent;
		public override event EventHandler OnMeasurementExportEvent;

		/// <summary>
		/// Leaves out what names the patient: name and first name become "Patient" and the patient's
		/// number in the export, the address and contact columns stay empty.
		/// </summary>
		public bool DoAnonymize { get; set; }

		public override void StartExport()
		{
			// A list that was never set stops the export before any connection is opened.
			if (_PatientsToExport == null)
				throw new Core.BelvaLorException("No Patients to export!");

			using (OleDbConnection connection = ExcelHelper.GetConnection(_connectionString))
			{
				// Every column is declared VarChar(255); the inserts below address this sheet as
				// [Patienten$].
				ExcelHelper.ExecuteNonQuery(connection, CommandType.Text,
					"CREATE TABLE Patienten (" + string.Join(", ", sm_columns.Select(c => "[" + c + "] VarChar(255)")) + ")");
				// Counts patients from 1 in list order; an anonymized row shows this count as the
				// first name, so the third patient's rows read Patient, 3.
				int number = 0;
				foreach (PatientInfo patient in (ArrayList)_PatientsToExport)
				{
					number++;
					if (OnPatientExportEvent != null)
						OnPatientExportEvent(patient, EventArgs.Empty);
					// Runs before the measurement loop, so every row of this patient is written
					// after it.
					Recalculation.Recalculate(patient, _useSun);
					foreach (MeasureInfo measure in patient.MeasureList)
					{
						if (OnMeasurementExportEvent != null)
							OnMeasurementExportEvent(measure, EventArgs.Empty);
						insert(connection, patient, measure, number);
					}
				}
			}
		}

		private void insert(OleDbConnection connection, PatientInfo patient, MeasureInfo measure, int number)
		{
			bool hide = DoAnonymize;
			// Birth date, sex, country and language stay even when anonymized; any sex other than
			// Male is written as W.
			object[] values =
			{
				hide ? string.Empty : patient.PATIENT_ID.ToString(), measure.Measure_Guid,
				hide ? "Patient" : patient.NAME, hide ? number.ToString() : patient.VORNAME, patient.GEB_DATUM,
				SexEnum.Male == patient.GESCHLECHT ? "M" : "W", hide ? string.Empty : patient.TITEL, hide ? string.Empty : patient.PLZ,
				hide ? string.Empty : patient.ORT, hide ? string.Empty : patient.ANSCHRIFT, patient.Country, patient.PRINT_LANG,
				hide ? string.Empty : patient.TELEFON, hide ? string.Empty : patient.FAX, hide ? string.Empty : patient.E_MAIL,
				measure.Datum, measure.Groesse, measure.Gewicht, measure.RzRARB, measure.XcRARB, measure.RzRALA, measure.XcRALA,
				measure.RzRBLB, measure.XcRBLB, measure.RzLALB, measure.XcLALB, measure.Belly_length, measure.Notiz,
				measure.PaRARB, measure.Bmi, measure.Tbw, measure.Ecw, measure.Ffm, measure.Fm, measure.Bcm
			};
			// Placeholders @p0 to @p34 take the values in order, with a null becoming
			// DBNull.Value, so no value is pasted into the SQL text.
			ExcelHelper.ExecuteNonQuery(connection, CommandType.Text,
				"INSERT INTO [Patienten$] (" + string.Join(", ", sm_columns.Select(c => "[" + c + "]")) + ") VALUES (" + string.Join(", ", values.Select((v, i) => "@p" + i)) + ")",
				values.Select((v, i) => new OleDbParameter("@p" + i, v ?? DBNull.Value)).ToArray());
		}
	}
}
