using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// The values of one measurement that a target weight is computed from.
	/// </summary>
	public class FormulaInfo
	{
		public double Alter { get; set; }
		public SexEnum Geschlecht { get; set; }
		public double Gewicht { get; set; }
		public int Groesse { get; set; }
		/// <summary>Reactance at 50 kHz, Ohm.</summary>
		public int Xc5 { get; set; }
		/// <summary>Resistance at 50 kHz, Ohm.</summary>
		public int Z8K50 { get; set; }
	}

	public static class Formula
	{
		public static double CalcTargetWeight(FormulaInfo info)
		{
			return Calculation.Utils.GetZielWeight(info.Alter, info.Geschlecht, info.Groesse, info.Gewicht, info.Z8K50, info.Xc5, Calculation.Utils.IsTbw2());
		}

		public static double CalcBMI(double heightCm, double weight)
		{
			return Calculation.BiaCalc.GetBmi((int)heightCm, weight);
		}
	}
}
