/*
 * Shows the spectral values of one measurement channel in a WinForms control, as a table on the
 * left and a chart on the right. LoadMeasureIntoForm stores the measurement and channel, resets
 * the chart axes through setChart, fills the table through loadMeasures and plots points through
 * loadChart. Setting SpectralType runs setChart and loadChart again against the stored
 * measurement, so the table stays while the chart switches its axes. Clear drops the stored
 * measurement, so later type changes only reset the axes and plot nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BelvaLor.Info;
using ControlLibrary.Chart;

namespace BelvaLor.Controls.Spectral
{
    public class SpectralChannelControl : UserControl
    {
        private SpectralTypeEnum _spectralType = SpectralTypeEnum.FPa;
        /// <summary>
        /// Compared with each value's Ch to pick the rows and points shown; it stays 0 until
        /// LoadMeasureIntoForm sets it.
        /// </summary>
        private int _currentChannel;
        /// <summary>
        /// Null until LoadMeasureIntoForm runs and again after Clear; while null, loadMeasures and
        /// loadChart return at once.
        /// </summary>
        private SMeasureInfo _sMeasureInfo;

        /// <summary>
        /// Only the caption label's text; it has no effect on which channel is filtered, which
        /// comes from the channel argument of LoadMeasureIntoForm.
        /// </summary>
        [Category("ChartProperties")]
        [Description("Begin des Charts")]
        [DefaultValue(30)]
        public string Channel
        {
            get { return Labelchannel.Text; }
            set { Labelchannel.Text = value; }
        }

        [Category("ChartProperties")]
        [Description("Spektral-Typ")]
        [DefaultValue(SpectralTypeEnum.FPa)]
        public SpectralTypeEnum SpectralType
        {
            get { return _spectralType; }
            set
            {
                // The field must be set before setChart and loadChart, since both switch on it;
                // setChart also clears the old points so loadChart can re-add them for the new
                // axes.
                _spectralType = value;
                setChart();
                loadChart();
            }
        }

        public SpectralChannelControl()
        {
            InitializeComponent();
        }

        public void Clear()
        {
            // Both chart lists and the stored measurement are dropped, so a later SpectralType
            // change draws an empty chart.
            chartControl.ClearList();
            chartControl.ClearPointList();
            _sMeasureInfo = null;
            // EndUpdate sits in finally so the list starts repainting again even if clearing
            // throws.
            this.uxViewValues.BeginUpdate();
            try
            {
                uxViewValues.Items.Clear();
            }
            finally
            {
                this.uxViewValues.EndUpdate();
            }
        }

        public void LoadMeasureIntoForm(SMeasureInfo sMeasureInfo, int channel)
        {
            chartControl.ClearList();
            chartControl.ClearPointList();
            // setChart must run before loadChart, because loadChart may narrow MinY and MaxY after
            // setChart has set the defaults.
            setChart();
            uxViewValues.Items.Clear();
            _currentChannel = channel;
            _sMeasureInfo = sMeasureInfo;

            loadMeasures();
            loadChart();
        }

        private void setChart()
        {
            chartControl.ClearList();
            chartControl.ClearPointList();
            // MinY is reset on every call so a range narrowed by an earlier FRz, FXc or RzXc load
            // does not carry over to the next type.
            chartControl.MinY = 0;
            // An enum value with no case here keeps whatever maxima and spacing were set before.
            switch (_spectralType)
            {
                case SpectralTypeEnum.FPa:
                    chartControl.MaxY = 10;
                    chartControl.MaxX = 100;
                    chartControl.AbstandX = 5;
                    chartControl.AbstandY = 1;
                    chartControl.ShowTrend = false;
                    chartControl.ShowLines = true;
                    break;

                case SpectralTypeEnum.FRz:
                    chartControl.MaxY = 1000;
                    chartControl.MaxX = 100;
                    chartControl.AbstandX = 5;
                    chartControl.AbstandY = 100;
                    chartControl.ShowTrend = false;
                    chartControl.ShowLines = true;
                    break;

                case SpectralTypeEnum.FXc:
                    chartControl.MaxY = 100;
                    chartControl.MaxX = 100;
                    chartControl.AbstandX = 5;
                    chartControl.AbstandY = 10;
                    chartControl.ShowTrend = false;
                    chartControl.ShowLines = true;
                    break;

                case SpectralTypeEnum.RzPa:
                    chartControl.MaxY = 10;
                    chartControl.MaxX = 1000;
                    chartControl.AbstandX = 100;
                    chartControl.AbstandY = 1;
                    chartControl.ShowTrend = false;
                    chartControl.ShowLines = true;
                    break;

                case SpectralTypeEnum.RzXc:
                    chartControl.MaxY = 100;
                    chartControl.MaxX = 1000;
                    chartControl.AbstandX = 100;
                    chartControl.AbstandY = 10;
                    chartControl.ShowTrend = false;
                    chartControl.ShowLines = true;
                    break;
            }
        }

        private void loadMeasures()
        {
            if (_sMeasureInfo == null)
                return;

            foreach (SValueInfo sValue in _sMeasureInfo.SValues)
            {
                if (_currentChannel == sValue.Ch)
                {
                    // D3 pads the frequency to three digits, so 50 becomes "050"; the N1 columns
                    // show one decimal in the current culture's format.
                    ListViewItem item1 = new ListViewItem(sValue.F.ToString("D3"));
                    item1.SubItems.Add(sValue.Rz.ToString("N1"));
                    item1.SubItems.Add(sValue.Xc.ToString("N1"));
                    item1.SubItems.Add(sValue.Pa.ToString("N1"));
                    // Values flagged with the singularity status stay in the table but are drawn
                    // in red.
                    if (SpectralMeasureStatus.SpectralMeasureStatusSingularitaet == sValue.Status)
                    {
                        item1.ForeColor = Color.Red;
                    }
                    uxViewValues.Items.Add(item1);
                }
            }
        }

        private void loadChart()
        {
            if (_sMeasureInfo == null)
                return;

            foreach (SValueInfo sValue in _sMeasureInfo.SValues)
            {
                if (_currentChannel == sValue.Ch)
                {
                    // The axis labels are written inside the loop, so when no value matches the
                    // channel they keep their previous text.
                    switch (_spectralType)
                    {
                        case SpectralTypeEnum.FPa:
                            labelXValue.Text = "F";
                            labelYValue.Text = "PA";
                            var point = new PointF((float)sValue.F, (float)sValue.Pa);
                            chartControl.AddPoint(point);
                            break;

                        case SpectralTypeEnum.FRz:
                            labelXValue.Text = "F";
                            labelYValue.Text = "Rz";
                            point = new PointF((float)sValue.F, (float)sValue.Rz);
                            chartControl.AddPoint(point);
                            break;

                        case SpectralTypeEnum.FXc:
                            labelXValue.Text = "F";
                            labelYValue.Text = "Xc";
                            point = new PointF((float)sValue.F, (float)sValue.Xc);
                            chartControl.AddPoint(point);
                            break;

                        case SpectralTypeEnum.RzPa:
                            labelXValue.Text = "Rz";
                            labelYValue.Text = "PA";
                            point = new PointF((float)sValue.Rz, (float)sValue.Pa);
                            chartControl.AddPoint(point);
                            break;

                        case SpectralTypeEnum.RzXc:
                            labelXValue.Text = "Rz";
                            labelYValue.Text = "Xc";
                            point = new PointF((float)sValue.Rz, (float)sValue.Xc);
                            chartControl.AddPoint(point);
                            break;
                    }
                }
            }

            // A second pass narrows the Y range to the data for FRz, FXc and RzXc; FPa and RzPa
            // keep the fixed ranges from setChart.
            switch (_spectralType)
            {
                case SpectralTypeEnum.FPa:

                    break;

                case SpectralTypeEnum.FRz:
                    try
                    {
                        // Max is rounded down to a hundred and one hundred is added, min is
                        // rounded down to a hundred: for Rz values from 212 to 437 this gives 500
                        // and 200. If no value matches the channel, Max throws and the ranges from
                        // setChart remain.
                        var dMax = _sMeasureInfo.SValues.Where(m => m.Ch == _currentChannel).Select(m => m.Rz).Max() / 100;
                        dMax = Math.Truncate(dMax);
                        dMax = (dMax * 100) + 100;

                        var dMin = Math.Truncate(_sMeasureInfo.SValues.Where(m => m.Ch == _currentChannel).Select(m => m.Rz).Min() / 100) * 100;

                        var iMax = (int)dMax;
                        var iMin = (int)dMin;

                        // The range is applied only when the maximum lies above the minimum.
                        if ((iMax != iMin) && (iMax > iMin))
                        {
                            chartControl.MaxY = iMax;
                            chartControl.MinY = iMin;
                            // A narrow span gets finer grid lines: the 200 to 500 example has a
                            // span of 300, so the Y spacing drops from 100 to 50.
                            if (iMax - iMin < 500)
                            {
                                chartControl.AbstandY = 50;
                            }
                        }
                    }
                    catch { } //Wenn 'Where' nichts liefert passiert hier ein Fehler 
                    break;

                case SpectralTypeEnum.FXc:
                    try
                    {
                        // Same scheme in steps of ten with twenty of headroom: Xc values from 13.8
                        // to 57.3 give MaxY 70 and MinY 10. The spacing of 10 from setChart is
                        // kept.
                        var dMax = _sMeasureInfo.SValues.Where(m => m.Ch == _currentChannel).Select(m => m.Xc).Max() / 10;
                        dMax = Math.Truncate(dMax);
                        dMax = (dMax * 10) + 20;

                        var dMin = Math.Truncate(_sMeasureInfo.SValues.Where(m => m.Ch == _currentChannel).Select(m => m.Xc).Min() / 10) * 10;

                        var iMax = (int)dMax;
                        var iMin = (int)dMin;

                        if ((iMax != iMin) && (iMax > iMin))
                        {
                            chartControl.MaxY = iMax;
                            chartControl.MinY = iMin;
                        }
                    }
                    catch { } //Wenn 'Where' nichts liefert passiert hier ein Fehler 
                    break;

                // Y is Xc here as in FXc, so the same rounding is used; only the X axis, left at 0
                // to 1000 by setChart, differs.
                case SpectralTypeEnum.RzXc:
                    try
                    {
                        var dMax = _sMeasureInfo.SValues.Where(m => m.Ch == _currentChannel).Select(m => m.Xc).Max() / 10;
                        dMax = Math.Truncate(dMax);
                        dMax = (dMax * 10) + 20;

                        var dMin = Math.Truncate(_sMeasureInfo.SValues.Where(m => m.Ch == _currentChannel).Select(m => m.Xc).Min() / 10) * 10;

                        var iMax = (int)dMax;
                        var iMin = (int)dMin;

                        if ((iMax != iMin) && (iMax > iMin))
                        {
                            chartControl.MaxY = iMax;
                            chartControl.MinY = iMin;
                        }
                    }
                    catch { } //Wenn 'Where' nichts liefert passiert hier ein Fehler 
                    break;

                case SpectralTypeEnum.RzPa:

                    break;

            }
        }

        /// <summary>
        /// Releases the container's components when disposing, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls and sets their layout; nothing here loads data or calls
        /// setChart.
        /// </summary>
        private void InitializeComponent()
        {
            ListViewItem listViewItem1 = new ListViewItem(new string[] { "050", "999,9", "100,9", "99,9" }, -1);
            this.uxViewValues = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.Labelchannel = new Label();
            this.labelYValue = new Label();
            this.labelXValue = new Label();
            this.chartControl = new ChartControl3();
            ((ISupportInitialize)(this.chartControl)).BeginInit();
            this.SuspendLayout();
            // 
            // uxViewValues
            // 
            this.uxViewValues.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.uxViewValues.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader4});
            this.uxViewValues.Font = new Font("Microsoft Sans Serif", 6.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.uxViewValues.FullRowSelect = true;
            this.uxViewValues.Items.AddRange(new ListViewItem[] {
                listViewItem1});
            this.uxViewValues.Location = new Point(4, 26);
            this.uxViewValues.Margin = new Padding(4, 4, 4, 4);
            this.uxViewValues.Name = "uxViewValues";
            this.uxViewValues.Size = new Size(212, 409);
            this.uxViewValues.TabIndex = 1;
            this.uxViewValues.UseCompatibleStateImageBehavior = false;
            this.uxViewValues.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "F";
            this.columnHeader1.Width = 27;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Rz";
            this.columnHeader2.Width = 35;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Xc";
            this.columnHeader3.Width = 35;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Pa [°]";
            this.columnHeader4.Width = 35;
            // 
            // Labelchannel
            // 
            this.Labelchannel.AutoSize = true;
            this.Labelchannel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Labelchannel.Location = new Point(4, 4);
            this.Labelchannel.Margin = new Padding(4, 0, 4, 0);
            this.Labelchannel.Name = "label1";
            this.Labelchannel.Size = new Size(49, 17);
            this.Labelchannel.TabIndex = 10;
            this.Labelchannel.Text = "Kanal";
            // 
            // labelYValue
            // 
            this.labelYValue.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.labelYValue.BackColor = Color.Transparent;
            this.labelYValue.Font = new Font("Microsoft Sans Serif", 6.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelYValue.Location = new Point(225, 26);
            this.labelYValue.Margin = new Padding(4, 0, 4, 0);
            this.labelYValue.Name = "label2";
            this.labelYValue.Size = new Size(25, 395);
            this.labelYValue.TabIndex = 11;
            this.labelYValue.Text = "PA";
            this.labelYValue.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // labelXValue
            // 
            this.labelXValue.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.labelXValue.Font = new Font("Microsoft Sans Serif", 6.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.labelXValue.Location = new Point(292, 420);
            this.labelXValue.Margin = new Padding(4, 0, 4, 0);
            this.labelXValue.Name = "label3";
            this.labelXValue.Size = new Size(373, 21);
            this.labelXValue.TabIndex = 12;
            this.labelXValue.Text = "F";
            this.labelXValue.TextAlign = ContentAlignment.TopCenter;
            // 
            // chartControl
            // 
            this.chartControl.AbstandY = 100F;
            this.chartControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.chartControl.FontSize = 6;
            this.chartControl.Location = new Point(225, 9);
            this.chartControl.Margin = new Padding(4, 4, 4, 4);
            this.chartControl.MarginLeft = 50;
            this.chartControl.MarginX = 0;
            this.chartControl.MaxX = 0F;
            this.chartControl.MaxY = 1000F;
            this.chartControl.MinX = 0F;
            this.chartControl.Name = "chartControl";
            this.chartControl.ShowTrend = true;
            this.chartControl.Size = new Size(459, 407);
            this.chartControl.TabIndex = 0;
            this.chartControl.TabStop = false;
            this.chartControl.UseLocalizer = true;
            // 
            // SpectralChannelControl
            // 
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.labelXValue);
            this.Controls.Add(this.labelYValue);
            this.Controls.Add(this.Labelchannel);
            this.Controls.Add(this.uxViewValues);
            this.Controls.Add(this.chartControl);
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "SpectralChannelControl";
            this.Size = new Size(684, 441);
            ((ISupportInitialize)(this.chartControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IContainer components = null;
        /// <summary>
        /// Its ShowTrend and MaxX from InitializeComponent hold only until setChart first runs,
        /// which happens on a load or a SpectralType change.
        /// </summary>
        private ChartControl3 chartControl;
        private ListView uxViewValues;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Label Labelchannel;
        private Label labelYValue;
        private Label labelXValue;
    }
}
