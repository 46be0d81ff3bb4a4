/*
 * Draws weight, BCM, fat mass and TBW trends for a patient in one chart control. LoadPatient has
 * TrendController.CalculateTrends fill the date list, trend arrays and chart lists through ref,
 * then configures the chart, adds the four lists and repaints. If the calculation fails, the chart
 * is only cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary.Chart;
using BelvaLor.BusinessLogic.Controller;
using BelvaLor.Kernel;
using BelvaLor.Info;
using TALManager;

namespace BelvaLor.MVC.Usecases.Trend
{
	/// <summary>
	/// Summary description for ucTrend.
	/// </summary>
	public partial class ucTrend : UserControl
	{
		protected CTALManager _talm;

		public ucTrend(CTALManager talm)
		{
			_talm = talm;
            InitializeComponent();
		}

		public ucTrend() : this(null)
        {
		}

        protected override void Dispose( bool disposing )
        {
		    if( disposing )
		    {
			    if (components != null) 
			    {
				    components.Dispose();
			    }
		    }
		    base.Dispose( disposing );
        }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
		}


		public void Clear()
		{
			chartControl1.ClearList();
		}


		public void LoadPatient(PatientInfo patientInfo, MeasureInfo measureInfo, bool allMeasureSessions)
		{
			double[] trendBcm = null;
			double[] trendFm = null;
			double[] trendTbw = null;
			double[] trendWeight = null;
			string[] dateList = null;

			ChartItemCollection listFettmasse = new ChartItemCollection();
			ChartItemCollection listTbw = new ChartItemCollection();
			ChartItemCollection listWeight = new ChartItemCollection();
			ChartItemCollection listBCM = new ChartItemCollection();
			// The lists are created before the call so non-null lists are passed in;
			// CalculateTrends may replace any ref argument.
			if (TrendController.CalculateTrends(patientInfo, measureInfo, allMeasureSessions, ref dateList, ref trendBcm, ref trendFm, ref trendTbw, ref trendWeight, ref listFettmasse, ref listTbw, ref listWeight, ref listBCM))
			{
				// Clear runs before the new lists are added, so ClearList acts on the earlier
				// lists and not on these.
				Clear();
                chartControl1.DrawTrend = true;
                chartControl1.AutoAbstand = true;
				chartControl1.MarginLeft = 150;
				chartControl1.AutoSize = true;
				chartControl1.DateList = dateList;
				chartControl1.TrendWeight = trendWeight;
				chartControl1.TrendBcm = trendBcm;
				chartControl1.TrendFm = trendFm;
				chartControl1.TrendTbw = trendTbw;

                // BCM as bars
                listBCM.ChartType = ChartTypeEnum.CHART_BARS;
                // Lists are added in the order BCM, weight, fat mass, TBW; only weight is drawn as
                // a line, the other three as bars.
                listBCM.ChartDescription = "BCM";
                listBCM.ForeColor = System.Drawing.Color.Red;
                chartControl1.AddList(listBCM);
				// Gewicht line
				listWeight.ChartType = ChartTypeEnum.CHART_LINE;
				listWeight.ChartDescription = "Gewicht";
				listWeight.ForeColor = System.Drawing.Color.DarkGreen;
				chartControl1.AddList(listWeight);
				// FM bars
				listFettmasse.ChartType = ChartTypeEnum.CHART_BARS;
				listFettmasse.ChartDescription = "Fettmasse";
				listFettmasse.ForeColor = System.Drawing.Color.Yellow;
				chartControl1.AddList(listFettmasse);
				// TBW bars
				listTbw.ChartType = ChartTypeEnum.CHART_BARS;
				listTbw.ChartDescription = "TBW";
				listTbw.ForeColor = System.Drawing.Color.Cyan;
				chartControl1.AddList(listTbw);
				// Invalidate requests a repaint once all data and lists are set.
				chartControl1.Invalidate();
			}
			else
			{
				// On failure only ClearList is called; DateList and the trend arrays are not
				// reassigned.
				Clear();
			}
		}

	}
}
