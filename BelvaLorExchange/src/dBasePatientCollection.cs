using System.Collections.Generic;

namespace BelvaLor.Exchange
{
	/// <summary>
	/// List of dBasePatient with nothing added.
	/// </summary>
	public class dBasePatientCollection : List<dBasePatient>
	{
	}
}
