/*
 * Translates text keys through a CTALManager that must first be supplied with Init. Until then,
 * and whenever a translation is empty or fails, a key comes back in brackets. It also builds the
 * hint naming the source of the normal ranges.
 */
using System;
using BelvaLor.Info;
using TALManager;

namespace BelvaLor.Helpers
{
	public static class TextHelper
	{
		private static CTALManager _talm;

		public static void Init(CTALManager talm) => _talm = talm;

		public static string GetHintForNormalrangeSource(PatientInfo patientInfo, bool isforPrint = false, string seperator = ": ")
		{
			var normalrange = getText(patientInfo, isforPrint, "Report.Measure.Normalranges");
			var sortHintByMode = GetSortHintForNormalrangeSource(patientInfo, isforPrint);

			return normalrange + seperator + sortHintByMode;
		}
		
		public static string GetSortHintForNormalrangeSource(PatientInfo patientInfo, bool isforPrint = false, bool isShownWhenDefault = true)
		{
			// The default source is "NVS II". It becomes "manuell" when the BCM setting is on, or
			// when the patient has a manual target weight with a positive lower bound. Otherwise
			// it is blanked when isShownWhenDefault is false.
			var sortHintByMode = "NVS II";
			if (Kernel.Settings.SettingsControler.Instance.Settings.CountBcm || (1 == patientInfo.ManualTargetWeight && 0 < patientInfo.TargetWeightFrom))
				sortHintByMode = "manuell";
			else if (!isShownWhenDefault)
				sortHintByMode = "";

			return sortHintByMode;
		}

		public static string GetText(PatientInfo patientInfo, string text, bool isForPrint) => getText(patientInfo, isForPrint, text);

		private static string getText(PatientInfo patientInfo, bool isforPrint, string text)
		{
			var t = string.Empty;
			try
			{
				if (_talm != null)
				{
					//Get language to use
					if (patientInfo == null)
					{
						//Taking cultureinfo from the default
						var lng = Kernel.Settings.SettingsControler.Instance.Settings.DefaultLanguage;
						t = _talm.Translate(text, lng);
					}
					else
					{
						// The print language is converted to the manager's format, e.g. "de-DE"
						// becomes "de_DE".
						if (isforPrint) t = _talm.Translate(text, patientInfo.PRINT_LANG.Replace('-', '_'));
						else t = _talm[text];
					}
				}
			}
			catch { }
			finally
			{
				// This runs on every path, including exceptions and a missing manager, so the key
				// "X" with no translation returns "[X]".
				if (t == null || t.Length == 0) t = string.Format("[{0}]", text);
			}

			return t;
		}
	}
}
