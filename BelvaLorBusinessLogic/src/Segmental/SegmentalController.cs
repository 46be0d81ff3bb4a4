using System;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic.Segmental
{
	/// <summary>
	/// Body composition of the arms, legs and trunk from the six segmental measurements.
	/// </summary>
	public static class SegmentalController
	{
		// Segment lengths as fractions of the height, from the landmark heights of Drillis R,
		// Contini R. Body segment parameters. New York University, 1966 (shoulder 0.818, wrist 0.485,
		// hip 0.530, ankle 0.039).
		private const double ARM_LENGTH = 0.333;
		private const double LEG_LENGTH = 0.491;
		private const double TRUNK_LENGTH = 0.288;

		// Segment masses as fractions of the body weight (Dempster WT. Space requirements of the
		// seated operator. WADC TR 55-159, 1955): arm with hand 0.050, leg with foot 0.161, trunk with
		// head 0.578.
		private const double ARM_MASS = 0.050;
		private const double LEG_MASS = 0.161;
		private const double TRUNK_MASS = 0.578;

		/// <summary>
		/// Splits the measurement's fat-free mass, fat and body cell mass over the segments. The
		/// resistance of each segment comes from the six channels (arm to arm, leg to leg, and the
		/// four arm-to-leg paths, each the sum of the segments it crosses); the fat-free mass of a
		/// segment follows its conductive volume L²/R (Organ LW et al. Segmental bioelectrical
		/// impedance analysis: theory and application of a new technique. J Appl Physiol
		/// 1994;77:98-112). False when a channel is missing or the segments don't resolve.
		/// </summary>
		public static bool CalcSegments(PatientInfo patient, MeasureInfo measure, ref SegmentalValues values)
		{
			double rARB = measure.RzRARB, rALA = measure.RzRALA, rBLB = measure.RzRBLB;
			double rALB = measure.RzRALB, rLALB = measure.RzLALB;
			if (0 >= rARB || 0 >= rALA || 0 >= rBLB || 0 >= rALB || 0 >= rLALB || 0 >= measure.Ffm)
				return false;

			double rightArm = (rALA + rALB - rLALB) / 2;
			double leftArm = rALA - rightArm;
			double rightLeg = (rBLB + rARB - rALB) / 2;
			double leftLeg = rBLB - rightLeg;
			double trunk = rARB - rightArm - rightLeg;
			if (0 >= rightArm || 0 >= leftArm || 0 >= rightLeg || 0 >= leftLeg || 0 >= trunk)
				return false;

			double height = measure.Groesse;
			double[] volumes =
			{
				Math.Pow(ARM_LENGTH * height, 2) / rightArm,
				Math.Pow(ARM_LENGTH * height, 2) / leftArm,
				Math.Pow(LEG_LENGTH * height, 2) / rightLeg,
				Math.Pow(LEG_LENGTH * height, 2) / leftLeg,
				Math.Pow(TRUNK_LENGTH * height, 2) / trunk
			};
			double sum = volumes[0] + volumes[1] + volumes[2] + volumes[3] + volumes[4];
			double[] masses = { ARM_MASS, ARM_MASS, LEG_MASS, LEG_MASS, TRUNK_MASS };
			double[] ffm = new double[5], fm = new double[5], fmPercent = new double[5], bcm = new double[5];
			for (int i = 0; i < 5; i++)
			{
				double mass = masses[i] * measure.Gewicht;
				ffm[i] = measure.Ffm * volumes[i] / sum;
				fm[i] = Math.Max(mass - ffm[i], 0);
				fmPercent[i] = fm[i] / mass * 100;
				bcm[i] = measure.Bcm * volumes[i] / sum;
			}

			values = new SegmentalValues
			{
				FfmKgRA = ffm[0], FmKgRA = fm[0], FmPercentRA = fmPercent[0], BcmRA = bcm[0],
				FfmKgLA = ffm[1], FmKgLA = fm[1], FmPercentLA = fmPercent[1], BcmLA = bcm[1],
				FfmKgRB = ffm[2], FmKgRB = fm[2], FmPercentRB = fmPercent[2], BcmRB = bcm[2],
				FfmKgLB = ffm[3], FmKgLB = fm[3], FmPercentLB = fmPercent[3], BcmLB = bcm[3],
				FfmKgBody = ffm[4], FmKgBody = fm[4], FmPercentBody = fmPercent[4], BcmBody = bcm[4]
			};
			return true;
		}

		/// <summary>
		/// How developed the arms are: their share of the fat-free mass against their share of the
		/// body mass (Dempster), One below 90 %, Two up to 110 %, Three above.
		/// </summary>
		public static SegmentalStep GetStepArm(PatientInfo patient, MeasureInfo measure, ref SegmentalValues values)
		{
			return getStep(values.FfmKgRA + values.FfmKgLA, 2 * ARM_MASS, measure);
		}

		public static SegmentalStep GetStepLeg(PatientInfo patient, MeasureInfo measure, ref SegmentalValues values)
		{
			return getStep(values.FfmKgRB + values.FfmKgLB, 2 * LEG_MASS, measure);
		}

		public static SegmentalStep GetStepBody(PatientInfo patient, MeasureInfo measure, ref SegmentalValues values)
		{
			return getStep(values.FfmKgBody, TRUNK_MASS, measure);
		}

		private static SegmentalStep getStep(double ffm, double massShare, MeasureInfo measure)
		{
			double ratio = ffm / measure.Ffm / massShare;
			if (0.9 > ratio)
				return SegmentalStep.One;
			return 1.1 < ratio ? SegmentalStep.Three : SegmentalStep.Two;
		}
	}

	/// <summary>
	/// The development of a segment's fat-free mass, from low to high.
	/// </summary>
	public enum SegmentalStep
	{
		One,
		Two,
		Three
	}
}
