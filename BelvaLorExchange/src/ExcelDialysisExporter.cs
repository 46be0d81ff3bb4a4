/*
 * Writes patients and their measurements into an Excel workbook through the ACE OLE DB provider,
 * one worksheet row per measurement. StartExport opens a single connection, creates a sheet table
 * named list with fourteen fixed columns, then, for each patient, raises OnPatientExportEvent and
 * inserts one row for every entry in that patient's MeasureList. The shared connection is closed
 * in a finally block, so it is released even when table creation or an insert throws.
 */
using System;
using System.Collections;
using System.Data.OleDb;

using BelvaLor.Core;
using BelvaLor.Info;

using BelvaLor.DataAccess;
using BelvaLor.BLL;

namespace BelvaLor.Exchange {
	public class ExcelDialysisExporter : BaseExporter {
		/// <summary>
		/// With HDR=No the provider treats no row as headers and names the columns F1, F2 and so on
		/// by position, which is why the insert addresses F1 to F14 rather than the names given in
		/// CREATE TABLE.
		/// </summary>
		private const string CONNECTIONSTRING = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0}; Extended Properties=""Excel 8.0; HDR=No;""";
		private OleDbConnection _connection;
		private string[] _patientFields;

		public string[] PatientFields {
			set { _patientFields = value; }
		}

		#region Events

		public override event System.EventHandler OnPatientExportEvent;
		public override event System.EventHandler OnMeasurementExportEvent;

		#endregion

		private string _connectionString = string.Empty;

		/// <summary>
		/// A null or empty path is rejected here; otherwise the path is placed into Data Source.
		/// </summary>
		public ExcelDialysisExporter(string fileName) {
			if (fileName == null || fileName.Length == 0)
				throw new BelvaLorException("Filename expexted");

			_connectionString = string.Format(CONNECTIONSTRING, fileName);
		}

		public override void StartExport() {
			if (_PatientsToExport == null)
				throw new BelvaLorException("No Patients to export!");

			_connection = ExcelHelper.GetConnection(_connectionString);

			try {
				createTableDyn();

				// The cast requires the patient collection to be an ArrayList; any other
				// collection type throws InvalidCastException.
				foreach (PatientInfo pInfo in (ArrayList)_PatientsToExport) {
					if (OnPatientExportEvent != null)
						OnPatientExportEvent(pInfo, EventArgs.Empty);

					createPatient(pInfo);

				}
			}
			finally {
				// Close is only called when the connection is not already closed.
				if (_connection.State != System.Data.ConnectionState.Closed)
					_connection.Close();
			}
		}


		/// <summary>
		/// Column order here must match the F1 to F14 positions used in createPatientDyn, because
		/// HDR=No maps columns by position only.
		/// </summary>
		private void createTableDyn() {
			string cmd = null;

			PatientInfo pInfo = new PatientInfo();
			MeasureInfo mInfo = new MeasureInfo();

			if (cmd == null) {
				// Dynamic SQl Anweisung der Tabelle
				cmd = @"CREATE TABLE list (
							[Name] VarChar(200), 
							[Vorname] VarChar(200), 
							[Geb-Dat] Date,
							[Alter] Double,
							[Groesse] Integer,
							[Gewicht] Double,
							[Zeitpunkt] Integer,
							[Datum] Date,
							[Filtratmenge] Integer,
							[Rz] Integer,
							[Xc] Integer,
							[Rz-FF] Integer,
							[Xc-FF] Integer,
							[TBW in l] Double);";
			}

			// The open shared connection is reused when present; otherwise the connection-string
			// overload is used.
			if (_connection != null)
				ExcelHelper.ExecuteNonQuery(_connection, System.Data.CommandType.Text, cmd);
			else
				ExcelHelper.ExecuteNonQuery(_connectionString, System.Data.CommandType.Text, cmd);

		}

		private void createPatient(PatientInfo patientInfo) {

			// A patient with an empty MeasureList produces no rows at all.
			foreach (MeasureInfo mInfo in (ArrayList)patientInfo.MeasureList) {
				createPatientDyn(patientInfo, mInfo);
			}
		}

		private void createPatientDyn(PatientInfo patientInfo, MeasureInfo measureInfo) {
			// OLE DB binds parameters by position, not by name, so the order of the param array
			// decides which value lands in which column.
			string sql = @"INSERT INTO list ([F1], [F2], [F3], [F4], [F5], [F6], [F7], [F8], [F9], [F10], [F11], [F12], [F13], [F14]) VALUES ( 
							@name, 
							@vorname,
							@gebdat, 
							@age, 
							@groesse,
							@gewicht,
							@zeitpunkt,
							@datum,
							@filtratmenge,
							@Rz,
							@Xc,
							@RzFF,
							@XcFF,
							@Tbw_l);";

			OleDbParameter name = new OleDbParameter("@name", patientInfo.NAME);
			OleDbParameter vorname = new OleDbParameter("@vorname", patientInfo.VORNAME);
			OleDbParameter gebdat = new OleDbParameter("@gebdat", patientInfo.GEB_DATUM);
			OleDbParameter age = new OleDbParameter("@age", patientInfo.Age);
			OleDbParameter groesse = new OleDbParameter("@groesse", measureInfo.Groesse);
			OleDbParameter gewicht = new OleDbParameter("@gewicht", measureInfo.Gewicht);
			
			int zeitpunkt = 0;
			// Any status other than these three leaves zeitpunkt at 0.
			switch (measureInfo.Dialysis_status) {
				case BelvaLor.Info.DialysisTypeEnum.Before:
					zeitpunkt = (int)WeightDialysisEnum.Prae;
					break;
				case BelvaLor.Info.DialysisTypeEnum.After:
					zeitpunkt = (int)WeightDialysisEnum.Post;
					break;
				case BelvaLor.Info.DialysisTypeEnum.While:
					zeitpunkt = (int)WeightDialysisEnum.PostEqual;
					break;
			}

			OleDbParameter zeit = new OleDbParameter("@zeitpunkt", zeitpunkt);
			OleDbParameter datum = new OleDbParameter("@datum", measureInfo.Datum);
			// The quantity is scaled by 1000 and truncated toward zero, e.g. 2.5 becomes 2500 and
			// 1.2345 becomes 1234.
			OleDbParameter filtratmenge = new OleDbParameter("@filtratmenge", (int) (measureInfo.FiltrationQuantity * 1000));
			OleDbParameter rz = new OleDbParameter("@rz", measureInfo.RzRARB);
			OleDbParameter xc = new OleDbParameter("@xc", measureInfo.XcRARB);
			OleDbParameter rzff = new OleDbParameter("@rzff", measureInfo.RzRBLB);
			OleDbParameter xcff = new OleDbParameter("@xcff", measureInfo.XcRBLB);
			OleDbParameter tbw_l = new OleDbParameter("@Tbw_l", measureInfo.Tbw);

			// This order must follow the VALUES list exactly; the case differences between @rz and
			// @Rz do not matter since names are not matched.
			OleDbParameter[] param = new OleDbParameter[] { name, vorname, gebdat, age, groesse, gewicht, zeit, datum, filtratmenge, rz, xc, rzff, xcff, tbw_l };

			if (_connection != null)
				ExcelHelper.ExecuteNonQuery(_connection, System.Data.CommandType.Text, sql, param);
			else
				ExcelHelper.ExecuteNonQuery(_connectionString,  System.Data.CommandType.Text, sql, param);
		}

	}

}
