/*
 * A typed list of AnalysisMeasureInfo that adds no members of its own to List.
 */
using System.Collections.Generic;

namespace BelvaLor.Info
{
	public class AnalysisMeasureCollection : List<AnalysisMeasureInfo>
	{
		public AnalysisMeasureCollection()
		{
			
		}
	}
}
