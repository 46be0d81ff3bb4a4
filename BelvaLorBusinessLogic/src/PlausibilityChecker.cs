using System;
using System.Globalization;
using BelvaLor.BusinessLogic.Calculation;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	public enum PlausibilityFieldsEnum
	{
		Height,
		Weight,
		SessionNo,
		Rz,
		Xc,
		RzXc,
		targetweight,
		Temperature,
		ProteinIntake,
		FluidIntake
	}

	public enum PlausibilityErrorTypeEnum
	{
		empty,
		NoDataEntered,
		NoMeasurement,
		invalid,
		toLow,
		toHigh,
		proportion,
		targetweight
	}

	/// <summary>
	/// A value that fails a plausibility check: the field, its channel, what is wrong and the limit
	/// it broke.
	/// </summary>
	public class PlausibilityException : Exception
	{
		/// <param name="isMandatory">Whether the field must be given at all.</param>
		public PlausibilityException(PlausibilityFieldsEnum field, Channel channel, PlausibilityErrorTypeEnum error, bool isMandatory)
			: this(field, channel, error, isMandatory, string.Empty)
		{
		}

		public PlausibilityException(PlausibilityFieldsEnum field, Channel channel, PlausibilityErrorTypeEnum error, bool isMandatory, string valueLimit)
			: base(string.Format("{0} {1}: {2} {3}", field, channel, error, valueLimit))
		{
			InvalidField = field;
			InvalidChannel = channel;
			BoundError = error;
			ValueLimit = valueLimit;
		}

		public PlausibilityFieldsEnum InvalidField { get; private set; }
		public Channel InvalidChannel { get; private set; }
		public PlausibilityErrorTypeEnum BoundError { get; private set; }
		public string ValueLimit { get; private set; }
	}

	/// <summary>
	/// The program's plausibility limits for what is typed in or imported; each check throws a
	/// PlausibilityException for a value outside them.
	/// </summary>
	public static class PlausibilityChecker
	{
		/// <summary>Height 50 to 250 cm.</summary>
		public static void CheckHeight(double height)
		{
			checkRange(PlausibilityFieldsEnum.Height, height, 50, 250);
		}

		/// <summary>Weight 10 to 350 kg.</summary>
		public static void CheckWeight(double weight)
		{
			checkRange(PlausibilityFieldsEnum.Weight, weight, 10, 350);
		}

		/// <summary>A target weight, where one is given, of 10 to 350 kg.</summary>
		public static void CheckTargetWeight(double targetWeight)
		{
			if (0 != targetWeight && (targetWeight < 10 || targetWeight > 350))
				throw new PlausibilityException(PlausibilityFieldsEnum.targetweight, Channel.Nothing, PlausibilityErrorTypeEnum.targetweight, false);
		}

		/// <summary>Body temperature 34 to 43 °C.</summary>
		public static void CheckBodytemperature(double temperature)
		{
			checkRange(PlausibilityFieldsEnum.Temperature, temperature, 34, 43);
		}

		/// <summary>Protein intake 0 to 5 g per kg and day.</summary>
		public static void CheckProteinzufuhr(double proteinIntake)
		{
			checkRange(PlausibilityFieldsEnum.ProteinIntake, proteinIntake, 0, 5);
		}

		/// <summary>Fluid intake 0 to 100 ml per kg and day.</summary>
		public static void CheckTrinkvolumen(double fluidIntake)
		{
			checkRange(PlausibilityFieldsEnum.FluidIntake, fluidIntake, 0, 100);
		}

		/// <summary>
		/// Resistance 100 to 1500 Ohm, reactance 5 to 200 Ohm, and a phase angle of 1° to 20° between
		/// them. A channel without values passes unless it <paramref name="mustHave"/> them.
		/// </summary>
		public static void CheckRzXcPlausibility(int rz, int xc, Channel channel, bool mustHave)
		{
			if (0 >= rz && 0 >= xc)
			{
				if (mustHave)
					throw new PlausibilityException(PlausibilityFieldsEnum.RzXc, channel, PlausibilityErrorTypeEnum.empty, true);
				return;
			}
			checkRange(PlausibilityFieldsEnum.Rz, channel, rz, 100, 1500);
			checkRange(PlausibilityFieldsEnum.Xc, channel, xc, 5, 200);
			double pa = BiaCalc.GetPa(rz, xc);
			if (pa < 1 || pa > 20)
				throw new PlausibilityException(PlausibilityFieldsEnum.RzXc, channel, PlausibilityErrorTypeEnum.proportion, mustHave);
		}

		private static void checkRange(PlausibilityFieldsEnum field, double value, double min, double max)
		{
			checkRange(field, Channel.Nothing, value, min, max);
		}

		private static void checkRange(PlausibilityFieldsEnum field, Channel channel, double value, double min, double max)
		{
			if (value < min)
				throw new PlausibilityException(field, channel, PlausibilityErrorTypeEnum.toLow, true, min.ToString(CultureInfo.CurrentCulture));
			if (value > max)
				throw new PlausibilityException(field, channel, PlausibilityErrorTypeEnum.toHigh, true, max.ToString(CultureInfo.CurrentCulture));
		}
	}
}
