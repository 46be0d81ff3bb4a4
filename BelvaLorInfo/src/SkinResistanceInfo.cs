/*
 * Holds four double values, Rh1, Xh1, Rh2 and Xh2, with no logic; each starts at 0.
 */
using BelvaLor.Utils;

namespace BelvaLor.Info
{
	/// <summary>
	/// SkinResistanceInfo の概要の説明です。
	/// </summary>
	public class SkinResistanceInfo
	{
		public double Rh1 { get; set; }
		public double Xh1 { get; set; }
		public double Rh2 { get; set; }
		public double Xh2 { get; set; }


		public SkinResistanceInfo() { }
	}
}
