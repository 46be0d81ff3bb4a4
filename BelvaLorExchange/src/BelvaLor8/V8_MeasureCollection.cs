using System.Collections.Generic;

namespace BelvaLor.Exchange.BelvaLor8
{
	/// <summary>
	/// List of V8_MeasureInfo with nothing added.
	/// </summary>
	public class V8_MeasureCollection : List<V8_MeasureInfo>
	{
	}
}
