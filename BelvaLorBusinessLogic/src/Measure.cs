using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelvaLor.BusinessLogic.Calculation;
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
			return toMeasures(_measureDB.GetMeasurements(patientId), patientId);
		}

		/// <summary>
		/// A patient's measurements of one session, newest first.
		/// </summary>
		public ArrayList GetMeasurements(Guid patientId, int session)
		{
			return toMeasures(_measureDB.GetMeasurements(patientId, session), patientId);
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

		/// <summary>
		/// The measurements of the rows, with the results that no column keeps: the appendicular
		/// skeletal muscle mass and the FFMI, and, in date order, the differences to the first and
		/// to the previous measurement read (DF..., DL...; the time in days).
		/// </summary>
		private static ArrayList toMeasures(DataTable table, Guid patientId)
		{
			ArrayList measures = new ArrayList();
			foreach (DataRow row in table.Rows)
				measures.Add(new MeasureInfo(row));
			PatientInfo patient = Controller.CacheController.PatientCache.Get(patientId);
			MeasureInfo first = null, previous = null;
			foreach (MeasureInfo m in measures.Cast<MeasureInfo>().OrderBy(m => m.Datum))
			{
				if (patient != null && 0 < m.RzRARB)
					m.ASMM = BiaCalc.GetAsmmSergi(patient.GESCHLECHT, m.Groesse, m.Gewicht, m.RzRARB, m.XcRARB);
				if (0 < m.Groesse)
					m.FFMI = m.Ffm / (m.GroesseM * m.GroesseM);
				first = first ?? m;
				previous = previous ?? m;
				m.Dftage = (m.Datum.Date - first.Datum.Date).TotalDays;
				m.Dfgewicht = m.Gewicht - first.Gewicht;
				m.Dfbcm = m.Bcm - first.Bcm;
				m.Dfecm = m.Ecm - first.Ecm;
				m.Dfecw = m.Ecw - first.Ecw;
				m.Dftbw = m.Tbw - first.Tbw;
				m.Dfffm = m.Ffm - first.Ffm;
				m.Dfffm_std = m.Ffm_std - first.Ffm_std;
				m.Dffm = m.Fm - first.Fm;
				m.Dffm_std = m.Fm_std - first.Fm_std;
				m.Dltage = (m.Datum.Date - previous.Datum.Date).TotalDays;
				m.Dlgewicht = m.Gewicht - previous.Gewicht;
				m.Dlbcm = m.Bcm - previous.Bcm;
				m.Dlecm = m.Ecm - previous.Ecm;
				m.Dlecw = m.Ecw - previous.Ecw;
				m.Dltbw = m.Tbw - previous.Tbw;
				m.Dlffm = m.Ffm - previous.Ffm;
				m.Dlffm_std = m.Ffm_std - previous.Ffm_std;
				m.Dlfm = m.Fm - previous.Fm;
				m.Dlfm_std = m.Fm_std - previous.Fm_std;
				previous = m;
			}
			return measures;
		}
	}
}
