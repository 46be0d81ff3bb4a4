using System;

namespace BelvaLor.Exchange.Excel
{
	public abstract partial class Importer
	{
		/// <summary>
		/// A spreadsheet import where the import forms hold one of the program's importers: it runs
		/// this importer, with its events, and keeps the rows it could not use as its errors.
		/// </summary>
		public static implicit operator Exchange.Importer(Importer importer)
		{
			return new ProgramImporter(importer);
		}

		private class ProgramImporter : Exchange.Importer
		{
			private readonly Importer _importer;

			public ProgramImporter(Importer importer) : base(importer.UseSun, importer.DefaultPrintLanguage)
			{
				_importer = importer;
			}

			public override event EventHandler OnPatientImportedEvent
			{
				add { _importer.OnPatientImportedEvent += value; }
				remove { _importer.OnPatientImportedEvent -= value; }
			}

			public override event EventHandler OnMeasurementImportedEvent
			{
				add { _importer.OnMeasurementImportedEvent += value; }
				remove { _importer.OnMeasurementImportedEvent -= value; }
			}

			public override int RecordsToImport
			{
				get { return _importer.RecordsToImport; }
			}

			public override void Execute()
			{
				try
				{
					_importer.Execute();
				}
				finally
				{
					foreach (XlsError error in _importer._errorList)
						_errorList.Add(string.Format("{0}: {1}, {2} - {3}", error.RowNr, error.Name, error.Vorname, error.Message));
				}
			}

			public override void Dispose()
			{
				_importer.Dispose();
			}
		}
	}
}
