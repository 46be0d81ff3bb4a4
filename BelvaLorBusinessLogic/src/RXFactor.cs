using System;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// Where a measurement lies in the reference population of its nomogram: R/H and Xc/H of the
	/// whole body as standard deviation scores (Piccoli A et al. A new method for monitoring body
	/// fluid variation by bioimpedance analysis: the RXc graph. Kidney Int 1994;46:534-539).
	/// </summary>
	public class RXFactor
	{
		public static readonly RXFactor Instance = new RXFactor();

		private RXFactor()
		{
		}

		/// <summary>
		/// The nomogram of the patient's sex, age and height; ArgumentNullException when there is none.
		/// </summary>
		public void CalcRXFactor(PatientInfo patient, MeasureInfo measure, ref double r, ref double x)
		{
			CalcRXFactor(ExtendedNomogramManager.GetNomogram(patient.GESCHLECHT, measure.Age, measure.Groesse), measure, ref r, ref x);
		}

		/// <summary>
		/// r = (R/H - mean R/H) / SD, x = (Xc/H - mean Xc/H) / SD, with H in metres.
		/// </summary>
		public void CalcRXFactor(NomogramInfo nomogram, MeasureInfo measure, ref double r, ref double x)
		{
			if (nomogram == null)
				throw new ArgumentNullException("nomogram");

			r = (measure.RzHRarf - nomogram.Center.X) / nomogram.StdDev.X;
			x = (measure.XcHRarf - nomogram.Center.Y) / nomogram.StdDev.Y;
		}
	}
}
