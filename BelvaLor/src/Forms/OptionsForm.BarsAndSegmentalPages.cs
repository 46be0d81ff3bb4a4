/*
 * Sets layout, captions and event handlers for report rows, bar checkboxes, BMI percentile sliders
 * and import/export pages.
 */
using BelvaLor.BaseForms;
using System;
using ControlLibrary;

namespace BelvaLor.Forms
{
    public partial class OptionsForm : BaseSimpleForm
    {
		#region from InitializeComponent
		/// <summary>
		/// Every age-group bar checkbox shares doCheckSelectedBars as its CheckedChanged handler.
		/// </summary>
		private void InitializeComponentPart4()
		{
			this.uxReportMeasure2.ReportCount1st = 0;
			this.uxReportMeasure2.ReportName = "Name";
			this.uxReportMeasure2.Size = new System.Drawing.Size(453, 24);
			this.uxReportMeasure2.TabIndex = 125;
			this.uxReportMeasure2.Visible = false;
			// 
			// uxReportMeasure
			// 
			this.uxReportMeasure.Dock = System.Windows.Forms.DockStyle.Top;
			this.uxReportMeasure.Location = new System.Drawing.Point(0, 240);
			this.uxReportMeasure.Name = "uxReportMeasure";
			this.uxReportMeasure.ReportCount = 0;
			this.uxReportMeasure.ReportCount1st = 0;
			this.uxReportMeasure.ReportName = "Name";
			this.uxReportMeasure.Size = new System.Drawing.Size(453, 24);
			this.uxReportMeasure.TabIndex = 124;
			this.uxReportMeasure.Visible = false;
			// 
			// uxReportDialysis
			// 
			this.uxReportDialysis.Dock = System.Windows.Forms.DockStyle.Top;
			this.uxReportDialysis.Location = new System.Drawing.Point(0, 216);
			this.uxReportDialysis.Name = "uxReportDialysis";
			this.uxReportDialysis.ReportCount = 0;
			this.uxReportDialysis.ReportCount1st = 0;
			this.uxReportDialysis.ReportName = "Name";
			this.uxReportDialysis.Size = new System.Drawing.Size(453, 24);
			this.uxReportDialysis.TabIndex = 123;
			this.uxReportDialysis.Visible = false;
			// 
			// uxReportPrdMeasure
			// 
			this.uxReportPrdMeasure.Dock = System.Windows.Forms.DockStyle.Top;
			this.uxReportPrdMeasure.Location = new System.Drawing.Point(0, 192);
			this.uxReportPrdMeasure.Name = "uxReportPrdMeasure";
			this.uxReportPrdMeasure.ReportCount = 0;
			this.uxReportPrdMeasure.ReportCount1st = 0;
			this.uxReportPrdMeasure.ReportName = "Name";
			this.uxReportPrdMeasure.Size = new System.Drawing.Size(453, 24);
			this.uxReportPrdMeasure.TabIndex = 122;
			this.uxReportPrdMeasure.Visible = false;
			// 
			// uxReportGroupBarProgress
			// 
			this.uxReportGroupBarProgress.Dock = System.Windows.Forms.DockStyle.Top;
			this.uxReportGroupBarProgress.Location = new System.Drawing.Point(0, 168);
			this.uxReportGroupBarProgress.Name = "uxReportGroupBarProgress";
			this.uxReportGroupBarProgress.ReportCount = 0;
			this.uxReportGroupBarProgress.ReportCount1st = 0;
			this.uxReportGroupBarProgress.ReportName = "Name";
			this.uxReportGroupBarProgress.Size = new System.Drawing.Size(453, 24);
			this.uxReportGroupBarProgress.TabIndex = 121;
			this.uxReportGroupBarProgress.Visible = false;
			// 
			// uxReportGroupData
			// 
			this.uxReportGroupData.Dock = System.Windows.Forms.DockStyle.Top;
			this.uxReportGroupData.Location = new System.Drawing.Point(0, 144);
			this.uxReportGroupData.Name = "uxReportGroupData";
			this.uxReportGroupData.ReportCount = 0;
			this.uxReportGroupData.ReportCount1st = 0;
			this.uxReportGroupData.ReportName = "Name";
			this.uxReportGroupData.Size = new System.Drawing.Size(453, 24);
			this.uxReportGroupData.TabIndex = 120;
			this.uxReportGroupData.Visible = false;
			// 
			// uxReportGroupMeasure
			// 
			this.uxReportGroupMeasure.Dock = System.Windows.Forms.DockStyle.Top;
			this.uxReportGroupMeasure.Location = new System.Drawing.Point(0, 120);
			this.uxReportGroupMeasure.Name = "uxReportGroupMeasure";
			this.uxReportGroupMeasure.ReportCount = 0;
			this.uxReportGroupMeasure.ReportCount1st = 0;
			this.uxReportGroupMeasure.ReportName = "Name";
			this.uxReportGroupMeasure.Size = new System.Drawing.Size(453, 24);
			this.uxReportGroupMeasure.TabIndex = 119;
			this.uxReportGroupMeasure.Visible = false;
			// 
			// uxReportFirstInfo
			// 
			this.uxReportFirstInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.uxReportFirstInfo.Location = new System.Drawing.Point(0, 96);
			this.uxReportFirstInfo.Name = "uxReportFirstInfo";
			this.uxReportFirstInfo.ReportCount = 0;
			this.uxReportFirstInfo.ReportCount1st = 0;
			this.uxReportFirstInfo.ReportName = "Name";
			this.uxReportFirstInfo.Size = new System.Drawing.Size(453, 24);
			this.uxReportFirstInfo.TabIndex = 118;
			this.uxReportFirstInfo.Visible = false;
			// 
			// uxReportGeriatricProgress
			// 
			this.uxReportGeriatricProgress.Dock = System.Windows.Forms.DockStyle.Top;
			this.uxReportGeriatricProgress.Location = new System.Drawing.Point(0, 72);
			this.uxReportGeriatricProgress.Name = "uxReportGeriatricProgress";
			this.uxReportGeriatricProgress.ReportCount = 0;
			this.uxReportGeriatricProgress.ReportCount1st = 0;
			this.uxReportGeriatricProgress.ReportName = "Name";
			this.uxReportGeriatricProgress.Size = new System.Drawing.Size(453, 24);
			this.uxReportGeriatricProgress.TabIndex = 117;
			this.uxReportGeriatricProgress.Visible = false;
			// 
			// uxReportGeriatricSummary
			// 
			this.uxReportGeriatricSummary.Dock = System.Windows.Forms.DockStyle.Top;
			this.uxReportGeriatricSummary.Location = new System.Drawing.Point(0, 48);
			this.uxReportGeriatricSummary.Name = "uxReportGeriatricSummary";
			this.uxReportGeriatricSummary.ReportCount = 0;
			this.uxReportGeriatricSummary.ReportCount1st = 0;
			this.uxReportGeriatricSummary.ReportName = "Name";
			this.uxReportGeriatricSummary.Size = new System.Drawing.Size(453, 24);
			this.uxReportGeriatricSummary.TabIndex = 116;
			this.uxReportGeriatricSummary.Visible = false;
			// 
			// uxReportGeriatric
			// 
			this.uxReportGeriatric.Dock = System.Windows.Forms.DockStyle.Top;
			this.uxReportGeriatric.Location = new System.Drawing.Point(0, 24);
			this.uxReportGeriatric.Name = "uxReportGeriatric";
			this.uxReportGeriatric.ReportCount = 0;
			this.uxReportGeriatric.ReportCount1st = 0;
			this.uxReportGeriatric.ReportName = "Name";
			this.uxReportGeriatric.Size = new System.Drawing.Size(453, 24);
			this.uxReportGeriatric.TabIndex = 115;
			this.uxReportGeriatric.Visible = false;
			// 
			// uxReportSegmental
			// 
			this.uxReportSegmental.Dock = System.Windows.Forms.DockStyle.Top;
			this.uxReportSegmental.Location = new System.Drawing.Point(0, 0);
			this.uxReportSegmental.Name = "uxReportSegmental";
			this.uxReportSegmental.ReportCount = 0;
			this.uxReportSegmental.ReportCount1st = 0;
			this.uxReportSegmental.ReportName = "Name";
			this.uxReportSegmental.Size = new System.Drawing.Size(453, 24);
			this.uxReportSegmental.TabIndex = 114;
			this.uxReportSegmental.Visible = false;
			// 
			// uiFirstMeasure
			// 
			this.uiFirstMeasure.Location = new System.Drawing.Point(208, 8);
			this.uiFirstMeasure.Name = "uiFirstMeasure";
			this.uiFirstMeasure.Size = new System.Drawing.Size(96, 23);
			this.uiFirstMeasure.TabIndex = 35;
			this.uiFirstMeasure.Text = "1. Messung";
			// 
			// uiReportsLabel
			// 
			this.uiReportsLabel.AutoSize = true;
			this.uiReportsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
			this.uiReportsLabel.Location = new System.Drawing.Point(344, 104);
			this.uiReportsLabel.Name = "uiReportsLabel";
			this.uiReportsLabel.Size = new System.Drawing.Size(50, 13);
			this.uiReportsLabel.TabIndex = 8;
			this.uiReportsLabel.Text = "[Reports]";
			this.uiReportsLabel.Visible = false;
			// 
			// uiProgressMeasure
			// 
			this.uiProgressMeasure.Location = new System.Drawing.Point(312, 8);
			this.uiProgressMeasure.Name = "uiProgressMeasure";
			this.uiProgressMeasure.Size = new System.Drawing.Size(96, 23);
			this.uiProgressMeasure.TabIndex = 35;
			this.uiProgressMeasure.Text = "Verlaufsmessung";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox1.Controls.Add(this.uxBar2D);
			this.groupBox1.Controls.Add(this.uxBar3D);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(8, 202);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(216, 40);
			this.groupBox1.TabIndex = 49;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Balkenverlauf";
			// 
			// uxBar2D
			// 
			this.uxBar2D.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxBar2D.Location = new System.Drawing.Point(16, 16);
			this.uxBar2D.Name = "uxBar2D";
			this.uxBar2D.Size = new System.Drawing.Size(90, 18);
			this.uxBar2D.TabIndex = 0;
			this.uxBar2D.Text = "2D Balken";
			// 
			// uxBar3D
			// 
			this.uxBar3D.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxBar3D.Location = new System.Drawing.Point(112, 16);
			this.uxBar3D.Name = "uxBar3D";
			this.uxBar3D.Size = new System.Drawing.Size(98, 18);
			this.uxBar3D.TabIndex = 0;
			this.uxBar3D.Text = "3D Balken";
			// 
			// uxPageSegmentalOptions
			// 
			this.uxPageSegmentalOptions.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.uxPageSegmentalOptions.Controls.Add(this.label6);
			this.uxPageSegmentalOptions.Controls.Add(this.groupBox14);
			this.uxPageSegmentalOptions.Controls.Add(this.uxSegmentalCalcWithSun);
			this.uxPageSegmentalOptions.Controls.Add(this.uxSegmentalReports);
			this.uxPageSegmentalOptions.Controls.Add(this.uxSegemtalCrossMeasure);
			this.uxPageSegmentalOptions.Controls.Add(this.uxSegemtalValues);
			this.uxPageSegmentalOptions.Location = new System.Drawing.Point(4, 58);
			this.uxPageSegmentalOptions.Name = "uxPageSegmentalOptions";
			this.uxPageSegmentalOptions.Size = new System.Drawing.Size(511, 489);
			this.uxPageSegmentalOptions.TabIndex = 9;
			this.uxPageSegmentalOptions.Text = "Segmentoptionen";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
			this.label6.Location = new System.Drawing.Point(8, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(90, 13);
			this.label6.TabIndex = 19;
			this.label6.Text = "Segmentoptionen";
			// 
			// groupBox14
			// 
			this.groupBox14.Location = new System.Drawing.Point(16, 8);
			this.groupBox14.Name = "groupBox14";
			this.groupBox14.Size = new System.Drawing.Size(464, 8);
			this.groupBox14.TabIndex = 20;
			this.groupBox14.TabStop = false;
			// 
			// uxSegmentalCalcWithSun
			// 
			this.uxSegmentalCalcWithSun.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxSegmentalCalcWithSun.Location = new System.Drawing.Point(24, 204);
			this.uxSegmentalCalcWithSun.Name = "uxSegmentalCalcWithSun";
			this.uxSegmentalCalcWithSun.Size = new System.Drawing.Size(448, 26);
			this.uxSegmentalCalcWithSun.TabIndex = 18;
			this.uxSegmentalCalcWithSun.Text = "Segmentale Messungen nach Sun et al. (1 Körperhälfte) berechnen";
			this.uxSegmentalCalcWithSun.Visible = false;
			// 
			// uxSegmentalReports
			// 
			this.uxSegmentalReports.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxSegmentalReports.Location = new System.Drawing.Point(24, 48);
			this.uxSegmentalReports.Name = "uxSegmentalReports";
			this.uxSegmentalReports.Size = new System.Drawing.Size(448, 24);
			this.uxSegmentalReports.TabIndex = 17;
			this.uxSegmentalReports.Text = "segmentale Ausdrucke";
			// 
			// uxSegemtalCrossMeasure
			// 
			this.uxSegemtalCrossMeasure.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxSegemtalCrossMeasure.Location = new System.Drawing.Point(24, 128);
			this.uxSegemtalCrossMeasure.Name = "uxSegemtalCrossMeasure";
			this.uxSegemtalCrossMeasure.Size = new System.Drawing.Size(448, 24);
			this.uxSegemtalCrossMeasure.TabIndex = 17;
			this.uxSegemtalCrossMeasure.Text = "Cross-Messung aktivieren";
			this.uxSegemtalCrossMeasure.CheckedChanged += new System.EventHandler(this.uxSegemtalValues_CheckedChanged);
			// 
			// uxSegemtalValues
			// 
			this.uxSegemtalValues.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxSegemtalValues.Location = new System.Drawing.Point(24, 88);
			this.uxSegemtalValues.Name = "uxSegemtalValues";
			this.uxSegemtalValues.Size = new System.Drawing.Size(448, 24);
			this.uxSegemtalValues.TabIndex = 17;
			this.uxSegemtalValues.Text = "Messungsliste mit Segmentwerten";
			this.uxSegemtalValues.CheckedChanged += new System.EventHandler(this.uxSegemtalValues_CheckedChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.flowLayoutPanel4);
			this.tabPage1.Location = new System.Drawing.Point(4, 58);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(511, 489);
			this.tabPage1.TabIndex = 10;
			this.tabPage1.Text = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// flowLayoutPanel4
			// 
			this.flowLayoutPanel4.AutoScroll = true;
			this.flowLayoutPanel4.Controls.Add(this.uiBarsPanel);
			this.flowLayoutPanel4.Controls.Add(this.panel10);
			this.flowLayoutPanel4.Controls.Add(this.panel3);
			this.flowLayoutPanel4.Controls.Add(this.panel6);
			this.flowLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel4.Location = new System.Drawing.Point(3, 3);
			this.flowLayoutPanel4.Name = "flowLayoutPanel4";
			this.flowLayoutPanel4.Size = new System.Drawing.Size(505, 483);
			this.flowLayoutPanel4.TabIndex = 32;
			// 
			// uiBarsPanel
			// 
			this.uiBarsPanel.Controls.Add(this.uiBarsLabel);
			this.uiBarsPanel.Controls.Add(this.groupBox3);
			this.uiBarsPanel.Controls.Add(this.uiShowSmilie);
			this.uiBarsPanel.Controls.Add(this.uiShowCircle);
			this.uiBarsPanel.Location = new System.Drawing.Point(3, 3);
			this.uiBarsPanel.Name = "uiBarsPanel";
			this.uiBarsPanel.Size = new System.Drawing.Size(480, 59);
			this.uiBarsPanel.TabIndex = 20;
			// 
			// uiBarsLabel
			// 
			this.uiBarsLabel.AutoSize = true;
			this.uiBarsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
			this.uiBarsLabel.Location = new System.Drawing.Point(8, 8);
			this.uiBarsLabel.Name = "uiBarsLabel";
			this.uiBarsLabel.Size = new System.Drawing.Size(42, 13);
			this.uiBarsLabel.TabIndex = 4;
			this.uiBarsLabel.Text = "[BARS]";
			// 
			// groupBox3
			// 
			this.groupBox3.Location = new System.Drawing.Point(16, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(464, 8);
			this.groupBox3.TabIndex = 5;
			this.groupBox3.TabStop = false;
			// 
			// uiShowSmilie
			// 
			this.uiShowSmilie.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiShowSmilie.Location = new System.Drawing.Point(139, 32);
			this.uiShowSmilie.Name = "uiShowSmilie";
			this.uiShowSmilie.Size = new System.Drawing.Size(104, 16);
			this.uiShowSmilie.TabIndex = 1;
			this.uiShowSmilie.Text = "[SMILIE]";
			// 
			// uiShowCircle
			// 
			this.uiShowCircle.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiShowCircle.Location = new System.Drawing.Point(27, 32);
			this.uiShowCircle.Name = "uiShowCircle";
			this.uiShowCircle.Size = new System.Drawing.Size(104, 16);
			this.uiShowCircle.TabIndex = 0;
			this.uiShowCircle.Text = "[CIRCLE]";
			// 
			// panel10
			// 
			this.panel10.Controls.Add(this.groupBox32);
			this.panel10.Controls.Add(this.label18);
			this.panel10.Controls.Add(this.groupBox31);
			this.panel10.Controls.Add(this.groupBox24);
			this.panel10.Controls.Add(this.groupBox30);
			this.panel10.Controls.Add(this.groupBox29);
			this.panel10.Location = new System.Drawing.Point(3, 68);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(480, 302);
			this.panel10.TabIndex = 31;
			// 
			// groupBox32
			// 
			this.groupBox32.Controls.Add(this.uxShowBarBmiGt60);
			this.groupBox32.Controls.Add(this.uxShowBarPaGt60);
			this.groupBox32.Controls.Add(this.uxShowBarEcwGt60);
			this.groupBox32.Controls.Add(this.uxShowBarFmGt60);
			this.groupBox32.Controls.Add(this.uxShowBarAsmmGt60);
			this.groupBox32.Controls.Add(this.uxShowBarBellylengthGt60);
			this.groupBox32.Controls.Add(this.uxShowBarFfmiGt60);
			this.groupBox32.Controls.Add(this.uxShowBarCellshareGt60);
			this.groupBox32.Location = new System.Drawing.Point(358, 27);
			this.groupBox32.Name = "groupBox32";
			this.groupBox32.Size = new System.Drawing.Size(108, 272);
			this.groupBox32.TabIndex = 32;
			this.groupBox32.TabStop = false;
			this.groupBox32.Text = "ab 60 Jahre";
			// 
			// uxShowBarBmiGt60
			// 
			this.uxShowBarBmiGt60.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarBmiGt60.Location = new System.Drawing.Point(13, 234);
			this.uxShowBarBmiGt60.Name = "uxShowBarBmiGt60";
			this.uxShowBarBmiGt60.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarBmiGt60.TabIndex = 17;
			this.uxShowBarBmiGt60.Text = "BMI";
			this.uxShowBarBmiGt60.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarPaGt60
			// 
			this.uxShowBarPaGt60.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarPaGt60.Location = new System.Drawing.Point(13, 204);
			this.uxShowBarPaGt60.Name = "uxShowBarPaGt60";
			this.uxShowBarPaGt60.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarPaGt60.TabIndex = 16;
			this.uxShowBarPaGt60.Text = "Phasenwinkel\r\n";
			this.uxShowBarPaGt60.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarEcwGt60
			// 
			this.uxShowBarEcwGt60.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarEcwGt60.Location = new System.Drawing.Point(13, 54);
			this.uxShowBarEcwGt60.Name = "uxShowBarEcwGt60";
			this.uxShowBarEcwGt60.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarEcwGt60.TabIndex = 14;
			this.uxShowBarEcwGt60.Text = "ECW";
			this.uxShowBarEcwGt60.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarFmGt60
			// 
			this.uxShowBarFmGt60.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarFmGt60.Location = new System.Drawing.Point(13, 24);
			this.uxShowBarFmGt60.Name = "uxShowBarFmGt60";
			this.uxShowBarFmGt60.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarFmGt60.TabIndex = 14;
			this.uxShowBarFmGt60.Text = "Fettmasse";
			this.uxShowBarFmGt60.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarAsmmGt60
			// 
			this.uxShowBarAsmmGt60.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarAsmmGt60.Location = new System.Drawing.Point(13, 84);
			this.uxShowBarAsmmGt60.Name = "uxShowBarAsmmGt60";
			this.uxShowBarAsmmGt60.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarAsmmGt60.TabIndex = 14;
			this.uxShowBarAsmmGt60.Text = "ASMM";
			this.uxShowBarAsmmGt60.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarBellylengthGt60
			// 
			this.uxShowBarBellylengthGt60.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarBellylengthGt60.Location = new System.Drawing.Point(13, 174);
			this.uxShowBarBellylengthGt60.Name = "uxShowBarBellylengthGt60";
			this.uxShowBarBellylengthGt60.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarBellylengthGt60.TabIndex = 14;
			this.uxShowBarBellylengthGt60.Text = "Bauchumfang";
			this.uxShowBarBellylengthGt60.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarFfmiGt60
			// 
			this.uxShowBarFfmiGt60.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarFfmiGt60.Location = new System.Drawing.Point(13, 114);
			this.uxShowBarFfmiGt60.Name = "uxShowBarFfmiGt60";
			this.uxShowBarFfmiGt60.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarFfmiGt60.TabIndex = 14;
			this.uxShowBarFfmiGt60.Text = "FFMI";
			this.uxShowBarFfmiGt60.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarCellshareGt60
			// 
			this.uxShowBarCellshareGt60.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarCellshareGt60.Location = new System.Drawing.Point(13, 144);
			this.uxShowBarCellshareGt60.Name = "uxShowBarCellshareGt60";
			this.uxShowBarCellshareGt60.Size = new System.Drawing.Size(89, 24);
			this.uxShowBarCellshareGt60.TabIndex = 14;
			this.uxShowBarCellshareGt60.Text = "Zellanteil";
			this.uxShowBarCellshareGt60.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
			this.label18.Location = new System.Drawing.Point(8, 8);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(171, 13);
			this.label18.TabIndex = 4;
			this.label18.Text = "Balken (Darstellung und Ausdruck)";
			// 
			// groupBox31
			// 
			this.groupBox31.Controls.Add(this.uxShowBarBmiGt30);
			this.groupBox31.Controls.Add(this.uxShowBarPaGt30);
			this.groupBox31.Controls.Add(this.uxShowBarEcwGt30);
			this.groupBox31.Controls.Add(this.uxShowBarFmGt30);
			this.groupBox31.Controls.Add(this.uxShowBarAsmmGt30);
			this.groupBox31.Controls.Add(this.uxShowBarFfmiGt30);
			this.groupBox31.Controls.Add(this.uxShowBarBellylengthGt30);
			this.groupBox31.Controls.Add(this.uxShowBarCellshareGt30);
			this.groupBox31.Location = new System.Drawing.Point(244, 27);
			this.groupBox31.Name = "groupBox31";
			this.groupBox31.Size = new System.Drawing.Size(108, 272);
			this.groupBox31.TabIndex = 32;
			this.groupBox31.TabStop = false;
			this.groupBox31.Text = "ab 30 Jahre";
			// 
			// uxShowBarBmiGt30
			// 
			this.uxShowBarBmiGt30.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarBmiGt30.Location = new System.Drawing.Point(13, 234);
			this.uxShowBarBmiGt30.Name = "uxShowBarBmiGt30";
			this.uxShowBarBmiGt30.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarBmiGt30.TabIndex = 17;
			this.uxShowBarBmiGt30.Text = "BMI";
			this.uxShowBarBmiGt30.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarPaGt30
			// 
			this.uxShowBarPaGt30.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarPaGt30.Location = new System.Drawing.Point(13, 204);
			this.uxShowBarPaGt30.Name = "uxShowBarPaGt30";
			this.uxShowBarPaGt30.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarPaGt30.TabIndex = 16;
			this.uxShowBarPaGt30.Text = "Phasenwinkel\r\n";
			this.uxShowBarPaGt30.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarEcwGt30
			// 
			this.uxShowBarEcwGt30.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarEcwGt30.Location = new System.Drawing.Point(13, 54);
			this.uxShowBarEcwGt30.Name = "uxShowBarEcwGt30";
			this.uxShowBarEcwGt30.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarEcwGt30.TabIndex = 14;
			this.uxShowBarEcwGt30.Text = "ECW";
			this.uxShowBarEcwGt30.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarFmGt30
			// 
			this.uxShowBarFmGt30.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarFmGt30.Location = new System.Drawing.Point(13, 24);
			this.uxShowBarFmGt30.Name = "uxShowBarFmGt30";
			this.uxShowBarFmGt30.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarFmGt30.TabIndex = 14;
			this.uxShowBarFmGt30.Text = "Fettmasse";
			this.uxShowBarFmGt30.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarAsmmGt30
			// 
			this.uxShowBarAsmmGt30.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarAsmmGt30.Location = new System.Drawing.Point(13, 84);
			this.uxShowBarAsmmGt30.Name = "uxShowBarAsmmGt30";
			this.uxShowBarAsmmGt30.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarAsmmGt30.TabIndex = 14;
			this.uxShowBarAsmmGt30.Text = "ASMM";
			this.uxShowBarAsmmGt30.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarFfmiGt30
			// 
			this.uxShowBarFfmiGt30.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarFfmiGt30.Location = new System.Drawing.Point(13, 114);
			this.uxShowBarFfmiGt30.Name = "uxShowBarFfmiGt30";
			this.uxShowBarFfmiGt30.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarFfmiGt30.TabIndex = 14;
			this.uxShowBarFfmiGt30.Text = "FFMI";
			this.uxShowBarFfmiGt30.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarBellylengthGt30
			// 
			this.uxShowBarBellylengthGt30.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarBellylengthGt30.Location = new System.Drawing.Point(13, 174);
			this.uxShowBarBellylengthGt30.Name = "uxShowBarBellylengthGt30";
			this.uxShowBarBellylengthGt30.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarBellylengthGt30.TabIndex = 14;
			this.uxShowBarBellylengthGt30.Text = "Bauchumfang";
			this.uxShowBarBellylengthGt30.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarCellshareGt30
			// 
			this.uxShowBarCellshareGt30.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarCellshareGt30.Location = new System.Drawing.Point(13, 144);
			this.uxShowBarCellshareGt30.Name = "uxShowBarCellshareGt30";
			this.uxShowBarCellshareGt30.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarCellshareGt30.TabIndex = 14;
			this.uxShowBarCellshareGt30.Text = "Zellanteil";
			this.uxShowBarCellshareGt30.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// groupBox24
			// 
			this.groupBox24.Location = new System.Drawing.Point(16, 8);
			this.groupBox24.Name = "groupBox24";
			this.groupBox24.Size = new System.Drawing.Size(464, 8);
			this.groupBox24.TabIndex = 5;
			this.groupBox24.TabStop = false;
			// 
			// groupBox30
			// 
			this.groupBox30.Controls.Add(this.uxShowBarBmiGt18);
			this.groupBox30.Controls.Add(this.uxShowBarPaGt18);
			this.groupBox30.Controls.Add(this.uxShowBarEcwGt18);
			this.groupBox30.Controls.Add(this.uxShowBarFmGt18);
			this.groupBox30.Controls.Add(this.uxShowBarAsmmGt18);
			this.groupBox30.Controls.Add(this.uxShowBarFfmiGt18);
			this.groupBox30.Controls.Add(this.uxShowBarCellshareGt18);
			this.groupBox30.Controls.Add(this.uxShowBarBellylengthGt18);
			this.groupBox30.Location = new System.Drawing.Point(130, 27);
			this.groupBox30.Name = "groupBox30";
			this.groupBox30.Size = new System.Drawing.Size(108, 272);
			this.groupBox30.TabIndex = 32;
			this.groupBox30.TabStop = false;
			this.groupBox30.Text = "ab 18 Jahre";
			// 
			// uxShowBarBmiGt18
			// 
			this.uxShowBarBmiGt18.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarBmiGt18.Location = new System.Drawing.Point(13, 234);
			this.uxShowBarBmiGt18.Name = "uxShowBarBmiGt18";
			this.uxShowBarBmiGt18.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarBmiGt18.TabIndex = 16;
			this.uxShowBarBmiGt18.Text = "BMI";
			this.uxShowBarBmiGt18.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarPaGt18
			// 
			this.uxShowBarPaGt18.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarPaGt18.Location = new System.Drawing.Point(13, 204);
			this.uxShowBarPaGt18.Name = "uxShowBarPaGt18";
			this.uxShowBarPaGt18.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarPaGt18.TabIndex = 15;
			this.uxShowBarPaGt18.Text = "Phasenwinkel\r\n";
			this.uxShowBarPaGt18.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarEcwGt18
			// 
			this.uxShowBarEcwGt18.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarEcwGt18.Location = new System.Drawing.Point(13, 54);
			this.uxShowBarEcwGt18.Name = "uxShowBarEcwGt18";
			this.uxShowBarEcwGt18.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarEcwGt18.TabIndex = 14;
			this.uxShowBarEcwGt18.Text = "ECW";
			this.uxShowBarEcwGt18.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarFmGt18
			// 
			this.uxShowBarFmGt18.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarFmGt18.Location = new System.Drawing.Point(13, 24);
			this.uxShowBarFmGt18.Name = "uxShowBarFmGt18";
			this.uxShowBarFmGt18.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarFmGt18.TabIndex = 14;
			this.uxShowBarFmGt18.Text = "Fettmasse";
			this.uxShowBarFmGt18.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarAsmmGt18
			// 
			this.uxShowBarAsmmGt18.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarAsmmGt18.Location = new System.Drawing.Point(13, 84);
			this.uxShowBarAsmmGt18.Name = "uxShowBarAsmmGt18";
			this.uxShowBarAsmmGt18.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarAsmmGt18.TabIndex = 14;
			this.uxShowBarAsmmGt18.Text = "ASMM";
			this.uxShowBarAsmmGt18.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarFfmiGt18
			// 
			this.uxShowBarFfmiGt18.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarFfmiGt18.Location = new System.Drawing.Point(13, 114);
			this.uxShowBarFfmiGt18.Name = "uxShowBarFfmiGt18";
			this.uxShowBarFfmiGt18.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarFfmiGt18.TabIndex = 14;
			this.uxShowBarFfmiGt18.Text = "FFMI";
			this.uxShowBarFfmiGt18.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarCellshareGt18
			// 
			this.uxShowBarCellshareGt18.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarCellshareGt18.Location = new System.Drawing.Point(13, 144);
			this.uxShowBarCellshareGt18.Name = "uxShowBarCellshareGt18";
			this.uxShowBarCellshareGt18.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarCellshareGt18.TabIndex = 14;
			this.uxShowBarCellshareGt18.Text = "Cell proportion";
			this.uxShowBarCellshareGt18.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxShowBarBellylengthGt18
			// 
			this.uxShowBarBellylengthGt18.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarBellylengthGt18.Location = new System.Drawing.Point(13, 174);
			this.uxShowBarBellylengthGt18.Name = "uxShowBarBellylengthGt18";
			this.uxShowBarBellylengthGt18.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarBellylengthGt18.TabIndex = 14;
			this.uxShowBarBellylengthGt18.Text = "Bauchumfang";
			this.uxShowBarBellylengthGt18.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// groupBox29
			// 
			this.groupBox29.Controls.Add(this.uxShowBarCellshareLt18);
			this.groupBox29.Controls.Add(this.uxWithBellylengthLt18);
			this.groupBox29.Location = new System.Drawing.Point(16, 27);
			this.groupBox29.Name = "groupBox29";
			this.groupBox29.Size = new System.Drawing.Size(108, 181);
			this.groupBox29.TabIndex = 32;
			this.groupBox29.TabStop = false;
			this.groupBox29.Text = "bis 17 Jahre";
			// 
			// uxShowBarCellshareLt18
			// 
			this.uxShowBarCellshareLt18.Enabled = false;
			this.uxShowBarCellshareLt18.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxShowBarCellshareLt18.Location = new System.Drawing.Point(13, 24);
			this.uxShowBarCellshareLt18.Name = "uxShowBarCellshareLt18";
			this.uxShowBarCellshareLt18.Size = new System.Drawing.Size(95, 24);
			this.uxShowBarCellshareLt18.TabIndex = 14;
			this.uxShowBarCellshareLt18.Text = "Zellanteil";
			this.uxShowBarCellshareLt18.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// uxWithBellylengthLt18
			// 
			this.uxWithBellylengthLt18.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxWithBellylengthLt18.Location = new System.Drawing.Point(13, 54);
			this.uxWithBellylengthLt18.Name = "uxWithBellylengthLt18";
			this.uxWithBellylengthLt18.Size = new System.Drawing.Size(95, 24);
			this.uxWithBellylengthLt18.TabIndex = 14;
			this.uxWithBellylengthLt18.Text = "Bauchumfang";
			this.uxWithBellylengthLt18.CheckedChanged += new System.EventHandler(this.doCheckSelectedBars);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.uxResetManualWeightLimits);
			this.panel3.Controls.Add(this.label60);
			this.panel3.Controls.Add(this.groupBox38);
			this.panel3.Controls.Add(this.groupBox37);
			this.panel3.Controls.Add(this.groupBox36);
			this.panel3.Controls.Add(this.label45);
			this.panel3.Controls.Add(this.groupBox17);
			this.panel3.Location = new System.Drawing.Point(3, 376);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(480, 349);
			this.panel3.TabIndex = 40;
			// 
			// uxResetManualWeightLimits
			// 
			this.uxResetManualWeightLimits.Location = new System.Drawing.Point(16, 311);
			this.uxResetManualWeightLimits.Name = "uxResetManualWeightLimits";
			this.uxResetManualWeightLimits.Size = new System.Drawing.Size(450, 23);
			this.uxResetManualWeightLimits.TabIndex = 112;
			this.uxResetManualWeightLimits.Text = "Manuelle Gewichtsgrenzen für alle Patienten zurücksetzen";
			this.uxResetManualWeightLimits.UseVisualStyleBackColor = true;
			this.uxResetManualWeightLimits.Click += new System.EventHandler(this.uxResetManualWeightLimits_Click);
			// 
			// label60
			// 
			this.label60.AutoSize = true;
			this.label60.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
			this.label60.Location = new System.Drawing.Point(8, 283);
			this.label60.Name = "label60";
			this.label60.Size = new System.Drawing.Size(184, 13);
			this.label60.TabIndex = 53;
			this.label60.Text = "Zurücksetzen der manuellen Grenzen";
			// 
			// groupBox38
			// 
			this.groupBox38.Location = new System.Drawing.Point(12, 283);
			this.groupBox38.Name = "groupBox38";
			this.groupBox38.Size = new System.Drawing.Size(464, 8);
			this.groupBox38.TabIndex = 54;
			this.groupBox38.TabStop = false;
			// 
			// groupBox37
			// 
			this.groupBox37.Controls.Add(this.label59);
			this.groupBox37.Controls.Add(this.uxLowerBmiPercentileForMen);
			this.groupBox37.Controls.Add(this.label58);
			this.groupBox37.Controls.Add(this.uxUpperBmiPercentileForMen);
			this.groupBox37.Controls.Add(this.uxLowerBmiPercentileForMenLabel);
			this.groupBox37.Controls.Add(this.uxUpperBmiPercentileForMenLabel);
			this.groupBox37.Location = new System.Drawing.Point(16, 153);
			this.groupBox37.Name = "groupBox37";
			this.groupBox37.Size = new System.Drawing.Size(450, 120);
			this.groupBox37.TabIndex = 52;
			this.groupBox37.TabStop = false;
			this.groupBox37.Text = "Männer";
			// 
			// label59
			// 
			this.label59.AutoSize = true;
			this.label59.Location = new System.Drawing.Point(13, 24);
			this.label59.Name = "label59";
			this.label59.Size = new System.Drawing.Size(153, 13);
			this.label59.TabIndex = 46;
			this.label59.Text = "Untergrenze BMI Perzentile [%]";
			// 
			// uxLowerBmiPercentileForMen
			// 
			this.uxLowerBmiPercentileForMen.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.uxLowerBmiPercentileForMen.Location = new System.Drawing.Point(244, 17);
			this.uxLowerBmiPercentileForMen.Maximum = 97;
			this.uxLowerBmiPercentileForMen.Minimum = 3;
			this.uxLowerBmiPercentileForMen.Name = "uxLowerBmiPercentileForMen";
			this.uxLowerBmiPercentileForMen.Size = new System.Drawing.Size(200, 45);
			this.uxLowerBmiPercentileForMen.TabIndex = 49;
			this.uxLowerBmiPercentileForMen.TickFrequency = 5;
			this.uxLowerBmiPercentileForMen.Value = 10;
			this.uxLowerBmiPercentileForMen.Scroll += new System.EventHandler(this.uxLowerBmiPercentileForMen_Scroll);
			// 
			// label58
			// 
			this.label58.AutoSize = true;
			this.label58.Location = new System.Drawing.Point(13, 70);
			this.label58.Name = "label58";
			this.label58.Size = new System.Drawing.Size(150, 13);
			this.label58.TabIndex = 45;
			this.label58.Text = "Obergrenze BMI Perzentile [%]";
			// 
			// uxUpperBmiPercentileForMen
			// 
			this.uxUpperBmiPercentileForMen.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.uxUpperBmiPercentileForMen.Location = new System.Drawing.Point(244, 68);
			this.uxUpperBmiPercentileForMen.Maximum = 97;
			this.uxUpperBmiPercentileForMen.Minimum = 3;
			this.uxUpperBmiPercentileForMen.Name = "uxUpperBmiPercentileForMen";
			this.uxUpperBmiPercentileForMen.Size = new System.Drawing.Size(200, 45);
			this.uxUpperBmiPercentileForMen.TabIndex = 50;
			this.uxUpperBmiPercentileForMen.TickFrequency = 5;
			this.uxUpperBmiPercentileForMen.Value = 10;
			this.uxUpperBmiPercentileForMen.Scroll += new System.EventHandler(this.uxUpperBmiPercentileForMen_Scroll);
			// 
			// uxLowerBmiPercentileForMenLabel
			// 
			this.uxLowerBmiPercentileForMenLabel.DecimalPlaces = 1;
			this.uxLowerBmiPercentileForMenLabel.Location = new System.Drawing.Point(172, 22);
			this.uxLowerBmiPercentileForMenLabel.Maximum = new decimal(new int[] {
            97,
            0,
            0,
            0});
			this.uxLowerBmiPercentileForMenLabel.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.uxLowerBmiPercentileForMenLabel.Name = "uxLowerBmiPercentileForMenLabel";
			this.uxLowerBmiPercentileForMenLabel.Size = new System.Drawing.Size(58, 20);
			this.uxLowerBmiPercentileForMenLabel.TabIndex = 47;
			this.uxLowerBmiPercentileForMenLabel.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.uxLowerBmiPercentileForMenLabel.ValueChanged += new System.EventHandler(this.uxLowerBmiPercentileForMenLabel_ValueChanged);
			// 
			// uxUpperBmiPercentileForMenLabel
			// 
			this.uxUpperBmiPercentileForMenLabel.DecimalPlaces = 1;
			this.uxUpperBmiPercentileForMenLabel.Location = new System.Drawing.Point(172, 68);
			this.uxUpperBmiPercentileForMenLabel.Maximum = new decimal(new int[] {
            97,
            0,
            0,
            0});
			this.uxUpperBmiPercentileForMenLabel.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.uxUpperBmiPercentileForMenLabel.Name = "uxUpperBmiPercentileForMenLabel";
			this.uxUpperBmiPercentileForMenLabel.Size = new System.Drawing.Size(58, 20);
			this.uxUpperBmiPercentileForMenLabel.TabIndex = 48;
			this.uxUpperBmiPercentileForMenLabel.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.uxUpperBmiPercentileForMenLabel.ValueChanged += new System.EventHandler(this.uxUpperBmiPercentileForMenLabel_ValueChanged);
			// 
			// groupBox36
			// 
			this.groupBox36.Controls.Add(this.uxLowerBmiPercentileForWomen);
			this.groupBox36.Controls.Add(this.uxUpperBmiPercentileForWomen);
			this.groupBox36.Controls.Add(this.uxLowerBmiPercentileForWomenLabel);
			this.groupBox36.Controls.Add(this.uxUpperBmiPercentileForWomenLabel);
			this.groupBox36.Controls.Add(this.label56);
			this.groupBox36.Controls.Add(this.label57);
			this.groupBox36.Location = new System.Drawing.Point(16, 27);
			this.groupBox36.Name = "groupBox36";
			this.groupBox36.Size = new System.Drawing.Size(450, 120);
			this.groupBox36.TabIndex = 51;
			this.groupBox36.TabStop = false;
			this.groupBox36.Text = "Frauen";
			// 
			// uxLowerBmiPercentileForWomen
			// 
			this.uxLowerBmiPercentileForWomen.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.uxLowerBmiPercentileForWomen.Location = new System.Drawing.Point(244, 17);
			this.uxLowerBmiPercentileForWomen.Maximum = 97;
			this.uxLowerBmiPercentileForWomen.Minimum = 3;
			this.uxLowerBmiPercentileForWomen.Name = "uxLowerBmiPercentileForWomen";
			this.uxLowerBmiPercentileForWomen.Size = new System.Drawing.Size(203, 45);
			this.uxLowerBmiPercentileForWomen.TabIndex = 43;
			this.uxLowerBmiPercentileForWomen.TickFrequency = 5;
			this.uxLowerBmiPercentileForWomen.Value = 10;
			this.uxLowerBmiPercentileForWomen.Scroll += new System.EventHandler(this.uxLowerBmiPercentile_Scroll);
			// 
			// uxUpperBmiPercentileForWomen
			// 
			this.uxUpperBmiPercentileForWomen.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.uxUpperBmiPercentileForWomen.Location = new System.Drawing.Point(244, 68);
			this.uxUpperBmiPercentileForWomen.Maximum = 97;
			this.uxUpperBmiPercentileForWomen.Minimum = 3;
			this.uxUpperBmiPercentileForWomen.Name = "uxUpperBmiPercentileForWomen";
			this.uxUpperBmiPercentileForWomen.Size = new System.Drawing.Size(200, 45);
			this.uxUpperBmiPercentileForWomen.TabIndex = 44;
			this.uxUpperBmiPercentileForWomen.TickFrequency = 5;
			this.uxUpperBmiPercentileForWomen.Value = 10;
			this.uxUpperBmiPercentileForWomen.Scroll += new System.EventHandler(this.uxUpperBmiPercentile_Scroll);
			// 
			// uxLowerBmiPercentileForWomenLabel
			// 
			this.uxLowerBmiPercentileForWomenLabel.DecimalPlaces = 1;
			this.uxLowerBmiPercentileForWomenLabel.Location = new System.Drawing.Point(172, 22);
			this.uxLowerBmiPercentileForWomenLabel.Maximum = new decimal(new int[] {
            97,
            0,
            0,
            0});
			this.uxLowerBmiPercentileForWomenLabel.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.uxLowerBmiPercentileForWomenLabel.Name = "uxLowerBmiPercentileForWomenLabel";
			this.uxLowerBmiPercentileForWomenLabel.Size = new System.Drawing.Size(58, 20);
			this.uxLowerBmiPercentileForWomenLabel.TabIndex = 41;
			this.uxLowerBmiPercentileForWomenLabel.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.uxLowerBmiPercentileForWomenLabel.ValueChanged += new System.EventHandler(this.uxLowerBmiPercentileLabel_ValueChanged);
			// 
			// uxUpperBmiPercentileForWomenLabel
			// 
			this.uxUpperBmiPercentileForWomenLabel.DecimalPlaces = 1;
			this.uxUpperBmiPercentileForWomenLabel.Location = new System.Drawing.Point(172, 68);
			this.uxUpperBmiPercentileForWomenLabel.Maximum = new decimal(new int[] {
            97,
            0,
            0,
            0});
			this.uxUpperBmiPercentileForWomenLabel.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.uxUpperBmiPercentileForWomenLabel.Name = "uxUpperBmiPercentileForWomenLabel";
			this.uxUpperBmiPercentileForWomenLabel.Size = new System.Drawing.Size(58, 20);
			this.uxUpperBmiPercentileForWomenLabel.TabIndex = 42;
			this.uxUpperBmiPercentileForWomenLabel.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			this.uxUpperBmiPercentileForWomenLabel.ValueChanged += new System.EventHandler(this.uxUpperBmiPercentileLabel_ValueChanged);
			// 
			// label56
			// 
			this.label56.AutoSize = true;
			this.label56.Location = new System.Drawing.Point(13, 24);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(153, 13);
			this.label56.TabIndex = 8;
			this.label56.Text = "Untergrenze BMI Perzentile [%]";
			// 
			// label57
			// 
			this.label57.AutoSize = true;
			this.label57.Location = new System.Drawing.Point(13, 70);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(150, 13);
			this.label57.TabIndex = 8;
			this.label57.Text = "Obergrenze BMI Perzentile [%]";
			// 
			// label45
			// 
			this.label45.AutoSize = true;
			this.label45.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
			this.label45.Location = new System.Drawing.Point(8, 8);
			this.label45.Name = "label45";
			this.label45.Size = new System.Drawing.Size(267, 13);
			this.label45.TabIndex = 4;
			this.label45.Text = "Perzentilen der BMI Referenzwerte - NVZ (18-79 Jahre)";
			// 
			// groupBox17
			// 
			this.groupBox17.Location = new System.Drawing.Point(16, 8);
			this.groupBox17.Name = "groupBox17";
			this.groupBox17.Size = new System.Drawing.Size(464, 8);
			this.groupBox17.TabIndex = 5;
			this.groupBox17.TabStop = false;
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.uxGewichtsreferenz);
			this.panel6.Controls.Add(this.groupBox20);
			this.panel6.Controls.Add(this.uxCountBcm);
			this.panel6.Location = new System.Drawing.Point(3, 731);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(480, 59);
			this.panel6.TabIndex = 10;
			this.panel6.Visible = false;
			// 
			// uxGewichtsreferenz
			// 
			this.uxGewichtsreferenz.AutoSize = true;
			this.uxGewichtsreferenz.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
			this.uxGewichtsreferenz.Location = new System.Drawing.Point(8, 8);
			this.uxGewichtsreferenz.Name = "uxGewichtsreferenz";
			this.uxGewichtsreferenz.Size = new System.Drawing.Size(89, 13);
			this.uxGewichtsreferenz.TabIndex = 4;
			this.uxGewichtsreferenz.Text = "Gewichtsreferenz";
			// 
			// groupBox20
			// 
			this.groupBox20.Location = new System.Drawing.Point(16, 8);
			this.groupBox20.Name = "groupBox20";
			this.groupBox20.Size = new System.Drawing.Size(464, 8);
			this.groupBox20.TabIndex = 5;
			this.groupBox20.TabStop = false;
			// 
			// uxCountBcm
			// 
			this.uxCountBcm.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxCountBcm.Location = new System.Drawing.Point(27, 32);
			this.uxCountBcm.Name = "uxCountBcm";
			this.uxCountBcm.Size = new System.Drawing.Size(439, 24);
			this.uxCountBcm.TabIndex = 14;
			this.uxCountBcm.Text = "BCM für Referenzbalken mit anrechnen";
			// 
			// uxPageExport
			// 
			this.uxPageExport.Controls.Add(this.panel8);
			this.uxPageExport.Controls.Add(this.panel7);
			this.uxPageExport.Location = new System.Drawing.Point(4, 58);
			this.uxPageExport.Name = "uxPageExport";
			this.uxPageExport.Padding = new System.Windows.Forms.Padding(3);
			this.uxPageExport.Size = new System.Drawing.Size(511, 489);
			this.uxPageExport.TabIndex = 11;
			this.uxPageExport.Text = "Export-Einstellungen";
			this.uxPageExport.UseVisualStyleBackColor = true;
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.uxAutomaticImportDoDelete);
			this.panel8.Controls.Add(this.uxAutomaticImportCategory);
			this.panel8.Controls.Add(this.uxImportCategory);
			this.panel8.Controls.Add(this.label17);
			this.panel8.Controls.Add(this.label14);
			this.panel8.Controls.Add(this.label15);
			this.panel8.Controls.Add(this.uxImportPathSelect);
			this.panel8.Controls.Add(this.uxAutomaticImportPath);
			this.panel8.Controls.Add(this.uxAutomaticImportIntervall);
			this.panel8.Controls.Add(this.label16);
			this.panel8.Controls.Add(this.groupBox22);
			this.panel8.Controls.Add(this.uxAutomaticImport);
			this.panel8.Location = new System.Drawing.Point(2, 126);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(488, 179);
			this.panel8.TabIndex = 32;
			// 
			// uxAutomaticImportDoDelete
			// 
			this.uxAutomaticImportDoDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxAutomaticImportDoDelete.Location = new System.Drawing.Point(27, 136);
			this.uxAutomaticImportDoDelete.Name = "uxAutomaticImportDoDelete";
			this.uxAutomaticImportDoDelete.Size = new System.Drawing.Size(439, 24);
			this.uxAutomaticImportDoDelete.TabIndex = 29;
			this.uxAutomaticImportDoDelete.Text = "Quelldatei nach Import löschen";
			// 
			// uxAutomaticImportCategory
			// 
			this.uxAutomaticImportCategory.Location = new System.Drawing.Point(142, 110);
			this.uxAutomaticImportCategory.Name = "uxAutomaticImportCategory";
			this.uxAutomaticImportCategory.ReadOnly = true;
			this.uxAutomaticImportCategory.Size = new System.Drawing.Size(246, 20);
			this.uxAutomaticImportCategory.TabIndex = 28;
			// 
			// uxImportCategory
			// 
			this.uxImportCategory.Location = new System.Drawing.Point(394, 108);
			this.uxImportCategory.Name = "uxImportCategory";
			this.uxImportCategory.Size = new System.Drawing.Size(32, 23);
			this.uxImportCategory.TabIndex = 27;
			this.uxImportCategory.Text = "...";
			this.uxImportCategory.UseVisualStyleBackColor = true;
			this.uxImportCategory.Click += new System.EventHandler(this.uxImportCategory_Click);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(24, 112);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(62, 13);
			this.label17.TabIndex = 26;
			this.label17.Text = "Ziel-Gruppe";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(24, 86);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(102, 13);
			this.label14.TabIndex = 26;
			this.label14.Text = "Export-Intervall [min]";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(24, 61);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(29, 13);
			this.label15.TabIndex = 25;
			this.label15.Text = "Pfad";
			// 
			// uxImportPathSelect
			// 
			this.uxImportPathSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxImportPathSelect.Location = new System.Drawing.Point(394, 56);
			this.uxImportPathSelect.Name = "uxImportPathSelect";
			this.uxImportPathSelect.Size = new System.Drawing.Size(32, 23);
			this.uxImportPathSelect.TabIndex = 24;
			this.uxImportPathSelect.Text = "...";
			this.uxImportPathSelect.Click += new System.EventHandler(this.uxImportPathSelect_Click);
			// 
			// uxAutomaticImportPath
			// 
			this.uxAutomaticImportPath.Location = new System.Drawing.Point(142, 58);
			this.uxAutomaticImportPath.Name = "uxAutomaticImportPath";
			this.uxAutomaticImportPath.ReadOnly = true;
			this.uxAutomaticImportPath.Size = new System.Drawing.Size(246, 20);
			this.uxAutomaticImportPath.TabIndex = 23;
			// 
			// uxAutomaticImportIntervall
			// 
			this.uxAutomaticImportIntervall.Location = new System.Drawing.Point(142, 84);
			this.uxAutomaticImportIntervall.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
			this.uxAutomaticImportIntervall.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.uxAutomaticImportIntervall.Name = "uxAutomaticImportIntervall";
			this.uxAutomaticImportIntervall.Size = new System.Drawing.Size(56, 20);
			this.uxAutomaticImportIntervall.TabIndex = 22;
			this.uxAutomaticImportIntervall.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
			this.label16.Location = new System.Drawing.Point(8, 8);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(36, 13);
			this.label16.TabIndex = 4;
			this.label16.Text = "Import";
			// 
			// groupBox22
			// 
			this.groupBox22.Location = new System.Drawing.Point(16, 8);
			this.groupBox22.Name = "groupBox22";
			this.groupBox22.Size = new System.Drawing.Size(464, 8);
			this.groupBox22.TabIndex = 5;
			this.groupBox22.TabStop = false;
			// 
			// uxAutomaticImport
			// 
			this.uxAutomaticImport.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxAutomaticImport.Location = new System.Drawing.Point(27, 32);
			this.uxAutomaticImport.Name = "uxAutomaticImport";
			this.uxAutomaticImport.Size = new System.Drawing.Size(439, 24);
			this.uxAutomaticImport.TabIndex = 14;
			this.uxAutomaticImport.Text = "automatischen Import aktivieren";
			this.uxAutomaticImport.CheckedChanged += new System.EventHandler(this.uxAutomaticImport_CheckedChanged);
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.label13);
			this.panel7.Controls.Add(this.label12);
			this.panel7.Controls.Add(this.uxExportPathSelect);
			this.panel7.Controls.Add(this.uxAccessExportPath);
			this.panel7.Controls.Add(this.uxAccessExportIntervall);
			this.panel7.Controls.Add(this.label11);
			this.panel7.Controls.Add(this.groupBox21);
			this.panel7.Controls.Add(this.uxActivateAutomaticAccessExport);
			this.panel7.Location = new System.Drawing.Point(2, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(488, 120);
			this.panel7.TabIndex = 31;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(24, 86);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(102, 13);
			this.label13.TabIndex = 26;
			this.label13.Text = "Export-Intervall [min]";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(24, 61);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(29, 13);
			this.label12.TabIndex = 25;
			this.label12.Text = "Pfad";
			// 
			// uxExportPathSelect
			// 
			this.uxExportPathSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxExportPathSelect.Location = new System.Drawing.Point(394, 56);
			this.uxExportPathSelect.Name = "uxExportPathSelect";
			this.uxExportPathSelect.Size = new System.Drawing.Size(32, 23);
			this.uxExportPathSelect.TabIndex = 24;
			this.uxExportPathSelect.Text = "...";
			this.uxExportPathSelect.Click += new System.EventHandler(this.uxExportPathSelect_Click);
			// 
			// uxAccessExportPath
			// 
			this.uxAccessExportPath.Location = new System.Drawing.Point(142, 58);
			this.uxAccessExportPath.Name = "uxAccessExportPath";
			this.uxAccessExportPath.ReadOnly = true;
			this.uxAccessExportPath.Size = new System.Drawing.Size(246, 20);
			this.uxAccessExportPath.TabIndex = 23;
			// 
			// uxAccessExportIntervall
			// 
			this.uxAccessExportIntervall.Location = new System.Drawing.Point(142, 84);
			this.uxAccessExportIntervall.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
			this.uxAccessExportIntervall.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.uxAccessExportIntervall.Name = "uxAccessExportIntervall";
			this.uxAccessExportIntervall.Size = new System.Drawing.Size(56, 20);
			this.uxAccessExportIntervall.TabIndex = 22;
			this.uxAccessExportIntervall.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
			this.label11.Location = new System.Drawing.Point(8, 8);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(75, 13);
			this.label11.TabIndex = 4;
			this.label11.Text = "Access-Export";
			// 
			// groupBox21
			// 
			this.groupBox21.Location = new System.Drawing.Point(16, 8);
			this.groupBox21.Name = "groupBox21";
			this.groupBox21.Size = new System.Drawing.Size(464, 8);
			this.groupBox21.TabIndex = 5;
			this.groupBox21.TabStop = false;
			// 
			// uxActivateAutomaticAccessExport
			// 
			this.uxActivateAutomaticAccessExport.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.uxActivateAutomaticAccessExport.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxActivateAutomaticAccessExport.Location = new System.Drawing.Point(27, 32);
			this.uxActivateAutomaticAccessExport.Name = "uxActivateAutomaticAccessExport";
			this.uxActivateAutomaticAccessExport.Size = new System.Drawing.Size(439, 24);
			this.uxActivateAutomaticAccessExport.TabIndex = 14;
			this.uxActivateAutomaticAccessExport.Text = "automatischen Access-Export aktivieren";
			this.uxActivateAutomaticAccessExport.UseVisualStyleBackColor = false;
			this.uxActivateAutomaticAccessExport.CheckedChanged += new System.EventHandler(this.uxActivateAutomaticAccessExport_CheckedChanged);
			// 
			// uxPageImports
			// 
			this.uxPageImports.Controls.Add(this.flowLayoutPanel1);
			this.uxPageImports.Location = new System.Drawing.Point(4, 58);
			this.uxPageImports.Name = "uxPageImports";
			this.uxPageImports.Padding = new System.Windows.Forms.Padding(3);
			this.uxPageImports.Size = new System.Drawing.Size(511, 489);
			this.uxPageImports.TabIndex = 13;
			this.uxPageImports.Text = "Import- und QR-Code Einstellungen";
			this.uxPageImports.UseVisualStyleBackColor = true;
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.AutoScroll = true;
			this.flowLayoutPanel1.Controls.Add(this.uxPanelPruefintervall);
			this.flowLayoutPanel1.Controls.Add(this.uxPanelAppImport);
			this.flowLayoutPanel1.Controls.Add(this.uxPanelQrcode);
			this.flowLayoutPanel1.Controls.Add(this.uxPanelXmlImExport);
			this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			this.flowLayoutPanel1.Size = new System.Drawing.Size(505, 483);
			this.flowLayoutPanel1.TabIndex = 33;
			// 
			// uxPanelPruefintervall
			// 
			this.uxPanelPruefintervall.Controls.Add(this.uxDoAutoImport);
			this.uxPanelPruefintervall.Controls.Add(this.label28);
			this.uxPanelPruefintervall.Controls.Add(this.groupBox28);
			this.uxPanelPruefintervall.Controls.Add(this.label33);
			this.uxPanelPruefintervall.Controls.Add(this.uxImportCheckIntervall);
			this.uxPanelPruefintervall.Location = new System.Drawing.Point(3, 3);
			this.uxPanelPruefintervall.Name = "uxPanelPruefintervall";
			this.uxPanelPruefintervall.Size = new System.Drawing.Size(480, 80);
			this.uxPanelPruefintervall.TabIndex = 0;
			// 
			// uxDoAutoImport
			// 
			this.uxDoAutoImport.AutoSize = true;
			this.uxDoAutoImport.Location = new System.Drawing.Point(17, 52);
			this.uxDoAutoImport.Name = "uxDoAutoImport";
			this.uxDoAutoImport.Size = new System.Drawing.Size(177, 17);
			this.uxDoAutoImport.TabIndex = 36;
			this.uxDoAutoImport.Text = "Automatischen Import aktivieren";
			this.uxDoAutoImport.UseVisualStyleBackColor = true;
			this.uxDoAutoImport.CheckedChanged += new System.EventHandler(this.uxDoAutoImport_CheckedChanged);
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
			this.label28.Location = new System.Drawing.Point(3, 0);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(52, 13);
			this.label28.TabIndex = 33;
			this.label28.Text = "Allgemein";
			// 
			// groupBox28
			// 
			this.groupBox28.Location = new System.Drawing.Point(11, 0);
			this.groupBox28.Name = "groupBox28";
			this.groupBox28.Size = new System.Drawing.Size(464, 8);
			this.groupBox28.TabIndex = 34;
			this.groupBox28.TabStop = false;
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(14, 24);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(92, 13);
			this.label33.TabIndex = 28;
			this.label33.Text = "Prüf-Intervall [sek]";
			// 
			// uxImportCheckIntervall
			// 
			this.uxImportCheckIntervall.Location = new System.Drawing.Point(150, 21);
			this.uxImportCheckIntervall.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
			this.uxImportCheckIntervall.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.uxImportCheckIntervall.Name = "uxImportCheckIntervall";
			this.uxImportCheckIntervall.Size = new System.Drawing.Size(41, 20);
			this.uxImportCheckIntervall.TabIndex = 14;
			this.uxImportCheckIntervall.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.uxImportCheckIntervall.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.uxImportCheckIntervall.ValueChanged += new System.EventHandler(this.uxImportCheckIntervall_ValueChanged);
			// 
			// uxPanelAppImport
			// 
			this.uxPanelAppImport.Controls.Add(this.label35);
			this.uxPanelAppImport.Controls.Add(this.groupBox27);
			this.uxPanelAppImport.Controls.Add(this.uxAppImportSelectPath);
			this.uxPanelAppImport.Controls.Add(this.uxAppImportPath);
			this.uxPanelAppImport.Controls.Add(this.label37);
			this.uxPanelAppImport.Location = new System.Drawing.Point(3, 89);
			this.uxPanelAppImport.Name = "uxPanelAppImport";
			this.uxPanelAppImport.Size = new System.Drawing.Size(480, 48);
			this.uxPanelAppImport.TabIndex = 33;
			// 
			// label35
			// 
			this.label35.AutoSize = true;
			this.label35.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
			this.label35.Location = new System.Drawing.Point(3, 3);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(60, 13);
			this.label35.TabIndex = 47;
			this.label35.Text = "APP-Import";
			// 
			// groupBox27
			// 
			this.groupBox27.Location = new System.Drawing.Point(11, 3);
			this.groupBox27.Name = "groupBox27";
			this.groupBox27.Size = new System.Drawing.Size(464, 8);
			this.groupBox27.TabIndex = 48;
			this.groupBox27.TabStop = false;
			// 
			// uxAppImportSelectPath
			// 
			this.uxAppImportSelectPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxAppImportSelectPath.Location = new System.Drawing.Point(444, 23);
			this.uxAppImportSelectPath.Name = "uxAppImportSelectPath";
			this.uxAppImportSelectPath.Size = new System.Drawing.Size(29, 23);
			this.uxAppImportSelectPath.TabIndex = 46;
			this.uxAppImportSelectPath.Text = "...";
			this.uxAppImportSelectPath.UseVisualStyleBackColor = true;
			this.uxAppImportSelectPath.Click += new System.EventHandler(this.uxAppImportSelectPath_Click);
			// 
			// uxAppImportPath
			// 
			this.uxAppImportPath.Location = new System.Drawing.Point(150, 24);
			this.uxAppImportPath.Name = "uxAppImportPath";
			this.uxAppImportPath.Size = new System.Drawing.Size(288, 20);
			this.uxAppImportPath.TabIndex = 44;
		}
		#endregion from InitializeComponent
    }
}
