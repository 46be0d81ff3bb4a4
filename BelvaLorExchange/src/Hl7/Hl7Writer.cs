/*
 * Builds one HL7 message file in three steps that the caller must keep in order. LoadHl7HeaderData
 * and LoadExportPatientWithMeasure fill the fields, then StartExport joins what Segments yields
 * and writes it. If the patient and measurement are not loaded, building the segments fails on
 * null. Segments is virtual and msh, pid, pv1 and timestamp are protected, so a subclass such as
 * Hl7WriterForMdm can emit another segment list from the same loaded data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;

namespace BelvaLor.Exchange.Hl7
{
	/// <summary>
	/// Writes the results of a measurement as an HL7 v2.5 result message (ORU^R01): MSH, PID, PV1,
	/// OBR, one numeric OBX per result and one OBX that refers to the PDF report. Segments end with
	/// a carriage return.
	/// </summary>
	public class Hl7Writer
	{
		private readonly string _fileName;
		/// <summary>
		/// Goes into MSH-7 as the message time and into MSH-10 as the control id, and into OBR-2 as
		/// well.
		/// </summary>
		private readonly string _messageControlId;
		private readonly bool _countBcm;
		private string _version, _sendingApplication, _sendingFacility, _receivingApplication, _receivingFacility;
		protected PatientInfo _patient;
		protected MeasureInfo _measure;
		protected string _pdfFile;
		private string _visitId;
		private Hl7FileEncoding _encoding;

		/// <param name="messageControlId">MSH-10, which also dates the message (yyyyMMddHHmmss).</param>
		/// <param name="countBcm">Whether the body cell mass is reported.</param>
		public Hl7Writer(string fileName, string messageControlId, bool countBcm)
		{
			_fileName = fileName;
			_messageControlId = messageControlId;
			_countBcm = countBcm;
		}

		public void LoadHl7HeaderData(string version, string sendingApplication, string sendingFacility, string receivingApplication, string receivingFacility)
		{
			_version = version;
			_sendingApplication = sendingApplication;
			_sendingFacility = sendingFacility;
			_receivingApplication = receivingApplication;
			_receivingFacility = receivingFacility;
		}

		public void LoadExportPatientWithMeasure(PatientInfo patient, MeasureInfo measure, string pdfFile, string visitId, Hl7FileEncoding encoding)
		{
			_patient = patient;
			_measure = measure;
			_pdfFile = pdfFile;
			_visitId = visitId;
			_encoding = encoding;
		}

		public void StartExport()
		{
			StringBuilder message = new StringBuilder();
			foreach (string segment in Segments())
				message.Append(segment).Append('\r');
			// Overwrites the file; UTF8 is written without a byte order mark, and every other
			// setting as code page 1252.
			File.WriteAllText(_fileName, message.ToString(), Hl7FileEncoding.UTF8 == _encoding ? new UTF8Encoding(false) : Encoding.GetEncoding(1252));
		}

		protected virtual IEnumerable<string> Segments()
		{
			yield return msh("ORU^R01");
			yield return pid();
			yield return pv1();
			yield return string.Format("OBR|1|{0}||BIA^Bioimpedanzanalyse|||{1}", _messageControlId, timestamp(_measure.Datum));
			// Set IDs count from 1: eight results, then BCM as 9 when counted, then the report,
			// when a PDF path is set, as 9 or 10.
			int id = 0;
			yield return obx(++id, "HEIGHT", "Größe", _measure.Groesse, "cm");
			yield return obx(++id, "WEIGHT", "Gewicht", _measure.Gewicht, "kg");
			yield return obx(++id, "BMI", "BMI", _measure.Bmi, "kg/m2");
			yield return obx(++id, "PA", "Phasenwinkel", _measure.PaRARB, "°");
			yield return obx(++id, "TBW", "Körperwasser", _measure.Tbw, "l");
			yield return obx(++id, "ECW", "Extrazelluläres Wasser", _measure.Ecw, "l");
			yield return obx(++id, "FFM", "Magermasse", _measure.Ffm, "kg");
			yield return obx(++id, "FM", "Fettmasse", _measure.Fm, "kg");
			if (_countBcm)
				yield return obx(++id, "BCM", "Körperzellmasse", _measure.Bcm, "kg");
			if (!string.IsNullOrEmpty(_pdfFile))
				yield return string.Format("OBX|{0}|RP|REPORT^Bericht||{1}||||||F", ++id, _pdfFile);
		}

		protected string msh(string messageType)
		{
			// MSH-12 is fixed at 2.5; the version passed to LoadHl7HeaderData goes nine fields
			// later, into MSH-21.
			return string.Format("MSH|^~\\&|{0}|{1}|{2}|{3}|{4}||{5}|{6}|P|2.5|||||||||{7}",
				_sendingApplication, _sendingFacility, _receivingApplication, _receivingFacility, _messageControlId, messageType, _messageControlId, _version);
		}

		protected string pid()
		{
			// An empty HL7 patient id falls back to the GDT import reference; any sex other than
			// Male becomes F.
			string id = string.IsNullOrEmpty(_patient.Hl7PatientID) ? _patient.GdtImportReference : _patient.Hl7PatientID;
			return string.Format("PID|1|{0}|||{1}^{2}||{3}|{4}", id, _patient.NAME, _patient.VORNAME,
				_patient.GEB_DATUM.ToString("yyyyMMdd", CultureInfo.InvariantCulture), SexEnum.Male == _patient.GESCHLECHT ? "M" : "F");
		}

		protected string pv1()
		{
			return "PV1|1|I|||||||||||||||||" + _visitId;
		}

		protected static string timestamp(DateTime date)
		{
			return date.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
		}

		private static string obx(int id, string code, string text, double value, string unit)
		{
			// Invariant culture and one decimal, so 23.456 becomes 23.5 with a point whatever the
			// machine's locale.
			return string.Format(CultureInfo.InvariantCulture, "OBX|{0}|NM|{1}^{2}||{3:0.0}|{4}|||||F", id, code, text, value, unit);
		}
	}
}
