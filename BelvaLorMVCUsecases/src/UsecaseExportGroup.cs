/*
 * Writes a patient group to an Excel file through ExcelExporter. One of the two InitExport
 * overloads must be called before InternalExecute runs. Each overload clears the other source, so
 * the most recent call decides whether a new exporter is built from patients or a prepared
 * exporter is reused. Any existing target file is deleted before export starts.
 */
using System;
using System.IO;
using BelvaLor.Info;
using BelvaLor.Exchange;


namespace BelvaLor.MVC.Usecases
{
	public class UsecaseExportGroup : Usecase
	{
		private PatientsCollection _patients;
		private string _filename;
		private bool _doExportAnonym;
        private bool _calculateSegmentalMeasureWithSun;
		private ExcelExporter _excelExporter;

		public UsecaseExportGroup()
		{}

		protected override void InternalExecute()
		{
			// A null or empty name fails here, before any file is touched.
			if (string.IsNullOrEmpty(_filename))
				throw new ArgumentNullException("FileName", "Target filename ist not set.");
			
			// The old file is deleted first, so if the export fails afterwards, neither the old
			// nor a new file remains.
			if (File.Exists(_filename))
				File.Delete(_filename);

			// A prepared exporter takes precedence and needs no patients. It receives only the
			// anonymize flag; the file name and segmental flag are not passed to it.
			if (_excelExporter != null)
			{
				exportWithExistentExporter();
				return;
			}

			if (_patients == null)
			{
				throw new ArgumentNullException("PatientsCollection", "First load patients!");
			}

			ExcelExporter exporter;
			try
			{
				// The steps run in order: construct with the target and segmental flag, load the
				// patients, set anonymization, then start.
				exporter = new ExcelExporter(_filename, _calculateSegmentalMeasureWithSun);
				exporter.LoadExportPatients(_patients);
				exporter.DoAnonymize = _doExportAnonym;
                exporter.StartExport();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public void InitExport(PatientsCollection patients, string fileName, bool doAnonymize, bool calculateSegmentalMeasureWithSun)
		{
			_patients = patients;
			_excelExporter = null;
			_filename = fileName;
			_doExportAnonym = doAnonymize;
		    _calculateSegmentalMeasureWithSun = calculateSegmentalMeasureWithSun;
		}

		public void InitExport(ExcelExporter excelExporter, string fileName, bool doAnonymize, bool calculateSegmentalMeasureWithSun)
		{
			_excelExporter = excelExporter;
			_patients = null;
			_filename = fileName;
			_doExportAnonym = doAnonymize;
		    _calculateSegmentalMeasureWithSun = calculateSegmentalMeasureWithSun;
		}

		private void exportWithExistentExporter()
		{
			try
			{
				_excelExporter.DoAnonymize = _doExportAnonym;
				_excelExporter.StartExport();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
    }
}
