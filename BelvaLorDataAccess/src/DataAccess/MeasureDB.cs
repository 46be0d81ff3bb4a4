namespace BelvaLor.DataAccess {
	using System;
	using System.Data;
	using System.Data.OleDb;

	using BelvaLor.Core;
	using BelvaLor.Core.Logging;
	using BelvaLor.Info;
	using BelvaLor.Utils;

	/// <summary>
	/// Reads and writes rows of the measurement table. Removal only sets the deleted flag, so most
	/// reads filter on deleted = 0. GetMeasurement, ListMeasuresToGroup and CountMeasures with
	/// inclusiveDeleted also see flagged rows.
	/// </summary>
	public class MeasureDB {
		public MeasureDB() {

		}

		/// <summary>
		/// Ermittelt die Anzahl der verfügbaren Messungen für einen Patienten.
		/// </summary>
		/// <param name="patientID">Der Patientenschlüssel.</param>
		/// <param name="inclusiveDeleted">True, wenn gelöschte einbezogen werden sollen.</param>
		/// <returns>Die Anzahl an Messungen.</returns>
		public int CountMeasures(int patientID, bool inclusiveDeleted) {
			int result = 0;

			// patientID is an int, so formatting it into the text cannot change the statement's
			// shape.
			string queryText = string.Format("SELECT count(messung_pk) FROM {0} WHERE patient_fk={1}", TableTypes.Messung, patientID);
			if(!inclusiveDeleted) {
				queryText += " AND deleted=0";
			}

			using(OleDbCommand cmd = new OleDbCommand(queryText)) {
				object countObject = OleDbStaticHelper.GetInstance().ExecuteScalar(cmd, true);
				if(countObject != null) {
					// A null scalar leaves the count at zero.
					result = int.Parse(countObject.ToString());
				}
			}
			return result;
		}

		public DataTable GetSessions(Guid patientID) {
			// Each session number appears once, highest first.
			string queryText = string.Format("SELECT DISTINCT sitzung_nr FROM {0} WHERE patient_fk = @patientID AND deleted = 0 ORDER BY sitzung_nr DESC", TableTypes.Messung);
			using(OleDbCommand cmd = new OleDbCommand(queryText)) {
				cmd.Parameters.Add("@patientID", patientID);
				return OleDbStaticHelper.GetInstance().GetData(cmd);
			}
		}
		/// <summary>
		/// Gets the measurements.
		/// </summary>
		public DataTable GetMeasurements() {
			string queryText = string.Format("SELECT * FROM {0} WHERE deleted = 0", TableTypes.Messung);
			using(OleDbCommand cmd = new OleDbCommand(queryText)) {
				return OleDbStaticHelper.GetInstance().GetData(cmd);
			}
		}

		/// <summary>
		/// Gets the measurements.
		/// </summary>
		/// <param name="patientID">Der Schlüssel des Patienten.</param>
		public DataTable GetMeasurements(Guid patientID) {
			return this.GetMeasurements(patientID, false);
		}
		/// <summary>
		/// Gets the measurements.
		/// </summary>
		/// <param name="patientID">Der Schlüssel des Patienten.</param>
		/// <param name="canCacheConnection">True, wenn die Verbindung gecached werden kann. Ansonsten false.</param>
		public DataTable GetMeasurements(Guid patientID, bool canCacheConnection) {
			// Newest measurement first.
			string queryText = @"SELECT * FROM messung WHERE patient_fk = @patientID AND deleted = 0 ORDER BY datum DESC";
			using(OleDbCommand cmd = new OleDbCommand(queryText)) {
				cmd.Parameters.Add("@patientID", patientID);
				return OleDbStaticHelper.GetInstance().GetData(cmd, canCacheConnection);
			}
		}
		/// <summary>Returns the measurements of the given session.</summary>
		/// <param name="patientID">The patient's PK.</param>
		/// <param name="measurement">The session number.</param>
		/// <returns>A data table containing the measurements.</returns>
		public DataTable GetMeasurements(Guid patientID, int measurement) {
			return this.GetMeasurements(patientID, measurement, false);
		}
		/// <summary>
		/// Gets the measurements.
		/// </summary>
		/// <param name="patientID">Der Schlüssel des Patienten.</param>
		/// <param name="sessionId">Sitzungs ID.</param>
		/// <param name="canCacheConnection">True, wenn die Verbindung gecached werden kann. Ansonsten false.</param>
		public DataTable GetMeasurements(Guid patientID, int sessionId, bool canCacheConnection) {
			string queryText = string.Format(@"SELECT * FROM {0} WHERE patient_fk = @patientID AND deleted = 0 AND sitzung_nr = @sitzung_nr ORDER BY datum DESC", TableTypes.Messung);
			using(OleDbCommand cmd = new OleDbCommand(queryText)) {
				cmd.Parameters.Add("@patientID", patientID);
				cmd.Parameters.Add("@sitzung_nr", sessionId);
				return OleDbStaticHelper.GetInstance().GetData(cmd);
			}
		}

		/// <summary>
		/// Returne the measurement.
		/// </summary>
		/// <param name="messungID">The messungs ID.</param>
		public DataRow GetMeasurement(int messungID) {
			// No deleted filter here, so a flagged measurement is still returned. Null unless
			// exactly one row matches.
			string queryText = string.Format("SELECT * FROM {0} WHERE messung_pk = @messung_id", TableTypes.Messung);
			using(OleDbCommand cmd = new OleDbCommand(queryText)) {
				cmd.Parameters.Add("@messung_id", messungID);
				DataTable data = OleDbStaticHelper.GetInstance().GetData(cmd);
				if (data != null) {
					if (data.Rows.Count.Equals(1)) {
						return data.Rows[0];
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Überprüft, ob für den angegebehen Patienten bereits eine Messung mit dem entsprechendem Datum existiert.
		/// </summary>
		/// <param name="patientID">Der Schlüssel des Patienten.</param>
		/// <param name="date">Datum und Uhrzeit der Messung.</param>
		/// <returns>True, wenn der Patient bereits eine Messung mit den übergebenen Daten besitzt. Ansonsten false.</returns>
		public bool ExistMeasure(int patientID, DateTime date) {
			string queryText =
				string.Format(
				              "SELECT MESSUNG_pk FROM {0} WHERE patient_fk = @patientID AND datum = @date AND deleted = 0",
				              TableTypes.Messung);
			using (OleDbCommand cmd = new OleDbCommand(queryText)) {
				cmd.Parameters.Add("@patientID", patientID);

				// Explicit OleDbType.Date sends the value as a Date rather than the DBTimeStamp
				// inferred from a DateTime. The other date parameters in this file follow the same
				// pattern.
				OleDbParameter p = new OleDbParameter("@date", OleDbType.Date);
				p.Value = date;
				cmd.Parameters.Add(p);

				DataTable data = OleDbStaticHelper.GetInstance().GetData(cmd);
				if (data != null && 0 < data.Rows.Count) {
					Guid pKey = Guid.Empty;

					pKey = (Guid)data.Rows[0]["MESSUNG_PK"];
					// A row whose key is the empty Guid is treated as no match.
					if (Guid.Empty != pKey) {
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Get the first measurement of Patient.
		/// </summary>
		/// <param name="patientID">The Pk of the patient.</param>
		public DataRow GetFirstMeasurement(Guid patientID) {
			// Ascending by datum, so the earliest non-deleted measurement comes first.
			string queryText = "SELECT TOP 1 * FROM Messung WHERE patient_fk = @patientKey "
								+ " AND deleted = 0"
								+ " ORDER BY datum";
			using (OleDbCommand cmd = new OleDbCommand(queryText)) {
				cmd.Parameters.Add("@patientKey", patientID);
				DataTable data = OleDbStaticHelper.GetInstance().GetData(cmd);
				
				if(data != null && 0 < data.Rows.Count) {
					return data.Rows[0];
				}

				return null;
			}
		}

		public DataRow GetFirstMeasurementInSession(Guid patientID, int sessionID) {
			// Same as GetFirstMeasurement, limited to one session.
			string queryText = "SELECT TOP 1 * FROM Messung WHERE patient_fk = @patientKey AND sitzung_nr = @sessionKey "
								+ " AND deleted = 0"
								+ " ORDER BY datum";
			using (OleDbCommand cmd = new OleDbCommand(queryText)) {
				cmd.Parameters.Add("@patientKey", patientID);
				cmd.Parameters.Add("@sessionKey", sessionID);
				DataTable data = OleDbStaticHelper.GetInstance().GetData(cmd, true);

				if(data != null && 0 < data.Rows.Count) {
					return data.Rows[0];
				}

				return null;			
			}
		}

		/// <summary>
		/// <para>Get the last measurement of Patient ordered by measure datetine.</para>
		/// <para>In dealing with valid analysis, it will return the last valid.</para>
		/// </summary>
		public DataRow GetLastMeasurement(int patientID) {
			// The cutoff is midnight at the start of tomorrow and the query compares with <, so
			// every measurement of today is included. Called at 14:30, the cutoff is 00:00 of the
			// next day.
			DateTime tomorrow = DateTime.Now.AddDays(1);
			return GetLastMeasurement(patientID, tomorrow.Date);
		}

		/// <summary>
		/// <para>Get the last measurement of Patient ordered by measure datetine.</para>
		/// <para>In dealing with valid analysis, it will return the last valid.</para>
		/// </summary>
		///
		/// <param name="dateTime">Zeitpunkt für den die die letzte Messung ermittelt werden soll.</param>
		public DataRow GetLastMeasurement(int patientID, DateTime dateTime) {
			// The subquery finds the latest date before the cutoff, and the outer query returns
			// the rows at that date. Several rows can share that date; only the first is returned.
			string queryText = "SELECT * FROM MESSUNG "
								+"WHERE DATUM ="
								+" (SELECT MAX(DATUM) FROM MESSUNG"
								+" WHERE patient_fk = @patientKey "
								+" AND deleted = 0"
								+ " AND (DATUM < @DateTime OR @DateTime IS NULL))" 
								+" AND patient_fk = @patientKey";
			using (OleDbCommand cmd = new OleDbCommand(queryText)) {
				cmd.Parameters.Add("@patientKey", patientID);
				
				OleDbParameter p = new OleDbParameter("@DateTime", OleDbType.Date);
				p.Value = dateTime;
				cmd.Parameters.Add(p);

				cmd.Parameters.Add("@patientKey", patientID);

				DataTable data = OleDbStaticHelper.GetInstance().GetData(cmd, true);

				if(data != null && 0 < data.Rows.Count) {
					return data.Rows[0];
				}

				return null;			
			}
		}
		/// <summary>
		/// Speicherung einer Messung.
		/// </summary>
		/// <returns>Schlussel der Messung.</returns>
		public Guid CreateMeasurement(Guid patient_key, int session_no, DateTime dateTime, int size, double weight, int rz, int xc, double underSkinFat, int bellyLength, FoodTypes foodType) {
			string queryText = string.Format(@"INSERT INTO {0} (messung_pk, patient_fk, sitzung_nr, datum, groesse, gewicht, xc, rz, underskinfat, record_status, belly_length, foodtype) VALUES (@messung_id, @patient_fkey, @session_no, @dateTime, @size, @weight, @xc, @rz, @underskinfat, @record_status, @belly_length, @foodtype )", TableTypes.Messung.ToString());
			using (OleDbCommand cmd = new OleDbCommand(queryText)) {
				// The key is made here, not by the database, so it can be returned without reading
				// the row back.
				Guid pk = System.Guid.NewGuid();
				// OLE DB binds parameters by position, not name. The Add order must follow the
				// VALUES list, where xc comes before rz although the signature lists rz first.
				cmd.Parameters.Add("@messung_id", pk);
				cmd.Parameters.Add("@patient_fkey", patient_key);
				cmd.Parameters.Add("@session_no", session_no);

				OleDbParameter p = new OleDbParameter("@dateTime", OleDbType.Date);
				p.Value = dateTime;
				cmd.Parameters.Add(p);

				cmd.Parameters.Add("@size", size);
				cmd.Parameters.Add("@weight", weight);
				cmd.Parameters.Add("@xc", xc);
				cmd.Parameters.Add("@rz", rz);
				cmd.Parameters.Add("@underskinfat", underSkinFat);
				// Every new measurement starts with record_status 1.
				cmd.Parameters.Add("@record_status", 1);
				cmd.Parameters.Add("@belly_length", bellyLength);
				// Stored as the enum member's name, so renaming a FoodTypes member changes what is
				// written while older rows keep the old name.
				cmd.Parameters.Add("@foodtype", foodType.ToString());

				OleDbStaticHelper.GetInstance().ExecuteNonQuery(cmd, true);
				
				return pk;
			}
		}
		/// <summary>
		/// Löscht eine Messung (Setzt den Flag)
		/// </summary>
		public void Delete(int measureID) {
			// Soft delete: the row stays and only stops appearing in reads that filter on deleted
			// = 0.
			using (OleDbCommand cmd = new OleDbCommand("UPDATE MESSUNG SET deleted = 1 WHERE MESSUNG_pk = @MessungID")) {
				cmd.Parameters.Add("@MessungID", measureID);
				
				OleDbStaticHelper.GetInstance().ExecuteNonQuery(cmd);
			}
		}
		public DataRow GetMessungInfo(Guid messung_id) {
			// Unlike GetMeasurement, flagged rows are excluded here. Null unless exactly one row
			// matches.
			using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM Messung WHERE deleted = @deleted AND messung_pk = @messung_id")) {
				cmd.Parameters.AddWithValue("@deleted", 0);
				cmd.Parameters.Add("@messung_id", messung_id);

				DataTable data = OleDbStaticHelper.GetInstance().GetData(cmd);
				if (data != null) {
					if (data.Rows.Count.Equals(1)) {
						return data.Rows[0];
					}
				}
				return null;
			}
		}
		/// <summary>
		/// Get the last Dialysis Measurement.
		/// Only Datum is check from measureInfo.
		/// </summary>
		/// <param name="measureInfo">only Patient_FK und Datum is check.</param>
		static public DataRow GetLastDialysisMeasurement(MeasureInfo measureInfo) {
			if (measureInfo == null) {
				throw new ArgumentNullException("measureInfo", "Measure expected!");
			}
			// Only Patient_FK, Datum and Dialysis_status of measureInfo are used. Datum is
			// exclusive, so a measurement at exactly that time is not found. The status filter
			// sits in the subquery only; the outer query takes any row of the patient at the found
			// date.
			string queryText = "SELECT * FROM messung "
								+" WHERE DATUM = "
								+" ( SELECT MAX(DATUM) FROM messung "
								+"   WHERE patient_fk = @patientKey "
								+" AND deleted = 0"
								+ " AND (DATUM < @DateTime OR @DateTime IS NULL)"
								+" AND dialysis_status = @dialysis_status )"
								+" AND patient_fk = @patientKey";
			
			using (OleDbCommand cmd = new OleDbCommand(queryText)) {
				cmd.Parameters.Add("@patientKey", measureInfo.Patient_FK);
				
				OleDbParameter param = new OleDbParameter("@DateTime", OleDbType.Date);
				param.Value = measureInfo.Datum;
				cmd.Parameters.Add(param);
				cmd.Parameters.Add("@dialysis_status", (int) measureInfo.Dialysis_status);

				cmd.Parameters.Add("@patientKey", measureInfo.Patient_FK);
				
				DataTable data = OleDbStaticHelper.GetInstance().GetData(cmd, true);
				if(data != null && 0 < data.Rows.Count) {
					return data.Rows[0];
				}

				return null;			
			}
		}

		static public DataTable ListLastDialysisMeasurement(MeasureInfo measureInfo, int count) {
			if (measureInfo == null) {
				throw new ArgumentNullException("measureInfo", "Measure expected!");
			}
			// count is an int, so formatting it into TOP cannot change the statement's shape.
			// Unlike GetLastDialysisMeasurement, DATUM <= includes a measurement at exactly
			// measureInfo.Datum. Newest first.
			string queryText = string.Format(
				"SELECT TOP {0} *"
				+"\tFROM messung"
				+"\tWHERE deleted = 0"
				+"\tAND patient_fk = @patientKey AND DATUM <= @DateTime AND dialysis_status = @dialysis_status"
				+ " ORDER BY datum DESC"
				,
				count);
			
			using (OleDbCommand cmd = new OleDbCommand(queryText)) {
				cmd.Parameters.Add("@patientKey", measureInfo.Patient_FK);
				
				OleDbParameter param = new OleDbParameter("@DateTime", OleDbType.Date);
				param.Value = measureInfo.Datum;
				cmd.Parameters.Add(param);
				int dialysis_status = (int)measureInfo.Dialysis_status;
				cmd.Parameters.Add("@dialysis_status", dialysis_status);

				DataTable data = OleDbStaticHelper.GetInstance().GetData(cmd, true);
				
				// An empty result is returned as null, not as an empty table.
				if(data != null && 0 < data.Rows.Count) {
					return data;
				}

				return null;			
			}
		}

		/// <summary>
		/// Vor- oder nachher Messung relativ zu der übergebenen Messung.
		/// </summary>
		/// <param name="measure">Relative Messung.</param>
		/// <param name="dialyisStatus">Vor oder nach der Dialyse.</param>
		/// <returns>Ergebniss der DB Query.</returns>
		static public DataRow GetMeasuresDialysis(MeasureInfo measure, DialysisTypeEnum dialyisStatus) {
			// Vor looks strictly before measure.Datum, newest first. Any other value looks
			// strictly after, oldest first. Either way the row returned is the nearest neighbour
			// on that side.
			string dialysisCheck = DialysisTypeEnum.Before == dialyisStatus ? " AND datum < @datum" : " AND datum > @datum";
			string sortState = DialysisTypeEnum.Before == dialyisStatus ? "DESC" : "ASC";
			string sql = "SELECT * FROM Messung WHERE deleted = 0 AND patient_fk = @patientID AND dialysis_status = @dialysis_status" + dialysisCheck
				+ " ORDER BY datum " + sortState;
			using (OleDbCommand cmd = new OleDbCommand(sql)) {
				cmd.Parameters.Add("@patientID", measure.Patient_FK);
				// The status filtered on is the argument, not measure.Dialysis_status. Parameters
				// are added in placeholder order, because dialysisCheck is appended after the
				// status placeholder.
				cmd.Parameters.Add("@dialysis_status", (int)dialyisStatus);
				
				OleDbParameter p = new OleDbParameter("@datum", OleDbType.Date);
				p.Value = measure.Datum;
				cmd.Parameters.Add(p);

				DataTable resultDataTable = OleDbStaticHelper.GetInstance().GetData(cmd);
				if(resultDataTable != null && 0 < resultDataTable.Rows.Count) {
					return resultDataTable.Rows[0];
				}

			}
			
			return null;
		}

		/// <summary>
		/// Liste aller Messung vor der Dialyse f?r einen Patienten.
		/// </summary>
		/// <param name="patientID">Der Patientenschl?ssel.</param>
		/// <returns>Alle Ergebnisse in dieser Tabelle.</returns>
		static public DataTable ListMeasuresAtDialysis(int patientID, DialysisTypeEnum dialysisStatus) {
			// Only rows where both FFRZ and FFXC are below zero are listed, newest first.
			string sql = "SELECT * FROM Messung WHERE deleted = 0 AND patient_fk = @patientID AND dialysis_status = @dialysis_status AND FFRZ < 0 AND FFXC < 0 ORDER BY datum DESC";

			using (OleDbConnection cn = OleDbStaticHelper.GetInstance().GetConnection()) {

				OleDbTransaction txn = cn.BeginTransaction();
				if (ConnectionState.Open != cn.State) {
					cn.Open();
				}
				try {
					DataTable data;
					using (OleDbCommand cmd = new OleDbCommand(sql)) {
						cmd.Parameters.Add("@patientID", patientID);
						cmd.Parameters.Add("@dialysis_status", (int)dialysisStatus);

						data = OleDbStaticHelper.GetInstance().GetData(txn, cmd);
					}
					txn.Commit();
					return data;
				} catch (Exception ex) {
					// A failed rollback is only logged; the original exception is still rethrown.
					try {
						txn.Rollback();
					} catch (OleDbException ex2) {
						Logger.Instance.Write("Error on rollback transaction.", ex2);
					}
					throw ex;
				} finally {
					cn.Close();
				}
			
			}
			
		}

		static public DataTable ListMeasuresToGroup(int categoryID) {
			// Returns measurements of every patient linked to the category with isdisabled = 0.
			// There is no deleted filter on measurements or patients. A patient linked more than
			// once yields each measurement once per link. Null when nothing matches.
			string sql = "SELECT Messung.* FROM (Patient INNER JOIN analysis_category2patient ON Patient.PATIENT_pk = analysis_category2patient.patient_fk) INNER JOIN Messung ON Patient.PATIENT_pk = Messung.PATIENT_fk WHERE analysis_category2patient.analysis_category_fk=[@category_key]  AND analysis_category2patient.isdisabled=0";
			using (OleDbCommand cmd = new OleDbCommand(sql)) {
				cmd.Parameters.Add("@category_key", categoryID);
				DataTable data = OleDbStaticHelper.GetInstance().GetData(cmd);
				
				if(data != null && 0 < data.Rows.Count) {
					return data;
				}
			}
			return null;
		}
	}
}
