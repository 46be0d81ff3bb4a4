/*
 * Carries criteria for selecting measurements: a sex, a country, and for each of age, height,
 * weight, BMI, FM, BCM and Pa a Use flag with a Distance and a UseRange flag with Lower and Upper
 * bounds. The class holds only auto-properties and has no logic. Nothing keeps Lower at or below
 * Upper, and nothing ties a Distance to its Range values. Every value starts at its type default:
 * false, zero, the first SexEnum member, or a null Country.
 */
using System;

namespace BelvaLor.Info
{
	/// <summary>
	/// Serializable lets runtime serializers store these settings, including every auto-property's
	/// backing field.
	/// </summary>
	[Serializable()]
	public class AnalysisMeasureFilterInfo
	{
		public SexEnum Sex
		{
			get;
			set;
		}

		public bool UseAge
		{
			get;
			set;
		}

		/// <summary>
		/// Unlike the other distances, AgeDistance is an int, matching the int Age of a
		/// measurement.
		/// </summary>
		public int AgeDistance
		{
			get;
			set;
		}

		public bool UseAgeRange
		{
			get;
			set;
		}

		public int AgeLower
		{
			get;
			set;
		}

		public int AgeUpper
		{
			get;
			set;
		}

		public bool UseHeight
		{
			get;
			set;
		}

		public double HeightDistance
		{
			get;
			set;
		}

		public bool UseHeightRange
		{
			get;
			set;
		}

		public double HeightLower
		{
			get;
			set;
		}

		public double HeightUpper
		{
			get;
			set;
		}

		public bool UseWeight
		{
			get;
			set;
		}

		public double WeightDistance
		{
			get;
			set;
		}

		public bool UseWeightRange
		{
			get;
			set;
		}

		public double WeightLower
		{
			get;
			set;
		}

		public double WeightUpper
		{
			get;
			set;
		}

		public bool UseBmi
		{
			get;
			set;
		}

		public double BmiDistance
		{
			get;
			set;
		}

		public bool UseBmiRange
		{
			get;
			set;
		}

		public double BmiLower
		{
			get;
			set;
		}

		public double BmiUpper
		{
			get;
			set;
		}

		public bool UseFm
		{
			get;
			set;
		}

		public double FmDistance
		{
			get;
			set;
		}

		public bool UseFmRange
		{
			get;
			set;
		}

		public double FmLower
		{
			get;
			set;
		}

		public double FmUpper
		{
			get;
			set;
		}

		public bool UseBcm
		{
			get;
			set;
		}

		public double BcmDistance
		{
			get;
			set;
		}

		public bool UseBcmRange
		{
			get;
			set;
		}

		public double BcmLower
		{
			get;
			set;
		}

		public double BcmUpper
		{
			get;
			set;
		}
		public bool UsePa
		{
			get;
			set;
		}

		public double PaDistance
		{
			get;
			set;
		}

		public bool UsePaRange
		{
			get;
			set;
		}

		public double PaLower
		{
			get;
			set;
		}

		public double PaUpper
		{
			get;
			set;
		}

		public string Country
		{
			get;
			set;
		}


	}
}
