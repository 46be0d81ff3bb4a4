namespace BelvaLor.BusinessLogic.Calculation
{
	/// <summary>
	/// Laboratory values from mg/dl to mmol/l, by the molar masses: cholesterol 386.65 g/mol (mg/dl
	/// divided by 38.67), triglycerides as triolein 885.7 g/mol (by 88.57), glucose 180.16 g/mol (by
	/// 18.016).
	/// </summary>
	public static class UnitConverter
	{
		public static double Cholesterin_mg2mmol(double mgPerDl)
		{
			return mgPerDl / 38.67;
		}

		public static double HdlCholesterin_mg2mmol(double mgPerDl)
		{
			return Cholesterin_mg2mmol(mgPerDl);
		}

		public static double Triglyceride_mg2mmol(double mgPerDl)
		{
			return mgPerDl / 88.57;
		}

		public static double Bloodsugar_mg2mmol(double mgPerDl)
		{
			return mgPerDl / 18.016;
		}
	}
}
