namespace BelvaLor.MVC.Usecases.Trend
{
	/// <summary>
	/// Summary description for ucTrend.
	/// </summary>
	partial class ucTrend
	{
		#region Komponenten-Designer generierter Code

		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private ControlLibrary.Chart.ChartControl chartControl1;


		/// <summary>
		/// Die Verwendung von nicht erfolgreichen Aufrufen kann bewirken, dass der Komponenten-Designer diesen Code nicht laden kann.
		/// </summary>
		private void InitializeComponent()
		{
			this.chartControl1 = new ControlLibrary.Chart.ChartControl();
			this.SuspendLayout();
			// 
			// chartControl1
			// 
			this.chartControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.chartControl1.Location = new System.Drawing.Point(0, 0);
			this.chartControl1.MarginLeft = 150;
			this.chartControl1.Name = "chartControl1";
			this.chartControl1.Size = new System.Drawing.Size(568, 384);
			this.chartControl1.TabIndex = 0;
			this.chartControl1.TabStop = false;
			this.chartControl1.TrendBcm = null;
			this.chartControl1.TrendFm = null;
			this.chartControl1.TrendWeight = null;
			this.chartControl1.UseLocalizer = true;
			// 
			// ucTrend
			// 
			this.Controls.Add(this.chartControl1);
			this.Name = "ucTrend";
			this.Size = new System.Drawing.Size(568, 384);
			this.ResumeLayout(false);
		}

		#endregion

	}
}
