using System;
using System.Data;
using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// The analysis database the program works with: its measurements and the countries in it.
	/// </summary>
	public class AnalysisMeasure
	{
		private static readonly AnalysisMeasure sm_instance = new AnalysisMeasure();
		private AnalysisMeasureDataProvider _provider;
		private string _fileName;

		public static AnalysisMeasure Instance
		{
			get { return sm_instance; }
		}

		/// <summary>
		/// Opens the analysis database; false when it can't be opened.
		/// </summary>
		public bool Init(string fileName)
		{
			return Init(fileName, false);
		}

		/// <summary>
		/// Opens the analysis database; an open one is kept unless <paramref name="reload"/> asks to
		/// read it again.
		/// </summary>
		public bool Init(string fileName, bool reload)
		{
			if (_provider != null && !reload && fileName == _fileName)
				return true;
			try
			{
				_provider = new AnalysisMeasureDataProvider(fileName);
				_fileName = fileName;
				return true;
			}
			catch (Exception ex)
			{
				Core.Logging.Logger.Instance.Write("AnalysisMeasure.Init", ex);
				return false;
			}
		}

		/// <summary>
		/// Reads the open analysis database again.
		/// </summary>
		public void Reinit()
		{
			Init(_fileName, true);
		}

		public DataTable ListMeasuresAsTable()
		{
			return _provider.ListAsTable();
		}

		public DataTable ListCountries()
		{
			return _provider.Countries;
		}

		/// <summary>
		/// Whether the database holds a measurement with the same key.
		/// </summary>
		public bool ExistMeasure(AnalysisMeasureInfo measure)
		{
			foreach (DataRow row in _provider.ListAsTable().Rows)
				if (string.Equals(Utils.Converter.ToString(row["measure_guid"]), measure.Measure_Guid, StringComparison.OrdinalIgnoreCase))
					return true;
			return false;
		}

		public bool CreateMeasures(AnalysisMeasureCollection measures)
		{
			return _provider.Create(measures);
		}
	}
}
