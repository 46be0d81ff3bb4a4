using System;
using System.Data;
using System.Data.OleDb;
using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// The reference ranges of the result bars: the barsetting row of the value and sex, fitted to
	/// the patient where the reference depends on height or age.
	/// </summary>
	public static class BarHelper
	{
		public static BarSettingInfo GetFFM_FMSettings(SexEnum sex, double ffm_fm)
		{
			return get("FFM_FM", sex);
		}

		/// <summary>
		/// The row holds the body cell mass index; the limits become kg for the height.
		/// </summary>
		public static BarSettingInfo GetBcmSettings(SexEnum sex, int height, int age, double bcm, ref string hint)
		{
			BarSettingInfo info = get("BCM", sex);
			double square = Math.Pow(height / 100.0, 2);
			info.LimitLow *= square;
			info.LimitHigh *= square;
			info.Max = Math.Ceiling(Math.Max(info.LimitHigh * 1.5, bcm));
			info.WasSpecialized = true;
			hint = string.Format("{0:N1} - {1:N1} kg", info.LimitLow, info.LimitHigh);
			return info;
		}

		public static BarSettingInfo GetCellshareSettings(SexEnum sex, int age, double cellshare)
		{
			return get("CELLSHARE", sex);
		}

		public static BarSettingInfo GetPASettings(SexEnum sex, double pa, int age, double bmi)
		{
			return get("PA", sex);
		}

		public static BarSettingInfo GetEcwSettings(SexEnum sex, int age, double ecwPercent)
		{
			return get("ECW", sex);
		}

		/// <summary>
		/// The fat mass, kg, at the healthy fat shares for sex and age (Gallagher et al. 2000) of the
		/// weight at BMI 22 for the height.
		/// </summary>
		public static BarSettingInfo GetFMSettings(PatientInfo patient, int age, int height, double fm)
		{
			BarSettingInfo info = get("FM", patient.GESCHLECHT);
			double weight = 22 * Math.Pow(height / 100.0, 2);
			info.LimitLow = weight * Calculation.Utils.GetMinFmPercent(patient.GESCHLECHT, age) / 100;
			info.LimitHigh = weight * Calculation.Utils.GetMaxFmPercent(patient.GESCHLECHT, age) / 100;
			info.Max = Math.Ceiling(Math.Max(info.LimitHigh * 2, fm));
			info.WasSpecialized = true;
			return info;
		}

		/// <summary>
		/// The waist thresholds of BellyLengthController; a single target (the lower one) with
		/// <paramref name="singleTarget"/>.
		/// </summary>
		public static BarSettingInfo GetBellylengthSettings(SexEnum sex, int age, int bellyLength, bool singleTarget)
		{
			BarSettingInfo info = get("BELLYLENGTH", sex);
			info.LimitLow = singleTarget ? 0 : BellyLengthController.GetBellyLow(sex, age);
			info.LimitHigh = singleTarget ? 0 : BellyLengthController.GetBellyHigh(sex, age);
			info.Target = singleTarget ? BellyLengthController.GetBellyLow(sex, age) : 0;
			info.Max = Math.Max(info.Max, bellyLength);
			info.WasSpecialized = true;
			return info;
		}

		private static BarSettingInfo get(string name, SexEnum sex)
		{
			using (OleDbCommand command = new OleDbCommand("SELECT * FROM barsetting WHERE barsetting_key = @key"))
			{
				command.Parameters.AddWithValue("@key", name + (SexEnum.Male == sex ? "_M" : "_F"));
				DataTable table = OleDbStaticHelper.GetInstance().GetData(command);
				return new BarSettingInfo(table.Rows[0]);
			}
		}
	}
}
