using BelvaLor.BusinessLogic;
using BelvaLor.Kernel.Settings;
using BelvaLor.Utils;

namespace BelvaLor.Controler
{
	/// <summary>
	/// Chooses the analysis database that the CRD analysis compares with.
	/// </summary>
	public static class CRDAnalysisControler
	{
		/// <summary>
		/// Makes a new, empty analysis database (the program's embedded one) and works with it.
		/// </summary>
		public static bool CreateAnalysisDB(string fileName)
		{
			SerializationHelper.WriteEmbeddedFile("analysis.dat", fileName);
			if (!SwitchToChoosenDB(fileName))
				return false;
			SettingsControler.Instance.Settings.AnalysisDbPathName = fileName;
			return true;
		}

		/// <summary>
		/// Works with the analysis database; false when it can't be read.
		/// </summary>
		public static bool SwitchToChoosenDB(string fileName)
		{
			return AnalysisMeasure.Instance.Init(fileName, true);
		}
	}
}
