using System;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using BelvaLor.Licensing;

namespace BelvaLor.BusinessLogic.Calculation
{
	public static class Utils
	{
		/// <summary>
		/// Whether water and fat-free mass come from Sun et al. 2003 (the setting
		/// CalculateSegmentalMeasureWithSun) instead of Kushner and Schoeller 1986 and Kyle et al. 2001.
		/// </summary>
		public static bool IsTbw2()
		{
			return SettingsControler.Instance.Settings.CalculateSegmentalMeasureWithSun;
		}

		/// <summary>
		/// Whether the licence holds measurement corrections.
		/// </summary>
		public static bool IsCorrectionRegistered()
		{
			return LicenseController.Licenser.LicenseData.Correction;
		}

		/// <summary>
		/// The lower bound of the healthy body fat share, %. Gallagher D et al. Healthy percentage
		/// body fat ranges: an approach for developing guidelines based on body mass index. Am J Clin
		/// Nutr 2000;72:694-701 (ages 20-39, 40-59, 60-79): women 21, 23, 24; men 8, 11, 13.
		/// </summary>
		public static double GetMinFmPercent(SexEnum sex, int age)
		{
			return SexEnum.Male == sex ? byAge(age, 8, 11, 13) : byAge(age, 21, 23, 24);
		}

		/// <summary>
		/// The upper bound of the healthy body fat share, % (Gallagher et al. 2000): women 33, 34, 36;
		/// men 20, 22, 25.
		/// </summary>
		public static double GetMaxFmPercent(SexEnum sex, int age)
		{
			return SexEnum.Male == sex ? byAge(age, 20, 22, 25) : byAge(age, 33, 34, 36);
		}

		private static double byAge(int age, double young, double middle, double old)
		{
			return age < 40 ? young : age < 60 ? middle : old;
		}

		/// <summary>
		/// The highest healthy weight, kg: with a measurement, its fat-free mass at the upper healthy
		/// fat share; without one, <paramref name="targetBmi"/> (when <paramref name="useTargetBmi"/>)
		/// or the upper desirable BMI for the age (National Research Council. Diet and health.
		/// Washington: National Academy Press, 1989: 19-24 years 24, 25-34 25, 35-44 26, 45-54 27,
		/// 55-64 28, from 65 29) times the height squared.
		/// </summary>
		public static double GetMaxGew(MeasureInfo measure, SexEnum sex, int age, double heightCm, double targetBmi, bool useTargetBmi)
		{
			if (measure != null)
				return measure.Ffm / (1 - GetMaxFmPercent(sex, age) / 100.0);
			double bmi = useTargetBmi ? targetBmi
				: age < 25 ? 24 : age < 35 ? 25 : age < 45 ? 26 : age < 55 ? 27 : age < 65 ? 28 : 29;
			return bmi * Math.Pow(heightCm / 100.0, 2);
		}

		/// <summary>
		/// The target weight, kg: the fat-free mass from the measurement at the middle of the healthy
		/// fat share for sex and age (Gallagher et al. 2000).
		/// </summary>
		public static double GetZielWeight(double age, SexEnum sex, int heightCm, double weight, double rz, double xc, bool useSun)
		{
			if (0 >= rz)
				return 0;
			double ffm = useSun ? BiaCalc.GetFfmSun(sex, heightCm, weight, rz) : BiaCalc.GetFfmKyle(sex, heightCm, weight, rz, xc);
			double fatShare = (GetMinFmPercent(sex, (int)age) + GetMaxFmPercent(sex, (int)age)) / 200.0;
			return ffm / (1 - fatShare);
		}
	}
}
