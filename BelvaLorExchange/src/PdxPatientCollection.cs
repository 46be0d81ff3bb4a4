/*
 * ArrayList whose overridden Add(object) throws ArgumentException for anything but a PdxPatient;
 * the typed Add passes straight to ArrayList.
 */
using System;

namespace BelvaLor.Exchange
{
	/// <summary>
	/// Summary description for PdxKlientCollection.
	/// </summary>
	public class PdxPatientCollection : System.Collections.ArrayList
	{
		public int Add(PdxPatient obj)
		{
			return base.Add(obj); 
		}
		public override int Add(object value)
		{
			if (!(value is PdxPatient)) throw new ArgumentException("PdxPatient expected!");
			return base.Add (value);
		}
	}
}
