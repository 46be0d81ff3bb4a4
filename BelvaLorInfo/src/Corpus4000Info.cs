/*
 * Holds a version string and, for six pairings named RARB, RALA, RBLB, LALB, RALB and RBLA,
 * integer Rz, Xc and Chk values plus one SkinResistanceInfo object.
 */
namespace BelvaLor.Info
{
	using System;

	public class Corpus4000Info
	{
		public string Version { get; set; }
		public int RzRARB { get; set; }
		public int XcRARB { get; set; }
		public int ChkRARB { get; set; }
		public int RzRALA { get; set; }
		public int XcRALA { get; set; }
		public int ChkRALA { get; set; }
		public int RzRBLB { get; set; }
		public int XcRBLB { get; set; }
		public int ChkRBLB { get; set; }
		public int RzLALB { get; set; }
		public int XcLALB { get; set; }
		public int ChkLALB { get; set; }
		public int RzRALB { get; set; }
		public int XcRALB { get; set; }
		public int ChkRALB { get; set; }
		public int RzRBLA { get; set; }
		public int XcRBLA { get; set; }
		public int ChkRBLA { get; set; }

		/// <summary>
		/// The six skin-resistance objects are created with the instance, so they are non-null
		/// until a caller assigns another value to these public fields.
		/// </summary>
		public SkinResistanceInfo SkinRARB = new SkinResistanceInfo();
		public SkinResistanceInfo SkinRALA = new SkinResistanceInfo();
		public SkinResistanceInfo SkinRBLB = new SkinResistanceInfo();
		public SkinResistanceInfo SkinLALB = new SkinResistanceInfo();
		public SkinResistanceInfo SkinRALB = new SkinResistanceInfo();
		public SkinResistanceInfo SkinRBLA = new SkinResistanceInfo();

		public override string ToString()
		{
			return String.Format("RARB Rz/Xc: {0}/{1}", RzRARB, XcRARB);
		}
	}
}
