using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// The measurements of the patients, as the imports and the report selection read and add them.
	/// </summary>
	public class Measure
	{
		private readonly MeasureDB _measureDB = new MeasureDB();

		/// <summary>
		/// All measurements that are not deleted.
		/// </summary>
		public DataTable GetMeasurements()
		{
			return _measureDB.GetMeasurements();
		}

		/// <summary>
		/// A patient's measurements, newest first.
		/// </summary>
		public ArrayList GetMeasurements(Guid patientId)
		{
			return toMeasures(_measureDB.GetMeasurements(patientId));
		}

		/// <summary>
		/// A patient's measurements of one session, newest first.
		/// </summary>
		public ArrayList GetMeasurements(Guid patientId, int session)
		{
			return toMeasures(_measureDB.GetMeasurements(patientId, session));
		}

		/// <summary>
		/// The numbers of a patient's sessions, highest first.
		/// </summary>
		public IEnumerable<int> GetSessions(Guid patientId)
		{
			List<int> sessions = new List<int>();
			foreach (DataRow row in _measureDB.GetSessions(patientId).Rows)
				sessions.Add(Utils.Converter.ToInt32(row["sitzung_nr"]));
			return sessions;
		}

		/// <summary>
		/// Adds a measurement of the whole body; its results come with the next recalculation.
		/// </summary>
		public Guid CreateMeasurement(Guid patientId, DateTime date, double weight, int height, int xc, int rz, int session)
		{
			return _measureDB.CreateMeasurement(patientId, session, date, height, weight, rz, xc, 0, 0, FoodTypes.None);
		}

		private static ArrayList toMeasures(DataTable table)
		{
			ArrayList measures = new ArrayList();
			foreach (DataRow row in table.Rows)
				measures.Add(new MeasureInfo(row));
			return measures;
		}
	}
}
