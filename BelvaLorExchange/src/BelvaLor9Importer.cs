using System;
using BelvaLor.BusinessLogic;
using BelvaLor.Core;
using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.Exchange
{
	/// <summary>
	/// Imports the patients, with their measurements, of another database of the program's own
	/// version. A patient keeps its category where the target has it, else it goes into the root.
	/// A patient whose id the target holds already is left out, unless the ids are ignored; then
	/// it comes in as a new patient.
	/// </summary>
	public class BelvaLor9Importer : Importer
	{
		private readonly string _connectionString;
		private readonly bool _ignorePatientId;
		private PatientsCollection _patients;

		public override event EventHandler OnPatientImportedEvent;
		public override event EventHandler OnMeasurementImportedEvent;

		public BelvaLor9Importer(bool useSun, string filename, string defaultPrintLanguage, bool ignorePatientId) : base(useSun, defaultPrintLanguage)
		{
			_connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + filename;
			_ignorePatientId = ignorePatientId;
		}

		public override int RecordsToImport
		{
			get { return readPatients().Count; }
		}

		/// <summary>
		/// The source's patients with their measurements, read once.
		/// </summary>
		private PatientsCollection readPatients()
		{
			if (_patients != null)
				return _patients;
			string own = OleDbStaticHelper.GetInstance().ConnectionString;
			try
			{
				OleDbStaticHelper.GetInstance().CloseConnection();
				OleDbStaticHelper.GetInstance().ConnectionString = _connectionString;
				_patients = new PatientDataProvider().List(true);
			}
			catch (Exception ex) when (!(ex is BelvaLorException))
			{
				throw new WrongDbException();
			}
			finally
			{
				OleDbStaticHelper.GetInstance().CloseConnection();
				OleDbStaticHelper.GetInstance().ConnectionString = own;
			}
			return _patients;
		}

		public override void Execute()
		{
			Initialize();
			PatientDataProvider target = new PatientDataProvider();
			foreach (PatientInfo patient in readPatients())
			{
				if (_cancelImport)
					return;
				if (!_ignorePatientId && PatientManager.GetPatientById(patient.PATIENT_ID) != null)
					continue;
				Licensing.DemoController.CheckCreatePatient();
				if (Guid.Empty == existCategory(patient.GRUPPE_ID))
					patient.GRUPPE_ID = ROOT_PK;
				foreach (MeasureInfo measure in patient.MeasureList)
				{
					Recalculation.Recalculate(patient, measure, _calculateSegmentalMeasureWithSun);
					OnMeasurementImportedEvent?.Invoke(measure, EventArgs.Empty);
				}
				target.Create(patient);
				OnPatientImportedEvent?.Invoke(patient, EventArgs.Empty);
			}
		}
	}
}
