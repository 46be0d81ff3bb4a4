/*
 * Lays out the report, color and patient-grid option pages and hooks up their click handlers.
 */
using BelvaLor.BaseForms;

namespace BelvaLor.Forms
{
    public partial class OptionsForm : BaseSimpleForm
    {
        /// <summary>
        /// Every control it touches must already be constructed, or the first access throws
        /// NullReferenceException.
        /// </summary>
        private void InitializeComponentPart3()
        {
            this.uiPageReportMeasures.Controls.Add(this.uiFieldsSelected);
            this.uiPageReportMeasures.Controls.Add(this.uiFieldsAvailable);
            this.uiPageReportMeasures.Controls.Add(this.button1);
            this.uiPageReportMeasures.Controls.Add(this.uiListReportMesasure);
            this.uiPageReportMeasures.Controls.Add(this.button2);
            this.uiPageReportMeasures.Controls.Add(this.uiReportItemUp);
            this.uiPageReportMeasures.Controls.Add(this.uiReportItemDown);
            this.uiPageReportMeasures.Controls.Add(this.uiListReportMesasureSelected);
            this.uiPageReportMeasures.Location = new System.Drawing.Point(4, 58);
            this.uiPageReportMeasures.Name = "uiPageReportMeasures";
            this.uiPageReportMeasures.Size = new System.Drawing.Size(511, 489);
            this.uiPageReportMeasures.TabIndex = 6;
            this.uiPageReportMeasures.Text = "Report Messungsliste";
            // 
            // uiResetReportML
            // 
            this.uiResetReportML.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uiResetReportML.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiResetReportML.Location = new System.Drawing.Point(256, 453);
            this.uiResetReportML.Name = "uiResetReportML";
            this.uiResetReportML.Size = new System.Drawing.Size(184, 23);
            this.uiResetReportML.TabIndex = 16;
            this.uiResetReportML.Text = "[Standardwerte]";
            this.uiResetReportML.Click += new System.EventHandler(this.uiResetReportML_Click);
            // 
            // uiFieldsSelected
            // 
            this.uiFieldsSelected.Location = new System.Drawing.Point(256, 16);
            this.uiFieldsSelected.Name = "uiFieldsSelected";
            this.uiFieldsSelected.Size = new System.Drawing.Size(184, 23);
            this.uiFieldsSelected.TabIndex = 9;
            this.uiFieldsSelected.Text = "[ausgewählte Felder]";
            // 
            // uiFieldsAvailable
            // 
            this.uiFieldsAvailable.Location = new System.Drawing.Point(16, 16);
            this.uiFieldsAvailable.Name = "uiFieldsAvailable";
            this.uiFieldsAvailable.Size = new System.Drawing.Size(184, 23);
            this.uiFieldsAvailable.TabIndex = 8;
            this.uiFieldsAvailable.Text = "[verfügbare Felder]";
            // 
            // button1
            // 
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button1.Font = new System.Drawing.Font("Webdings", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(208, 120);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(32, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "4";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // uiListReportMesasure
            // 
            this.uiListReportMesasure.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.uiListReportMesasure.Location = new System.Drawing.Point(16, 40);
            this.uiListReportMesasure.Name = "uiListReportMesasure";
            this.uiListReportMesasure.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.uiListReportMesasure.Size = new System.Drawing.Size(184, 407);
            this.uiListReportMesasure.TabIndex = 0;
            this.uiListReportMesasure.DoubleClick += new System.EventHandler(this.uiListReportMesasure_DoubleClick);
            // 
            // button2
            // 
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button2.Font = new System.Drawing.Font("Webdings", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button2.Location = new System.Drawing.Point(208, 152);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(32, 23);
            this.button2.TabIndex = 1;
            this.button2.Text = "3";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // uiReportItemUp
            // 
            this.uiReportItemUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiReportItemUp.Font = new System.Drawing.Font("Webdings", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiReportItemUp.Location = new System.Drawing.Point(448, 120);
            this.uiReportItemUp.Name = "uiReportItemUp";
            this.uiReportItemUp.Size = new System.Drawing.Size(32, 23);
            this.uiReportItemUp.TabIndex = 1;
            this.uiReportItemUp.Text = "5";
            this.uiReportItemUp.Click += new System.EventHandler(this.uiReportItemUp_Click);
            // 
            // uiReportItemDown
            // 
            this.uiReportItemDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiReportItemDown.Font = new System.Drawing.Font("Webdings", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiReportItemDown.Location = new System.Drawing.Point(448, 152);
            this.uiReportItemDown.Name = "uiReportItemDown";
            this.uiReportItemDown.Size = new System.Drawing.Size(32, 23);
            this.uiReportItemDown.TabIndex = 1;
            this.uiReportItemDown.Text = "6";
            this.uiReportItemDown.Click += new System.EventHandler(this.uiReportItemDown_Click);
            // 
            // uiListReportMesasureSelected
            // 
            this.uiListReportMesasureSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.uiListReportMesasureSelected.Location = new System.Drawing.Point(256, 40);
            this.uiListReportMesasureSelected.Name = "uiListReportMesasureSelected";
            this.uiListReportMesasureSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.uiListReportMesasureSelected.Size = new System.Drawing.Size(184, 407);
            this.uiListReportMesasureSelected.TabIndex = 0;
            this.uiListReportMesasureSelected.DoubleClick += new System.EventHandler(this.uiListReportMesasureSelected_DoubleClick);
            // 
            // uiPageColors
            // 
            this.uiPageColors.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.uiPageColors.Controls.Add(this.uxBellylengthLabel);
            this.uiPageColors.Controls.Add(this.uxBellylengthHigh);
            this.uiPageColors.Controls.Add(this.uxBellylengthNormal);
            this.uiPageColors.Controls.Add(this.uxBellylengthLow);
            this.uiPageColors.Controls.Add(this.uiColorsLabel);
            this.uiPageColors.Controls.Add(this.groupBox6);
            this.uiPageColors.Controls.Add(this.uiNomogramLabel);
            this.uiPageColors.Controls.Add(this.uiTcmLabel);
            this.uiPageColors.Controls.Add(this.uiBIAColor3);
            this.uiPageColors.Controls.Add(this.uiBIAColor2);
            this.uiPageColors.Controls.Add(this.uiBIAColor1);
            this.uiPageColors.Controls.Add(this.uiTCMColorFm);
            this.uiPageColors.Controls.Add(this.uiTCMColorFfm);
            this.uiPageColors.Controls.Add(this.uiTCMColorEcm);
            this.uiPageColors.Controls.Add(this.uiTCMColorBcm);
            this.uiPageColors.Controls.Add(this.uiEcwTo);
            this.uiPageColors.Controls.Add(this.uiEcwFrom);
            this.uiPageColors.Controls.Add(this.uiCellshareTo);
            this.uiPageColors.Controls.Add(this.uiCellshareFrom);
            this.uiPageColors.Controls.Add(this.uiPaTo);
            this.uiPageColors.Controls.Add(this.uiPaFrom);
            this.uiPageColors.Controls.Add(this.uiBcmTo);
            this.uiPageColors.Controls.Add(this.uiBcmFrom);
            this.uiPageColors.Controls.Add(this.uiFmTo);
            this.uiPageColors.Controls.Add(this.uiFmFrom);
            this.uiPageColors.Controls.Add(this.uiWeightColorTo);
            this.uiPageColors.Controls.Add(this.uiWeightColorFrom);
            this.uiPageColors.Controls.Add(this.uiEcwLabel);
            this.uiPageColors.Controls.Add(this.uiCellshareLabel);
            this.uiPageColors.Controls.Add(this.uiPaLabel);
            this.uiPageColors.Controls.Add(this.uiBcmLabel);
            this.uiPageColors.Controls.Add(this.uiFmLabel);
            this.uiPageColors.Controls.Add(this.uiWeightLabel);
            this.uiPageColors.Controls.Add(this.uxBellylengthBar);
            this.uiPageColors.Controls.Add(this.uiEcwBar);
            this.uiPageColors.Controls.Add(this.uiCellshareBar);
            this.uiPageColors.Controls.Add(this.uiPaBar);
            this.uiPageColors.Controls.Add(this.uiBcmBar);
            this.uiPageColors.Controls.Add(this.uiFmBar);
            this.uiPageColors.Controls.Add(this.uiWeightBar);
            this.uiPageColors.Location = new System.Drawing.Point(4, 58);
            this.uiPageColors.Name = "uiPageColors";
            this.uiPageColors.Size = new System.Drawing.Size(511, 489);
            this.uiPageColors.TabIndex = 1;
            this.uiPageColors.Text = "[COLORS]";
            // 
            // uxBellylengthLabel
            // 
            this.uxBellylengthLabel.Location = new System.Drawing.Point(24, 176);
            this.uxBellylengthLabel.Name = "uxBellylengthLabel";
            this.uxBellylengthLabel.Size = new System.Drawing.Size(112, 23);
            this.uxBellylengthLabel.TabIndex = 105;
            this.uxBellylengthLabel.Text = "Bauchumfang";
            // 
            // uxBellylengthHigh
            // 
            this.uxBellylengthHigh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxBellylengthHigh.Location = new System.Drawing.Point(448, 176);
            this.uxBellylengthHigh.Name = "uxBellylengthHigh";
            this.uxBellylengthHigh.Size = new System.Drawing.Size(20, 23);
            this.uxBellylengthHigh.TabIndex = 62;
            this.uxBellylengthHigh.Text = "...";
            this.uxBellylengthHigh.Click += new System.EventHandler(this.uxBellylengthHigh_Click);
            // 
            // uxBellylengthNormal
            // 
            this.uxBellylengthNormal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxBellylengthNormal.Location = new System.Drawing.Point(424, 176);
            this.uxBellylengthNormal.Name = "uxBellylengthNormal";
            this.uxBellylengthNormal.Size = new System.Drawing.Size(20, 23);
            this.uxBellylengthNormal.TabIndex = 61;
            this.uxBellylengthNormal.Text = "...";
            this.uxBellylengthNormal.Click += new System.EventHandler(this.uxBellylengthNormal_Click);
            // 
            // uxBellylengthLow
            // 
            this.uxBellylengthLow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxBellylengthLow.Location = new System.Drawing.Point(400, 176);
            this.uxBellylengthLow.Name = "uxBellylengthLow";
            this.uxBellylengthLow.Size = new System.Drawing.Size(20, 23);
            this.uxBellylengthLow.TabIndex = 60;
            this.uxBellylengthLow.Text = "...";
            this.uxBellylengthLow.Click += new System.EventHandler(this.uxBellylengthLow_Click);
            // 
            // uiColorsLabel
            // 
            this.uiColorsLabel.AutoSize = true;
            this.uiColorsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.uiColorsLabel.Location = new System.Drawing.Point(8, 8);
            this.uiColorsLabel.Name = "uiColorsLabel";
            this.uiColorsLabel.Size = new System.Drawing.Size(42, 13);
            this.uiColorsLabel.TabIndex = 57;
            this.uiColorsLabel.Text = "[Colors]";
            // 
            // groupBox6
            // 
            this.groupBox6.Location = new System.Drawing.Point(16, 8);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(464, 8);
            this.groupBox6.TabIndex = 58;
            this.groupBox6.TabStop = false;
            // 
            // uiNomogramLabel
            // 
            this.uiNomogramLabel.Location = new System.Drawing.Point(24, 248);
            this.uiNomogramLabel.Name = "uiNomogramLabel";
            this.uiNomogramLabel.Size = new System.Drawing.Size(112, 32);
            this.uiNomogramLabel.TabIndex = 56;
            this.uiNomogramLabel.Text = "[Nomogram]";
            // 
            // uiTcmLabel
            // 
            this.uiTcmLabel.Location = new System.Drawing.Point(24, 208);
            this.uiTcmLabel.Name = "uiTcmLabel";
            this.uiTcmLabel.Size = new System.Drawing.Size(112, 32);
            this.uiTcmLabel.TabIndex = 55;
            this.uiTcmLabel.Text = "[TCM]";
            // 
            // uiBIAColor3
            // 
            this.uiBIAColor3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiBIAColor3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBIAColor3.Location = new System.Drawing.Point(192, 248);
            this.uiBIAColor3.Name = "uiBIAColor3";
            this.uiBIAColor3.Size = new System.Drawing.Size(20, 20);
            this.uiBIAColor3.TabIndex = 53;
            this.uiBIAColor3.Click += new System.EventHandler(this.uiBIAColor3_Click);
            // 
            // uiBIAColor2
            // 
            this.uiBIAColor2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiBIAColor2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBIAColor2.Location = new System.Drawing.Point(168, 248);
            this.uiBIAColor2.Name = "uiBIAColor2";
            this.uiBIAColor2.Size = new System.Drawing.Size(20, 20);
            this.uiBIAColor2.TabIndex = 52;
            this.uiBIAColor2.Click += new System.EventHandler(this.uiBIAColor2_Click);
            // 
            // uiBIAColor1
            // 
            this.uiBIAColor1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiBIAColor1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiBIAColor1.Location = new System.Drawing.Point(144, 248);
            this.uiBIAColor1.Name = "uiBIAColor1";
            this.uiBIAColor1.Size = new System.Drawing.Size(20, 20);
            this.uiBIAColor1.TabIndex = 51;
            this.uiBIAColor1.Click += new System.EventHandler(this.uiBIAColor1_Click);
            // 
            // uiTCMColorFm
            // 
            this.uiTCMColorFm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTCMColorFm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiTCMColorFm.Location = new System.Drawing.Point(216, 208);
            this.uiTCMColorFm.Name = "uiTCMColorFm";
            this.uiTCMColorFm.Size = new System.Drawing.Size(20, 20);
            this.uiTCMColorFm.TabIndex = 50;
            this.uiTCMColorFm.Click += new System.EventHandler(this.uiTCMColorFm_Click);
            // 
            // uiTCMColorFfm
            // 
            this.uiTCMColorFfm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTCMColorFfm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiTCMColorFfm.Location = new System.Drawing.Point(192, 208);
            this.uiTCMColorFfm.Name = "uiTCMColorFfm";
            this.uiTCMColorFfm.Size = new System.Drawing.Size(20, 20);
            this.uiTCMColorFfm.TabIndex = 49;
            this.uiTCMColorFfm.Click += new System.EventHandler(this.uiTCMColorFfm_Click);
            // 
            // uiTCMColorEcm
            // 
            this.uiTCMColorEcm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTCMColorEcm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiTCMColorEcm.Location = new System.Drawing.Point(168, 208);
            this.uiTCMColorEcm.Name = "uiTCMColorEcm";
            this.uiTCMColorEcm.Size = new System.Drawing.Size(20, 20);
            this.uiTCMColorEcm.TabIndex = 48;
            this.uiTCMColorEcm.Click += new System.EventHandler(this.uiTCMColorEcm_Click);
            // 
            // uiTCMColorBcm
            // 
            this.uiTCMColorBcm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiTCMColorBcm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiTCMColorBcm.Location = new System.Drawing.Point(144, 208);
            this.uiTCMColorBcm.Name = "uiTCMColorBcm";
            this.uiTCMColorBcm.Size = new System.Drawing.Size(20, 20);
            this.uiTCMColorBcm.TabIndex = 47;
            this.uiTCMColorBcm.Click += new System.EventHandler(this.uiTCMColorBcm_Click);
            // 
            // uiEcwTo
            // 
            this.uiEcwTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiEcwTo.Location = new System.Drawing.Point(424, 152);
            this.uiEcwTo.Name = "uiEcwTo";
            this.uiEcwTo.Size = new System.Drawing.Size(20, 23);
            this.uiEcwTo.TabIndex = 46;
            this.uiEcwTo.Text = "...";
            this.uiEcwTo.Click += new System.EventHandler(this.uiEcwTo_Click);
            // 
            // uiEcwFrom
            // 
            this.uiEcwFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiEcwFrom.Location = new System.Drawing.Point(400, 152);
            this.uiEcwFrom.Name = "uiEcwFrom";
            this.uiEcwFrom.Size = new System.Drawing.Size(20, 23);
            this.uiEcwFrom.TabIndex = 45;
            this.uiEcwFrom.Text = "...";
            this.uiEcwFrom.Click += new System.EventHandler(this.uiEcwFrom_Click);
            // 
            // uiCellshareTo
            // 
            this.uiCellshareTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiCellshareTo.Location = new System.Drawing.Point(424, 128);
            this.uiCellshareTo.Name = "uiCellshareTo";
            this.uiCellshareTo.Size = new System.Drawing.Size(20, 23);
            this.uiCellshareTo.TabIndex = 44;
            this.uiCellshareTo.Text = "...";
            this.uiCellshareTo.Click += new System.EventHandler(this.uiCellshareTo_Click);
            // 
            // uiCellshareFrom
            // 
            this.uiCellshareFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiCellshareFrom.Location = new System.Drawing.Point(400, 128);
            this.uiCellshareFrom.Name = "uiCellshareFrom";
            this.uiCellshareFrom.Size = new System.Drawing.Size(20, 23);
            this.uiCellshareFrom.TabIndex = 43;
            this.uiCellshareFrom.Text = "...";
            this.uiCellshareFrom.Click += new System.EventHandler(this.uiCellshareFrom_Click);
            // 
            // uiPaTo
            // 
            this.uiPaTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPaTo.Location = new System.Drawing.Point(424, 104);
            this.uiPaTo.Name = "uiPaTo";
            this.uiPaTo.Size = new System.Drawing.Size(20, 23);
            this.uiPaTo.TabIndex = 42;
            this.uiPaTo.Text = "...";
            this.uiPaTo.Click += new System.EventHandler(this.uiPaTo_Click);
            // 
            // uiPaFrom
            // 
            this.uiPaFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPaFrom.Location = new System.Drawing.Point(400, 104);
            this.uiPaFrom.Name = "uiPaFrom";
            this.uiPaFrom.Size = new System.Drawing.Size(20, 23);
            this.uiPaFrom.TabIndex = 41;
            this.uiPaFrom.Text = "...";
            this.uiPaFrom.Click += new System.EventHandler(this.uiPaFrom_Click);
            // 
            // uiBcmTo
            // 
            this.uiBcmTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiBcmTo.Location = new System.Drawing.Point(424, 80);
            this.uiBcmTo.Name = "uiBcmTo";
            this.uiBcmTo.Size = new System.Drawing.Size(20, 23);
            this.uiBcmTo.TabIndex = 40;
            this.uiBcmTo.Text = "...";
            this.uiBcmTo.Click += new System.EventHandler(this.uiBcmTo_Click);
            // 
            // uiBcmFrom
            // 
            this.uiBcmFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiBcmFrom.Location = new System.Drawing.Point(400, 80);
            this.uiBcmFrom.Name = "uiBcmFrom";
            this.uiBcmFrom.Size = new System.Drawing.Size(20, 23);
            this.uiBcmFrom.TabIndex = 39;
            this.uiBcmFrom.Text = "...";
            this.uiBcmFrom.Click += new System.EventHandler(this.uiBcmFrom_Click);
            // 
            // uiFmTo
            // 
            this.uiFmTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiFmTo.Location = new System.Drawing.Point(424, 56);
            this.uiFmTo.Name = "uiFmTo";
            this.uiFmTo.Size = new System.Drawing.Size(20, 23);
            this.uiFmTo.TabIndex = 33;
            this.uiFmTo.Text = "...";
            this.uiFmTo.Click += new System.EventHandler(this.uiFmTo_Click);
            // 
            // uiFmFrom
            // 
            this.uiFmFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiFmFrom.Location = new System.Drawing.Point(400, 56);
            this.uiFmFrom.Name = "uiFmFrom";
            this.uiFmFrom.Size = new System.Drawing.Size(20, 23);
            this.uiFmFrom.TabIndex = 32;
            this.uiFmFrom.Text = "...";
            this.uiFmFrom.Click += new System.EventHandler(this.uiFmFrom_Click);
            // 
            // uiWeightColorTo
            // 
            this.uiWeightColorTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiWeightColorTo.Location = new System.Drawing.Point(424, 32);
            this.uiWeightColorTo.Name = "uiWeightColorTo";
            this.uiWeightColorTo.Size = new System.Drawing.Size(20, 23);
            this.uiWeightColorTo.TabIndex = 13;
            this.uiWeightColorTo.Text = "...";
            this.uiWeightColorTo.Click += new System.EventHandler(this.uiWeightColorTo_Click);
            // 
            // uiWeightColorFrom
            // 
            this.uiWeightColorFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiWeightColorFrom.Location = new System.Drawing.Point(400, 32);
            this.uiWeightColorFrom.Name = "uiWeightColorFrom";
            this.uiWeightColorFrom.Size = new System.Drawing.Size(20, 23);
            this.uiWeightColorFrom.TabIndex = 12;
            this.uiWeightColorFrom.Text = "...";
            this.uiWeightColorFrom.Click += new System.EventHandler(this.uiWeightColorFrom_Click);
            // 
            // uiEcwLabel
            // 
            this.uiEcwLabel.Location = new System.Drawing.Point(24, 152);
            this.uiEcwLabel.Name = "uiEcwLabel";
            this.uiEcwLabel.Size = new System.Drawing.Size(112, 23);
            this.uiEcwLabel.TabIndex = 11;
            this.uiEcwLabel.Text = "[ECW]";
            // 
            // uiCellshareLabel
            // 
            this.uiCellshareLabel.Location = new System.Drawing.Point(24, 128);
            this.uiCellshareLabel.Name = "uiCellshareLabel";
            this.uiCellshareLabel.Size = new System.Drawing.Size(112, 23);
            this.uiCellshareLabel.TabIndex = 10;
            this.uiCellshareLabel.Text = "[CELLSHARE]";
            // 
            // uiPaLabel
            // 
            this.uiPaLabel.Location = new System.Drawing.Point(24, 104);
            this.uiPaLabel.Name = "uiPaLabel";
            this.uiPaLabel.Size = new System.Drawing.Size(112, 23);
            this.uiPaLabel.TabIndex = 9;
            this.uiPaLabel.Text = "[PA]";
            // 
            // uiBcmLabel
            // 
            this.uiBcmLabel.Location = new System.Drawing.Point(24, 80);
            this.uiBcmLabel.Name = "uiBcmLabel";
            this.uiBcmLabel.Size = new System.Drawing.Size(112, 23);
            this.uiBcmLabel.TabIndex = 8;
            this.uiBcmLabel.Text = "[BCM]";
            // 
            // uiFmLabel
            // 
            this.uiFmLabel.Location = new System.Drawing.Point(24, 56);
            this.uiFmLabel.Name = "uiFmLabel";
            this.uiFmLabel.Size = new System.Drawing.Size(112, 23);
            this.uiFmLabel.TabIndex = 7;
            this.uiFmLabel.Text = "[FM]";
            // 
            // uiWeightLabel
            // 
            this.uiWeightLabel.Location = new System.Drawing.Point(24, 32);
            this.uiWeightLabel.Name = "uiWeightLabel";
            this.uiWeightLabel.Size = new System.Drawing.Size(112, 23);
            this.uiWeightLabel.TabIndex = 6;
            this.uiWeightLabel.Text = "[Weight]";
            // 
            // uxBellylengthBar
            // 
            this.uxBellylengthBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uxBellylengthBar.BackColor = System.Drawing.Color.White;
            this.uxBellylengthBar.BarColor = System.Drawing.Color.Green;
            this.uxBellylengthBar.BarColor2 = System.Drawing.Color.Yellow;
            this.uxBellylengthBar.BarColor3 = System.Drawing.Color.Red;
            this.uxBellylengthBar.BorderColor = System.Drawing.Color.Black;
            this.uxBellylengthBar.Factor = 1D;
            this.uxBellylengthBar.Image = null;
            this.uxBellylengthBar.Is3Color = true;
            this.uxBellylengthBar.IsGradientV2 = false;
            this.uxBellylengthBar.LimitHigh = 75D;
            this.uxBellylengthBar.LimitLow = 25D;
            this.uxBellylengthBar.Location = new System.Drawing.Point(144, 176);
            this.uxBellylengthBar.Median = 0D;
            this.uxBellylengthBar.Name = "uxBellylengthBar";
            this.uxBellylengthBar.PointBackgroundColor = System.Drawing.Color.LemonChiffon;
            this.uxBellylengthBar.PointBorderColor = System.Drawing.Color.Black;
            this.uxBellylengthBar.Position = 0D;
            this.uxBellylengthBar.Size = new System.Drawing.Size(261, 20);
            this.uxBellylengthBar.TabIndex = 59;
            this.uxBellylengthBar.TabStop = false;
            this.uxBellylengthBar.Target = 0D;
            this.uxBellylengthBar.UseLocalizer = true;
            // 
            // uiEcwBar
            // 
            this.uiEcwBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uiEcwBar.BackColor = System.Drawing.Color.White;
            this.uiEcwBar.BarColor = System.Drawing.Color.Red;
            this.uiEcwBar.BarColor2 = System.Drawing.Color.White;
            this.uiEcwBar.BarColor3 = System.Drawing.Color.Green;
            this.uiEcwBar.BorderColor = System.Drawing.Color.Black;
            this.uiEcwBar.Factor = 1D;
            this.uiEcwBar.Image = null;
            this.uiEcwBar.IsGradientV2 = false;
            this.uiEcwBar.LimitHigh = 50D;
            this.uiEcwBar.LimitLow = 50D;
            this.uiEcwBar.Location = new System.Drawing.Point(144, 152);
            this.uiEcwBar.Median = 0D;
            this.uiEcwBar.Name = "uiEcwBar";
            this.uiEcwBar.PointBackgroundColor = System.Drawing.Color.LemonChiffon;
            this.uiEcwBar.PointBorderColor = System.Drawing.Color.Black;
            this.uiEcwBar.Position = 0D;
            this.uiEcwBar.Size = new System.Drawing.Size(261, 20);
            this.uiEcwBar.TabIndex = 38;
            this.uiEcwBar.TabStop = false;
            this.uiEcwBar.Target = 0D;
            this.uiEcwBar.UseLocalizer = true;
            // 
            // uiCellshareBar
            // 
            this.uiCellshareBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uiCellshareBar.BackColor = System.Drawing.Color.White;
            this.uiCellshareBar.BarColor = System.Drawing.Color.Red;
            this.uiCellshareBar.BarColor2 = System.Drawing.Color.White;
            this.uiCellshareBar.BarColor3 = System.Drawing.Color.Green;
            this.uiCellshareBar.BorderColor = System.Drawing.Color.Black;
            this.uiCellshareBar.Factor = 1D;
            this.uiCellshareBar.Image = null;
            this.uiCellshareBar.IsGradientV2 = false;
            this.uiCellshareBar.LimitHigh = 50D;
            this.uiCellshareBar.LimitLow = 50D;
            this.uiCellshareBar.Location = new System.Drawing.Point(144, 128);
            this.uiCellshareBar.Median = 0D;
            this.uiCellshareBar.Name = "uiCellshareBar";
            this.uiCellshareBar.PointBackgroundColor = System.Drawing.Color.LemonChiffon;
            this.uiCellshareBar.PointBorderColor = System.Drawing.Color.Black;
            this.uiCellshareBar.Position = 0D;
            this.uiCellshareBar.Size = new System.Drawing.Size(261, 20);
            this.uiCellshareBar.TabIndex = 37;
            this.uiCellshareBar.TabStop = false;
            this.uiCellshareBar.Target = 0D;
            this.uiCellshareBar.UseLocalizer = true;
            // 
            // uiPaBar
            // 
            this.uiPaBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uiPaBar.BackColor = System.Drawing.Color.White;
            this.uiPaBar.BarColor = System.Drawing.Color.Red;
            this.uiPaBar.BarColor2 = System.Drawing.Color.White;
            this.uiPaBar.BarColor3 = System.Drawing.Color.Green;
            this.uiPaBar.BorderColor = System.Drawing.Color.Black;
            this.uiPaBar.Factor = 1D;
            this.uiPaBar.Image = null;
            this.uiPaBar.IsGradientV2 = false;
            this.uiPaBar.LimitHigh = 50D;
            this.uiPaBar.LimitLow = 50D;
            this.uiPaBar.Location = new System.Drawing.Point(144, 104);
            this.uiPaBar.Median = 0D;
            this.uiPaBar.Name = "uiPaBar";
            this.uiPaBar.PointBackgroundColor = System.Drawing.Color.LemonChiffon;
            this.uiPaBar.PointBorderColor = System.Drawing.Color.Black;
            this.uiPaBar.Position = 0D;
            this.uiPaBar.Size = new System.Drawing.Size(261, 20);
            this.uiPaBar.TabIndex = 36;
            this.uiPaBar.TabStop = false;
            this.uiPaBar.Target = 0D;
            this.uiPaBar.UseLocalizer = true;
            // 
            // uiBcmBar
            // 
            this.uiBcmBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uiBcmBar.BackColor = System.Drawing.Color.White;
            this.uiBcmBar.BarColor = System.Drawing.Color.Red;
            this.uiBcmBar.BarColor2 = System.Drawing.Color.White;
            this.uiBcmBar.BarColor3 = System.Drawing.Color.Green;
            this.uiBcmBar.BorderColor = System.Drawing.Color.Black;
            this.uiBcmBar.Factor = 1D;
            this.uiBcmBar.Image = null;
            this.uiBcmBar.IsGradientV2 = false;
            this.uiBcmBar.LimitHigh = 50D;
            this.uiBcmBar.LimitLow = 50D;
            this.uiBcmBar.Location = new System.Drawing.Point(144, 80);
            this.uiBcmBar.Median = 0D;
            this.uiBcmBar.Name = "uiBcmBar";
            this.uiBcmBar.PointBackgroundColor = System.Drawing.Color.LemonChiffon;
            this.uiBcmBar.PointBorderColor = System.Drawing.Color.Black;
            this.uiBcmBar.Position = 0D;
            this.uiBcmBar.Size = new System.Drawing.Size(261, 20);
            this.uiBcmBar.TabIndex = 35;
            this.uiBcmBar.TabStop = false;
            this.uiBcmBar.Target = 50D;
            this.uiBcmBar.UseLocalizer = true;
            // 
            // uiFmBar
            // 
            this.uiFmBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uiFmBar.BackColor = System.Drawing.Color.White;
            this.uiFmBar.BarColor = System.Drawing.Color.Red;
            this.uiFmBar.BarColor2 = System.Drawing.Color.White;
            this.uiFmBar.BarColor3 = System.Drawing.Color.Green;
            this.uiFmBar.BorderColor = System.Drawing.Color.Black;
            this.uiFmBar.Factor = 1D;
            this.uiFmBar.Image = null;
            this.uiFmBar.IsGradientV2 = false;
            this.uiFmBar.LimitHigh = 50D;
            this.uiFmBar.LimitLow = 50D;
            this.uiFmBar.Location = new System.Drawing.Point(144, 56);
            this.uiFmBar.Median = 0D;
            this.uiFmBar.Name = "uiFmBar";
            this.uiFmBar.PointBackgroundColor = System.Drawing.Color.LemonChiffon;
            this.uiFmBar.PointBorderColor = System.Drawing.Color.Black;
            this.uiFmBar.Position = 0D;
            this.uiFmBar.Size = new System.Drawing.Size(261, 20);
            this.uiFmBar.TabIndex = 34;
            this.uiFmBar.TabStop = false;
            this.uiFmBar.Target = 0D;
            this.uiFmBar.UseLocalizer = true;
            // 
            // uiWeightBar
            // 
            this.uiWeightBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uiWeightBar.BackColor = System.Drawing.Color.White;
            this.uiWeightBar.BarColor = System.Drawing.Color.Red;
            this.uiWeightBar.BarColor2 = System.Drawing.Color.White;
            this.uiWeightBar.BarColor3 = System.Drawing.Color.Green;
            this.uiWeightBar.BorderColor = System.Drawing.Color.Black;
            this.uiWeightBar.Factor = 1D;
            this.uiWeightBar.Image = null;
            this.uiWeightBar.IsGradientV2 = false;
            this.uiWeightBar.LimitHigh = 50D;
            this.uiWeightBar.LimitLow = 50D;
            this.uiWeightBar.Location = new System.Drawing.Point(144, 32);
            this.uiWeightBar.Median = 0D;
            this.uiWeightBar.Name = "uiWeightBar";
            this.uiWeightBar.PointBackgroundColor = System.Drawing.Color.LemonChiffon;
            this.uiWeightBar.PointBorderColor = System.Drawing.Color.Black;
            this.uiWeightBar.Position = 0D;
            this.uiWeightBar.Size = new System.Drawing.Size(261, 20);
            this.uiWeightBar.TabIndex = 14;
            this.uiWeightBar.TabStop = false;
            this.uiWeightBar.Target = 0D;
            this.uiWeightBar.UseLocalizer = true;
            // 
            // uxPagePatientGrid
            // 
            this.uxPagePatientGrid.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.uxPagePatientGrid.Controls.Add(this.uxPatientGridDefaults);
            this.uxPagePatientGrid.Controls.Add(this.uxPatientGridSelected);
            this.uxPagePatientGrid.Controls.Add(this.uxPatientGridAvailable);
            this.uxPagePatientGrid.Controls.Add(this.uxPatientGridFieldSelect);
            this.uxPagePatientGrid.Controls.Add(this.uxPatientGridFields);
            this.uxPagePatientGrid.Controls.Add(this.uxPatientGridFieldDeselect);
            this.uxPagePatientGrid.Controls.Add(this.uxPatientGridFieldUp);
            this.uxPagePatientGrid.Controls.Add(this.uxPatientGridFieldDown);
            this.uxPagePatientGrid.Controls.Add(this.uxPatientGridFieldsSelected);
            this.uxPagePatientGrid.Location = new System.Drawing.Point(4, 58);
            this.uxPagePatientGrid.Name = "uxPagePatientGrid";
            this.uxPagePatientGrid.Size = new System.Drawing.Size(511, 489);
            this.uxPagePatientGrid.TabIndex = 7;
            this.uxPagePatientGrid.Text = "Patientenliste";
            // 
            // uxPatientGridDefaults
            // 
            this.uxPatientGridDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uxPatientGridDefaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxPatientGridDefaults.Location = new System.Drawing.Point(256, 453);
            this.uxPatientGridDefaults.Name = "uxPatientGridDefaults";
            this.uxPatientGridDefaults.Size = new System.Drawing.Size(184, 23);
            this.uxPatientGridDefaults.TabIndex = 25;
            this.uxPatientGridDefaults.Text = "[Standardwerte]";
            this.uxPatientGridDefaults.Click += new System.EventHandler(this.uxPatientGridDefaults_Click);
            // 
            // uxPatientGridSelected
            // 
            this.uxPatientGridSelected.Location = new System.Drawing.Point(256, 16);
            this.uxPatientGridSelected.Name = "uxPatientGridSelected";
            this.uxPatientGridSelected.Size = new System.Drawing.Size(184, 23);
            this.uxPatientGridSelected.TabIndex = 24;
            this.uxPatientGridSelected.Text = "[ausgewählte Felder]";
            // 
            // uxPatientGridAvailable
            // 
            this.uxPatientGridAvailable.Location = new System.Drawing.Point(16, 16);
            this.uxPatientGridAvailable.Name = "uxPatientGridAvailable";
            this.uxPatientGridAvailable.Size = new System.Drawing.Size(184, 23);
            this.uxPatientGridAvailable.TabIndex = 23;
            this.uxPatientGridAvailable.Text = "[verfügbare Felder]";
            // 
            // uxPatientGridFieldSelect
            // 
            this.uxPatientGridFieldSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxPatientGridFieldSelect.Font = new System.Drawing.Font("Webdings", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxPatientGridFieldSelect.Location = new System.Drawing.Point(208, 120);
            this.uxPatientGridFieldSelect.Name = "uxPatientGridFieldSelect";
            this.uxPatientGridFieldSelect.Size = new System.Drawing.Size(32, 23);
            this.uxPatientGridFieldSelect.TabIndex = 22;
            this.uxPatientGridFieldSelect.Text = "4";
            this.uxPatientGridFieldSelect.Click += new System.EventHandler(this.uxPatientGridFieldSelect_Click);
            // 
            // uxPatientGridFields
            // 
            this.uxPatientGridFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.uxPatientGridFields.Location = new System.Drawing.Point(16, 40);
            this.uxPatientGridFields.Name = "uxPatientGridFields";
            this.uxPatientGridFields.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.uxPatientGridFields.Size = new System.Drawing.Size(184, 407);
            this.uxPatientGridFields.TabIndex = 17;
            this.uxPatientGridFields.DoubleClick += new System.EventHandler(this.uxPatientGridFields_DoubleClick);
            // 
            // uxPatientGridFieldDeselect
            // 
            this.uxPatientGridFieldDeselect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxPatientGridFieldDeselect.Font = new System.Drawing.Font("Webdings", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxPatientGridFieldDeselect.Location = new System.Drawing.Point(208, 152);
            this.uxPatientGridFieldDeselect.Name = "uxPatientGridFieldDeselect";
            this.uxPatientGridFieldDeselect.Size = new System.Drawing.Size(32, 23);
            this.uxPatientGridFieldDeselect.TabIndex = 19;
            this.uxPatientGridFieldDeselect.Text = "3";
            this.uxPatientGridFieldDeselect.Click += new System.EventHandler(this.uxPatientGridFieldDeselect_Click);
            // 
            // uxPatientGridFieldUp
            // 
            this.uxPatientGridFieldUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxPatientGridFieldUp.Font = new System.Drawing.Font("Webdings", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxPatientGridFieldUp.Location = new System.Drawing.Point(448, 120);
            this.uxPatientGridFieldUp.Name = "uxPatientGridFieldUp";
            this.uxPatientGridFieldUp.Size = new System.Drawing.Size(32, 23);
            this.uxPatientGridFieldUp.TabIndex = 20;
            this.uxPatientGridFieldUp.Text = "5";
            this.uxPatientGridFieldUp.Click += new System.EventHandler(this.uxPatientGridFieldUp_Click);
            // 
            // uxPatientGridFieldDown
            // 
            this.uxPatientGridFieldDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxPatientGridFieldDown.Font = new System.Drawing.Font("Webdings", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxPatientGridFieldDown.Location = new System.Drawing.Point(448, 152);
            this.uxPatientGridFieldDown.Name = "uxPatientGridFieldDown";
            this.uxPatientGridFieldDown.Size = new System.Drawing.Size(32, 23);
            this.uxPatientGridFieldDown.TabIndex = 21;
            this.uxPatientGridFieldDown.Text = "6";
            this.uxPatientGridFieldDown.Click += new System.EventHandler(this.uxPatientGridFieldDown_Click);
            // 
            // uxPatientGridFieldsSelected
            // 
            this.uxPatientGridFieldsSelected.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.uxPatientGridFieldsSelected.Location = new System.Drawing.Point(256, 40);
            this.uxPatientGridFieldsSelected.Name = "uxPatientGridFieldsSelected";
            this.uxPatientGridFieldsSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.uxPatientGridFieldsSelected.Size = new System.Drawing.Size(184, 407);
            this.uxPatientGridFieldsSelected.TabIndex = 18;
            this.uxPatientGridFieldsSelected.DoubleClick += new System.EventHandler(this.uxPatientGridFieldsSelected_DoubleClick);
            // 
            // uiPageReports
            // 
            this.uiPageReports.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.uiPageReports.Controls.Add(this.panel11);
            this.uiPageReports.Controls.Add(this.uxNomogramRange);
            this.uiPageReports.Controls.Add(this.uxNomogramHint);
            this.uiPageReports.Controls.Add(this.label8);
            this.uiPageReports.Controls.Add(this.groupBox10);
            this.uiPageReports.Controls.Add(this.panel2);
            this.uiPageReports.Controls.Add(this.uiFirstMeasure);
            this.uiPageReports.Controls.Add(this.uiReportsLabel);
            this.uiPageReports.Controls.Add(this.uiProgressMeasure);
            this.uiPageReports.Controls.Add(this.groupBox1);
            this.uiPageReports.Location = new System.Drawing.Point(4, 58);
            this.uiPageReports.Name = "uiPageReports";
            this.uiPageReports.Size = new System.Drawing.Size(511, 489);
            this.uiPageReports.TabIndex = 5;
            this.uiPageReports.Text = "[Reports]";
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.uiDefaultPrinterLabel);
            this.panel11.Controls.Add(this.label46);
            this.panel11.Controls.Add(this.label48);
            this.panel11.Controls.Add(this.groupBox35);
            this.panel11.Controls.Add(this.uxSelectPdfPath);
            this.panel11.Controls.Add(this.uiPrinterList);
            this.panel11.Controls.Add(this.uxPdfPath);
            this.panel11.Location = new System.Drawing.Point(3, 346);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(480, 89);
            this.panel11.TabIndex = 112;
            // 
            // uiDefaultPrinterLabel
            // 
            this.uiDefaultPrinterLabel.AutoSize = true;
            this.uiDefaultPrinterLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.uiDefaultPrinterLabel.Location = new System.Drawing.Point(3, 0);
            this.uiDefaultPrinterLabel.Name = "uiDefaultPrinterLabel";
            this.uiDefaultPrinterLabel.Size = new System.Drawing.Size(92, 13);
            this.uiDefaultPrinterLabel.TabIndex = 43;
            this.uiDefaultPrinterLabel.Text = "[Standarddrucker]";
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(14, 24);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(35, 13);
            this.label46.TabIndex = 8;
            this.label46.Text = "Name";
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(14, 50);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(53, 13);
            this.label48.TabIndex = 6;
            this.label48.Text = "PDF-Pfad";
            // 
            // groupBox35
            // 
            this.groupBox35.Location = new System.Drawing.Point(11, 0);
            this.groupBox35.Name = "groupBox35";
            this.groupBox35.Size = new System.Drawing.Size(464, 8);
            this.groupBox35.TabIndex = 32;
            this.groupBox35.TabStop = false;
            // 
            // uxSelectPdfPath
            // 
            this.uxSelectPdfPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxSelectPdfPath.Location = new System.Drawing.Point(444, 45);
            this.uxSelectPdfPath.Name = "uxSelectPdfPath";
            this.uxSelectPdfPath.Size = new System.Drawing.Size(29, 23);
            this.uxSelectPdfPath.TabIndex = 12;
            this.uxSelectPdfPath.Text = "...";
            this.uxSelectPdfPath.UseVisualStyleBackColor = true;
            this.uxSelectPdfPath.Click += new System.EventHandler(this.uxSelectPdfPath_Click);
            // 
            // uiPrinterList
            // 
            this.uiPrinterList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiPrinterList.Location = new System.Drawing.Point(150, 20);
            this.uiPrinterList.Name = "uiPrinterList";
            this.uiPrinterList.Size = new System.Drawing.Size(288, 21);
            this.uiPrinterList.TabIndex = 42;
            this.uiPrinterList.SelectedIndexChanged += new System.EventHandler(this.uiPrinterList_SelectedIndexChanged);
            // 
            // uxPdfPath
            // 
            this.uxPdfPath.Location = new System.Drawing.Point(150, 47);
            this.uxPdfPath.Name = "uxPdfPath";
            this.uxPdfPath.Size = new System.Drawing.Size(288, 20);
            this.uxPdfPath.TabIndex = 10;
            // 
            // uxNomogramRange
            // 
            this.uxNomogramRange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uxNomogramRange.Location = new System.Drawing.Point(128, 256);
            this.uxNomogramRange.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.uxNomogramRange.Minimum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.uxNomogramRange.Name = "uxNomogramRange";
            this.uxNomogramRange.Size = new System.Drawing.Size(35, 20);
            this.uxNomogramRange.TabIndex = 111;
            this.uxNomogramRange.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.uxNomogramRange.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.uxNomogramRange.ValueChanged += new System.EventHandler(this.uxNomogramRange_ValueChanged);
            // 
            // uxNomogramHint
            // 
            this.uxNomogramHint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.uxNomogramHint.Location = new System.Drawing.Point(161, 254);
            this.uxNomogramHint.Name = "uxNomogramHint";
            this.uxNomogramHint.Size = new System.Drawing.Size(97, 20);
            this.uxNomogramHint.TabIndex = 110;
            this.uxNomogramHint.Text = "600 x 60 Ohm/m";
            this.uxNomogramHint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label8.Location = new System.Drawing.Point(5, 244);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(128, 40);
            this.label8.TabIndex = 110;
            this.label8.Text = "Nomogramm-Weite";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // groupBox10
            // 
            this.groupBox10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox10.Controls.Add(this.uxBackgroundWhite);
            this.groupBox10.Controls.Add(this.uxBackgroundGray);
            this.groupBox10.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox10.Location = new System.Drawing.Point(264, 202);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(216, 40);
            this.groupBox10.TabIndex = 50;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Hintergrund";
            // 
            // uxBackgroundWhite
            // 
            this.uxBackgroundWhite.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxBackgroundWhite.Location = new System.Drawing.Point(16, 16);
            this.uxBackgroundWhite.Name = "uxBackgroundWhite";
            this.uxBackgroundWhite.Size = new System.Drawing.Size(90, 16);
            this.uxBackgroundWhite.TabIndex = 0;
            this.uxBackgroundWhite.Text = "weiß";
            // 
            // uxBackgroundGray
            // 
            this.uxBackgroundGray.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxBackgroundGray.Location = new System.Drawing.Point(112, 15);
            this.uxBackgroundGray.Name = "uxBackgroundGray";
            this.uxBackgroundGray.Size = new System.Drawing.Size(98, 17);
            this.uxBackgroundGray.TabIndex = 0;
            this.uxBackgroundGray.Text = "grau";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panel2.AutoScroll = true;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.uxReportTrend);
            this.panel2.Controls.Add(this.uxReportMSProgress);
            this.panel2.Controls.Add(this.uxReportMSFoodplan);
            this.panel2.Controls.Add(this.uxReportMSFirst);
            this.panel2.Controls.Add(this.uxReportLowCarb);
            this.panel2.Controls.Add(this.uxReportRalbevanSteak);
            this.panel2.Controls.Add(this.uxReportRalbevanClassic);
            this.panel2.Controls.Add(this.uxReportRalbevanAT);
            this.panel2.Controls.Add(this.uxReportFoodplan);
            this.panel2.Controls.Add(this.uxReportDrinkTraining);
            this.panel2.Controls.Add(this.uxReportBiaBericht);
            this.panel2.Controls.Add(this.uxReportStatus);
            this.panel2.Controls.Add(this.uxReportMeasureList);
            this.panel2.Controls.Add(this.uxReportBalanceReport);
            this.panel2.Controls.Add(this.uxReportBarProgress);
            this.panel2.Controls.Add(this.uxReportProgress);
            this.panel2.Controls.Add(this.uxReportData5Points);
            this.panel2.Controls.Add(this.uxReportProgressDiagram);
            this.panel2.Controls.Add(this.uxReportData);
            this.panel2.Controls.Add(this.uxReportMeasure2);
            this.panel2.Controls.Add(this.uxReportMeasure);
            this.panel2.Controls.Add(this.uxReportDialysis);
            this.panel2.Controls.Add(this.uxReportPrdMeasure);
            this.panel2.Controls.Add(this.uxReportGroupBarProgress);
            this.panel2.Controls.Add(this.uxReportGroupData);
            this.panel2.Controls.Add(this.uxReportGroupMeasure);
            this.panel2.Controls.Add(this.uxReportFirstInfo);
            this.panel2.Controls.Add(this.uxReportGeriatricProgress);
            this.panel2.Controls.Add(this.uxReportGeriatricSummary);
            this.panel2.Controls.Add(this.uxReportGeriatric);
            this.panel2.Controls.Add(this.uxReportSegmental);
            this.panel2.Location = new System.Drawing.Point(8, 32);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(472, 164);
            this.panel2.TabIndex = 48;
            // 
            // uxReportTrend
            // 
            this.uxReportTrend.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportTrend.Location = new System.Drawing.Point(0, 721);
            this.uxReportTrend.Name = "uxReportTrend";
            this.uxReportTrend.ReportCount = 0;
            this.uxReportTrend.ReportCount1st = 0;
            this.uxReportTrend.ReportName = "Name";
            this.uxReportTrend.Size = new System.Drawing.Size(453, 24);
            this.uxReportTrend.TabIndex = 143;
            this.uxReportTrend.Visible = false;
            // 
            // uxReportMSProgress
            // 
            this.uxReportMSProgress.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportMSProgress.Location = new System.Drawing.Point(0, 697);
            this.uxReportMSProgress.Name = "uxReportMSProgress";
            this.uxReportMSProgress.ReportCount = 0;
            this.uxReportMSProgress.ReportCount1st = 0;
            this.uxReportMSProgress.ReportName = "Name";
            this.uxReportMSProgress.Size = new System.Drawing.Size(453, 24);
            this.uxReportMSProgress.TabIndex = 142;
            this.uxReportMSProgress.Visible = false;
            // 
            // uxReportMSFoodplan
            // 
            this.uxReportMSFoodplan.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportMSFoodplan.Location = new System.Drawing.Point(0, 672);
            this.uxReportMSFoodplan.Name = "uxReportMSFoodplan";
            this.uxReportMSFoodplan.ReportCount = 0;
            this.uxReportMSFoodplan.ReportCount1st = 0;
            this.uxReportMSFoodplan.ReportName = "Name";
            this.uxReportMSFoodplan.Size = new System.Drawing.Size(453, 25);
            this.uxReportMSFoodplan.TabIndex = 141;
            this.uxReportMSFoodplan.Visible = false;
            // 
            // uxReportMSFirst
            // 
            this.uxReportMSFirst.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportMSFirst.Location = new System.Drawing.Point(0, 648);
            this.uxReportMSFirst.Name = "uxReportMSFirst";
            this.uxReportMSFirst.ReportCount = 0;
            this.uxReportMSFirst.ReportCount1st = 0;
            this.uxReportMSFirst.ReportName = "Name";
            this.uxReportMSFirst.Size = new System.Drawing.Size(453, 24);
            this.uxReportMSFirst.TabIndex = 140;
            this.uxReportMSFirst.Visible = false;
            // 
            // uxReportLowCarb
            // 
            this.uxReportLowCarb.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportLowCarb.Location = new System.Drawing.Point(0, 624);
            this.uxReportLowCarb.Name = "uxReportLowCarb";
            this.uxReportLowCarb.ReportCount = 0;
            this.uxReportLowCarb.ReportCount1st = 0;
            this.uxReportLowCarb.ReportName = "Name";
            this.uxReportLowCarb.Size = new System.Drawing.Size(453, 24);
            this.uxReportLowCarb.TabIndex = 139;
            this.uxReportLowCarb.Visible = false;
            // 
            // uxReportRalbevanSteak
            // 
            this.uxReportRalbevanSteak.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportRalbevanSteak.Location = new System.Drawing.Point(0, 600);
            this.uxReportRalbevanSteak.Name = "uxReportRalbevanSteak";
            this.uxReportRalbevanSteak.ReportCount = 0;
            this.uxReportRalbevanSteak.ReportCount1st = 0;
            this.uxReportRalbevanSteak.ReportName = "Name";
            this.uxReportRalbevanSteak.Size = new System.Drawing.Size(453, 24);
            this.uxReportRalbevanSteak.TabIndex = 138;
            this.uxReportRalbevanSteak.Visible = false;
            // 
            // uxReportRalbevanClassic
            // 
            this.uxReportRalbevanClassic.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportRalbevanClassic.Location = new System.Drawing.Point(0, 576);
            this.uxReportRalbevanClassic.Name = "uxReportRalbevanClassic";
            this.uxReportRalbevanClassic.ReportCount = 0;
            this.uxReportRalbevanClassic.ReportCount1st = 0;
            this.uxReportRalbevanClassic.ReportName = "Name";
            this.uxReportRalbevanClassic.Size = new System.Drawing.Size(453, 24);
            this.uxReportRalbevanClassic.TabIndex = 137;
            this.uxReportRalbevanClassic.Visible = false;
            // 
            // uxReportRalbevanAT
            // 
            this.uxReportRalbevanAT.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportRalbevanAT.Location = new System.Drawing.Point(0, 552);
            this.uxReportRalbevanAT.Name = "uxReportRalbevanAT";
            this.uxReportRalbevanAT.ReportCount = 0;
            this.uxReportRalbevanAT.ReportCount1st = 0;
            this.uxReportRalbevanAT.ReportName = "Name";
            this.uxReportRalbevanAT.Size = new System.Drawing.Size(453, 24);
            this.uxReportRalbevanAT.TabIndex = 136;
            this.uxReportRalbevanAT.Visible = false;
            // 
            // uxReportFoodplan
            // 
            this.uxReportFoodplan.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportFoodplan.Location = new System.Drawing.Point(0, 528);
            this.uxReportFoodplan.Name = "uxReportFoodplan";
            this.uxReportFoodplan.ReportCount = 0;
            this.uxReportFoodplan.ReportCount1st = 0;
            this.uxReportFoodplan.ReportName = "Name";
            this.uxReportFoodplan.Size = new System.Drawing.Size(453, 24);
            this.uxReportFoodplan.TabIndex = 135;
            this.uxReportFoodplan.Visible = false;
            // 
            // uxReportDrinkTraining
            // 
            this.uxReportDrinkTraining.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportDrinkTraining.Location = new System.Drawing.Point(0, 504);
            this.uxReportDrinkTraining.Name = "uxReportDrinkTraining";
            this.uxReportDrinkTraining.ReportCount = 0;
            this.uxReportDrinkTraining.ReportCount1st = 0;
            this.uxReportDrinkTraining.ReportName = "Name";
            this.uxReportDrinkTraining.Size = new System.Drawing.Size(453, 24);
            this.uxReportDrinkTraining.TabIndex = 134;
            this.uxReportDrinkTraining.Visible = false;
            // 
            // uxReportBiaBericht
            // 
            this.uxReportBiaBericht.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportBiaBericht.Location = new System.Drawing.Point(0, 480);
            this.uxReportBiaBericht.Name = "uxReportBiaBericht";
            this.uxReportBiaBericht.ReportCount = 0;
            this.uxReportBiaBericht.ReportCount1st = 0;
            this.uxReportBiaBericht.ReportName = "Name";
            this.uxReportBiaBericht.Size = new System.Drawing.Size(453, 24);
            this.uxReportBiaBericht.TabIndex = 144;
            this.uxReportBiaBericht.Visible = false;
            // 
            // uxReportStatus
            // 
            this.uxReportStatus.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportStatus.Location = new System.Drawing.Point(0, 456);
            this.uxReportStatus.Name = "uxReportStatus";
            this.uxReportStatus.ReportCount = 0;
            this.uxReportStatus.ReportCount1st = 0;
            this.uxReportStatus.ReportName = "Name";
            this.uxReportStatus.Size = new System.Drawing.Size(453, 24);
            this.uxReportStatus.TabIndex = 133;
            this.uxReportStatus.Visible = false;
            // 
            // uxReportMeasureList
            // 
            this.uxReportMeasureList.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportMeasureList.Location = new System.Drawing.Point(0, 432);
            this.uxReportMeasureList.Name = "uxReportMeasureList";
            this.uxReportMeasureList.ReportCount = 0;
            this.uxReportMeasureList.ReportCount1st = 0;
            this.uxReportMeasureList.ReportName = "Name";
            this.uxReportMeasureList.Size = new System.Drawing.Size(453, 24);
            this.uxReportMeasureList.TabIndex = 132;
            this.uxReportMeasureList.Visible = false;
            // 
            // uxReportBalanceReport
            // 
            this.uxReportBalanceReport.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportBalanceReport.Location = new System.Drawing.Point(0, 408);
            this.uxReportBalanceReport.Name = "uxReportBalanceReport";
            this.uxReportBalanceReport.ReportCount = 0;
            this.uxReportBalanceReport.ReportCount1st = 0;
            this.uxReportBalanceReport.ReportName = "Name";
            this.uxReportBalanceReport.Size = new System.Drawing.Size(453, 24);
            this.uxReportBalanceReport.TabIndex = 131;
            this.uxReportBalanceReport.Visible = false;
            // 
            // uxReportBarProgress
            // 
            this.uxReportBarProgress.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportBarProgress.Location = new System.Drawing.Point(0, 384);
            this.uxReportBarProgress.Name = "uxReportBarProgress";
            this.uxReportBarProgress.ReportCount = 0;
            this.uxReportBarProgress.ReportCount1st = 0;
            this.uxReportBarProgress.ReportName = "Name";
            this.uxReportBarProgress.Size = new System.Drawing.Size(453, 24);
            this.uxReportBarProgress.TabIndex = 130;
            // 
            // uxReportProgress
            // 
            this.uxReportProgress.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportProgress.Location = new System.Drawing.Point(0, 360);
            this.uxReportProgress.Name = "uxReportProgress";
            this.uxReportProgress.ReportCount = 0;
            this.uxReportProgress.ReportCount1st = 0;
            this.uxReportProgress.ReportName = "Name";
            this.uxReportProgress.Size = new System.Drawing.Size(453, 24);
            this.uxReportProgress.TabIndex = 129;
            this.uxReportProgress.Visible = false;
            // 
            // uxReportData5Points
            // 
            this.uxReportData5Points.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportData5Points.Location = new System.Drawing.Point(0, 336);
            this.uxReportData5Points.Name = "uxReportData5Points";
            this.uxReportData5Points.ReportCount = 0;
            this.uxReportData5Points.ReportCount1st = 0;
            this.uxReportData5Points.ReportName = "Name";
            this.uxReportData5Points.Size = new System.Drawing.Size(453, 24);
            this.uxReportData5Points.TabIndex = 128;
            this.uxReportData5Points.Visible = false;
            // 
            // uxReportProgressDiagram
            // 
            this.uxReportProgressDiagram.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportProgressDiagram.Location = new System.Drawing.Point(0, 312);
            this.uxReportProgressDiagram.Name = "uxReportProgressDiagram";
            this.uxReportProgressDiagram.ReportCount = 0;
            this.uxReportProgressDiagram.ReportCount1st = 0;
            this.uxReportProgressDiagram.ReportName = "Name";
            this.uxReportProgressDiagram.Size = new System.Drawing.Size(453, 24);
            this.uxReportProgressDiagram.TabIndex = 127;
            this.uxReportProgressDiagram.Visible = false;
            // 
            // uxReportData
            // 
            this.uxReportData.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportData.Location = new System.Drawing.Point(0, 288);
            this.uxReportData.Name = "uxReportData";
            this.uxReportData.ReportCount = 0;
            this.uxReportData.ReportCount1st = 0;
            this.uxReportData.ReportName = "Name";
            this.uxReportData.Size = new System.Drawing.Size(453, 24);
            this.uxReportData.TabIndex = 126;
            this.uxReportData.Visible = false;
            // 
            // uxReportMeasure2
            // 
            this.uxReportMeasure2.Dock = System.Windows.Forms.DockStyle.Top;
            this.uxReportMeasure2.Location = new System.Drawing.Point(0, 264);
            this.uxReportMeasure2.Name = "uxReportMeasure2";
            this.uxReportMeasure2.ReportCount = 0;
        }
    }
}
