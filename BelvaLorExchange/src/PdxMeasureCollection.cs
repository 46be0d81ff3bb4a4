/*
 * ArrayList whose overridden Add(object) throws ArgumentException for anything but a PdxMeasure;
 * the typed Add passes straight to ArrayList.
 */
using System;

namespace BelvaLor.Exchange
{
	/// <summary>
	/// Summary description for MeasureCollection.
	/// </summary>
	public class PdxMeasureCollection : System.Collections.ArrayList
	{
		public int Add(PdxMeasure obj)
		{
			return base.Add(obj); 
		}
		public override int Add(object value)
		{
			if (!(value is PdxMeasure)) throw new ArgumentException("PdxMeasure expected!");
			return base.Add (value);
		}
	}
}
