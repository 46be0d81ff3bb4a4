using System.Collections.Generic;
using System.Drawing;

namespace ControlLibrary.Chart
{
	public enum ChartTypeEnum
	{
		CHART_LINE,
		CHART_BARS
	}

	/// <summary>
	/// One series of a chart: a value per date of the chart's DateList, drawn as a line or as bars.
	/// </summary>
	public class ChartItemCollection : List<double>
	{
		public ChartTypeEnum ChartType { get; set; }

		public string ChartDescription { get; set; }

		public Color ForeColor { get; set; }
	}
}
