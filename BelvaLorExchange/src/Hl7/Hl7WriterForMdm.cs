using System;
using System.Collections.Generic;
using System.IO;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;

namespace BelvaLor.Exchange.Hl7
{
	/// <summary>
	/// Writes the PDF report of a measurement as an HL7 v2.5 document message (MDM^T02): MSH, EVN,
	/// PID, PV1, TXA and an OBX that holds the report Base64-encoded (MDM) or refers to its file
	/// (MDM_EXTERNAL_DOCUMENTS).
	/// </summary>
	public class Hl7WriterForMdm : Hl7Writer
	{
		private Hl7Exporttype _exportType;

		public Hl7WriterForMdm(string fileName, string messageControlId, bool countBcm)
			: base(fileName, messageControlId, countBcm)
		{
		}

		public void LoadExportPatientWithMeasure(PatientInfo patient, MeasureInfo measure, string pdfFile, string visitId, Hl7FileEncoding encoding, Hl7Exporttype exportType)
		{
			LoadExportPatientWithMeasure(patient, measure, pdfFile, visitId, encoding);
			_exportType = exportType;
		}

		protected override IEnumerable<string> Segments()
		{
			string now = timestamp(DateTime.Now);
			yield return msh("MDM^T02");
			yield return "EVN|T02|" + now;
			yield return pid();
			yield return pv1();
			yield return string.Format("TXA|1|BIA|AP|{0}||||||||{1}|||||AU", timestamp(_measure.Datum), Path.GetFileName(_pdfFile));
			if (Hl7Exporttype.MDM_EXTERNAL_DOCUMENTS == _exportType)
				yield return string.Format("OBX|1|RP|REPORT^Bericht||{0}||||||F", _pdfFile);
			else
				yield return string.Format("OBX|1|ED|REPORT^Bericht||^application^pdf^Base64^{0}||||||F", Convert.ToBase64String(File.ReadAllBytes(_pdfFile)));
		}
	}
}
