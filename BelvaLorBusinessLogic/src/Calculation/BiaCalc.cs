using System;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic.Calculation
{
	/// <summary>
	/// The published equations that turn a whole-body measurement at 50 kHz (resistance R and
	/// reactance Xc in Ohm), height (cm), weight (kg), age (years) and sex into body composition.
	/// </summary>
	public static class BiaCalc
	{
		/// <summary>
		/// Phase angle in degrees: arctan(Xc / R).
		/// </summary>
		public static double GetPa(double rz, double xc)
		{
			return 0 < rz ? Math.Atan(xc / rz) * 180.0 / Math.PI : 0;
		}

		/// <summary>
		/// Body mass index (WHO): weight / height², kg/m².
		/// </summary>
		public static double GetBmi(int heightCm, double weight)
		{
			double height = heightCm / 100.0;
			return 0 < height ? weight / (height * height) : 0;
		}

		/// <summary>
		/// Total body water, litres. Kushner RF, Schoeller DA. Estimation of total body water by
		/// bioelectrical impedance analysis. Am J Clin Nutr 1986;44:417-24:
		/// men 0.396 H²/R + 0.143 W + 8.399, women 0.382 H²/R + 0.105 W + 8.315.
		/// </summary>
		public static double GetTbwKushner(SexEnum sex, int heightCm, double weight, double rz)
		{
			double index = impedanceIndex(heightCm, rz);
			return SexEnum.Male == sex
				? 0.396 * index + 0.143 * weight + 8.399
				: 0.382 * index + 0.105 * weight + 8.315;
		}

		/// <summary>
		/// Total body water, litres. Sun SS et al. Development of bioelectrical impedance analysis
		/// prediction equations for body composition with the use of a multicomponent model for use in
		/// epidemiologic surveys. Am J Clin Nutr 2003;77:331-40:
		/// men 1.203 + 0.449 H²/R + 0.176 W, women 3.747 + 0.450 H²/R + 0.113 W.
		/// </summary>
		public static double GetTbwSun(SexEnum sex, int heightCm, double weight, double rz)
		{
			double index = impedanceIndex(heightCm, rz);
			return SexEnum.Male == sex
				? 1.203 + 0.449 * index + 0.176 * weight
				: 3.747 + 0.450 * index + 0.113 * weight;
		}

		/// <summary>
		/// Fat-free mass, kg. Sun SS et al., Am J Clin Nutr 2003;77:331-40:
		/// men -10.678 + 0.652 H²/R + 0.262 W + 0.015 R, women -9.529 + 0.696 H²/R + 0.168 W + 0.016 R.
		/// </summary>
		public static double GetFfmSun(SexEnum sex, int heightCm, double weight, double rz)
		{
			double index = impedanceIndex(heightCm, rz);
			return SexEnum.Male == sex
				? -10.678 + 0.652 * index + 0.262 * weight + 0.015 * rz
				: -9.529 + 0.696 * index + 0.168 * weight + 0.016 * rz;
		}

		/// <summary>
		/// Fat-free mass, kg. Kyle UG et al. Single prediction equation for bioelectrical impedance
		/// analysis in adults aged 20-94 years. Nutrition 2001;17:248-53 (Geneva equation):
		/// -4.104 + 0.518 H²/R + 0.231 W + 0.130 Xc + 4.229 sex (men 1, women 0).
		/// </summary>
		public static double GetFfmKyle(SexEnum sex, int heightCm, double weight, double rz, double xc)
		{
			return -4.104 + 0.518 * impedanceIndex(heightCm, rz) + 0.231 * weight + 0.130 * xc + (SexEnum.Male == sex ? 4.229 : 0);
		}

		/// <summary>
		/// Extracellular water, litres. Sergi G et al. Accuracy of bioelectrical impedance analysis in
		/// estimation of extracellular space in healthy subjects and in fluid retention states. Ann
		/// Nutr Metab 1994;38:158-65: -5.22 + 0.20 H²/R + 0.005 H²/Xc + 0.08 W + 1.9 + 1.86 sex (men 1, women 0).
		/// </summary>
		public static double GetEcwSergi(SexEnum sex, int heightCm, double weight, double rz, double xc)
		{
			double reactanceIndex = 0 < xc ? heightCm * (double)heightCm / xc : 0;
			return -5.22 + 0.20 * impedanceIndex(heightCm, rz) + 0.005 * reactanceIndex + 0.08 * weight + 1.9 + (SexEnum.Male == sex ? 1.86 : 0);
		}

		/// <summary>
		/// Skeletal muscle mass, kg. Janssen I et al. Estimation of skeletal muscle mass by
		/// bioelectrical impedance analysis. J Appl Physiol 2000;89:465-71:
		/// 0.401 H²/R + 3.825 sex (men 1, women 0) - 0.071 age + 5.102.
		/// </summary>
		public static double GetSmmJanssen(SexEnum sex, int heightCm, double rz, int age)
		{
			return 0.401 * impedanceIndex(heightCm, rz) + (SexEnum.Male == sex ? 3.825 : 0) - 0.071 * age + 5.102;
		}

		/// <summary>
		/// Appendicular skeletal muscle mass, kg. Sergi G et al. Assessing appendicular skeletal
		/// muscle mass with bioelectrical impedance analysis in free-living Caucasian older adults.
		/// Clin Nutr 2015;34:667-73: -3.964 + 0.227 H²/R + 0.095 W + 1.384 sex (men 1, women 0) +
		/// 0.064 Xc.
		/// </summary>
		public static double GetAsmmSergi(SexEnum sex, int heightCm, double weight, double rz, double xc)
		{
			return -3.964 + 0.227 * impedanceIndex(heightCm, rz) + 0.095 * weight + (SexEnum.Male == sex ? 1.384 : 0) + 0.064 * xc;
		}

		/// <summary>
		/// Body cell mass, kg, from the intracellular water: body cells are 70 % water (Moore FD et
		/// al. The body cell mass and its supporting environment. Philadelphia: Saunders, 1963).
		/// </summary>
		public static double GetBcm(double icw)
		{
			return icw / 0.70;
		}

		/// <summary>
		/// Resting energy expenditure, kcal/day. Cunningham JJ. A reanalysis of the factors
		/// influencing basal metabolic rate in normal adults. Am J Clin Nutr 1980;33:2372-4:
		/// 500 + 22 FFM.
		/// </summary>
		public static double GetBmr(double ffm)
		{
			return 500 + 22 * ffm;
		}

		/// <summary>
		/// The impedance index H²/R, cm²/Ohm.
		/// </summary>
		private static double impedanceIndex(int heightCm, double rz)
		{
			return heightCm * (double)heightCm / rz;
		}
	}
}
