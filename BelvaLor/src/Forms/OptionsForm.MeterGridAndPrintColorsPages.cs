/*
 * Lays out the option pages' controls and hooks up their event handlers.
 */
using System;
using System.Windows.Forms;


namespace BelvaLor.Forms
{
    public partial class OptionsForm : BelvaLor.BaseForms.BaseSimpleForm
    {
        /// <summary>
        /// Every control field used here must already exist when this runs.
        /// </summary>
        private void InitializeComponentPart2()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));

            this.panel9.Controls.Add(this.uxRestoreDeletedData);
            this.panel9.Controls.Add(this.uxDatebasefunctions);
            this.panel9.Controls.Add(this.groupBox23);
            this.panel9.Location = new System.Drawing.Point(0, 262);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(488, 65);
            this.panel9.TabIndex = 32;

            // 
            // uxRestoreDeletedData
            // 
            this.uxRestoreDeletedData.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxRestoreDeletedData.Location = new System.Drawing.Point(24, 32);
            this.uxRestoreDeletedData.Name = "uxRestoreDeletedData";
            this.uxRestoreDeletedData.Size = new System.Drawing.Size(243, 23);
            this.uxRestoreDeletedData.TabIndex = 22;
            this.uxRestoreDeletedData.Text = "Restore";
            this.uxRestoreDeletedData.Click += new System.EventHandler(this.uxRestoreDeletedData_Click);
            // 
            // uxDatebasefunctions
            // 
            this.uxDatebasefunctions.AutoSize = true;
            this.uxDatebasefunctions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.uxDatebasefunctions.Location = new System.Drawing.Point(8, 8);
            this.uxDatebasefunctions.Name = "uxDatebasefunctions";
            this.uxDatebasefunctions.Size = new System.Drawing.Size(98, 13);
            this.uxDatebasefunctions.TabIndex = 4;
            this.uxDatebasefunctions.Text = "Datenbankfunktion";
            // 
            // groupBox23
            // 
            this.groupBox23.Location = new System.Drawing.Point(16, 8);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(464, 8);
            this.groupBox23.TabIndex = 5;
            this.groupBox23.TabStop = false;

            this.panel4.Controls.Add(this.label7);
            this.panel4.Controls.Add(this.uxWorkingPath);
            this.panel4.Controls.Add(this.uxSetWorkingPath);
            this.panel4.Controls.Add(this.uxResetWorkingPath);
            this.panel4.Controls.Add(this.groupBox15);
            this.panel4.Location = new System.Drawing.Point(0, 327);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(488, 65);
            this.panel4.TabIndex = 30;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.label7.Location = new System.Drawing.Point(8, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(92, 13);
            this.label7.TabIndex = 22;
            this.label7.Text = "Arbeitsverzeichnis";
            // 
            // uxWorkingPath
            // 
            this.uxWorkingPath.Location = new System.Drawing.Point(24, 33);
            this.uxWorkingPath.Name = "uxWorkingPath";
            this.uxWorkingPath.Size = new System.Drawing.Size(246, 20);
            this.uxWorkingPath.TabIndex = 20;
            // 
            // uxSetWorkingPath
            // 
            this.uxSetWorkingPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxSetWorkingPath.Location = new System.Drawing.Point(276, 32);
            this.uxSetWorkingPath.Name = "uxSetWorkingPath";
            this.uxSetWorkingPath.Size = new System.Drawing.Size(32, 23);
            this.uxSetWorkingPath.TabIndex = 21;
            this.uxSetWorkingPath.Text = "...";
            this.uxSetWorkingPath.Click += new System.EventHandler(this.uxSetWorkingPath_Click);
            // 
            // uxResetWorkingPath
            // 
            this.uxResetWorkingPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxResetWorkingPath.Location = new System.Drawing.Point(312, 32);
            this.uxResetWorkingPath.Name = "uxResetWorkingPath";
            this.uxResetWorkingPath.Size = new System.Drawing.Size(136, 23);
            this.uxResetWorkingPath.TabIndex = 21;
            this.uxResetWorkingPath.Text = "Reset";
            this.uxResetWorkingPath.Click += new System.EventHandler(this.uxResetWorkingPath_Click);
            // 
            // groupBox15
            // 
            this.groupBox15.Location = new System.Drawing.Point(16, 8);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(464, 8);
            this.groupBox15.TabIndex = 23;
            this.groupBox15.TabStop = false;
            // 
            // uxDefaultCategoryReset
            // 
            this.uxDefaultCategoryReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxDefaultCategoryReset.Location = new System.Drawing.Point(312, 32);
            this.uxDefaultCategoryReset.Name = "uxDefaultCategoryReset";
            this.uxDefaultCategoryReset.Size = new System.Drawing.Size(136, 23);
            this.uxDefaultCategoryReset.TabIndex = 28;
            this.uxDefaultCategoryReset.Text = "Reset";
            this.uxDefaultCategoryReset.UseVisualStyleBackColor = true;
            this.uxDefaultCategoryReset.Click += new System.EventHandler(this.uxDefaultCategoryReset_Click);
            // 
            // uiPatientReminder
            // 
            this.uiPatientReminder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPatientReminder.Location = new System.Drawing.Point(312, 138);
            this.uiPatientReminder.Name = "uiPatientReminder";
            this.uiPatientReminder.Size = new System.Drawing.Size(168, 24);
            this.uiPatientReminder.TabIndex = 14;
            this.uiPatientReminder.Text = "Patientreminder";
            this.uiPatientReminder.Visible = false;
            // 
            // uxChooseCategory
            // 
            this.uxChooseCategory.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxChooseCategory.Location = new System.Drawing.Point(276, 32);
            this.uxChooseCategory.Name = "uxChooseCategory";
            this.uxChooseCategory.Size = new System.Drawing.Size(32, 23);
            this.uxChooseCategory.TabIndex = 27;
            this.uxChooseCategory.Text = "...";
            this.uxChooseCategory.Click += new System.EventHandler(this.uxChooseCategory_Click);
            // 
            // uxDefaultCategory
            // 
            this.uxDefaultCategory.Location = new System.Drawing.Point(24, 33);
            this.uxDefaultCategory.Name = "uxDefaultCategory";
            this.uxDefaultCategory.ReadOnly = true;
            this.uxDefaultCategory.Size = new System.Drawing.Size(246, 20);
            this.uxDefaultCategory.TabIndex = 26;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.label9.Location = new System.Drawing.Point(8, 8);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(83, 13);
            this.label9.TabIndex = 24;
            this.label9.Text = "Standardgruppe";
            // 
            // groupBox16
            // 
            this.groupBox16.Location = new System.Drawing.Point(16, 8);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(464, 8);
            this.groupBox16.TabIndex = 25;
            this.groupBox16.TabStop = false;
            // 
            // uiPatientReminderDays
            // 
            this.uiPatientReminderDays.Location = new System.Drawing.Point(208, 143);
            this.uiPatientReminderDays.Name = "uiPatientReminderDays";
            this.uiPatientReminderDays.Size = new System.Drawing.Size(100, 23);
            this.uiPatientReminderDays.TabIndex = 19;
            // 
            // uiPatientReminderSpanLabel
            // 
            this.uiPatientReminderSpanLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiPatientReminderSpanLabel.Location = new System.Drawing.Point(24, 143);
            this.uiPatientReminderSpanLabel.Name = "uiPatientReminderSpanLabel";
            this.uiPatientReminderSpanLabel.Size = new System.Drawing.Size(100, 32);
            this.uiPatientReminderSpanLabel.TabIndex = 18;
            this.uiPatientReminderSpanLabel.Text = "Timespan";
            // 
            // uiPatientReminderSpan
            // 
            this.uiPatientReminderSpan.Location = new System.Drawing.Point(128, 143);
            this.uiPatientReminderSpan.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.uiPatientReminderSpan.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.uiPatientReminderSpan.Name = "uiPatientReminderSpan";
            this.uiPatientReminderSpan.Size = new System.Drawing.Size(56, 20);
            this.uiPatientReminderSpan.TabIndex = 17;
            this.uiPatientReminderSpan.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // uiPatientReminderLabel
            // 
            this.uiPatientReminderLabel.AutoSize = true;
            this.uiPatientReminderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.uiPatientReminderLabel.Location = new System.Drawing.Point(8, 119);
            this.uiPatientReminderLabel.Name = "uiPatientReminderLabel";
            this.uiPatientReminderLabel.Size = new System.Drawing.Size(80, 13);
            this.uiPatientReminderLabel.TabIndex = 15;
            this.uiPatientReminderLabel.Text = "Patientreminder";
            // 
            // groupBox11
            // 
            this.groupBox11.Location = new System.Drawing.Point(16, 119);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Size = new System.Drawing.Size(464, 8);
            this.groupBox11.TabIndex = 16;
            this.groupBox11.TabStop = false;
            // 
            // uiReminderSpanLabel
            // 
            this.uiReminderSpanLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiReminderSpanLabel.Location = new System.Drawing.Point(24, 87);
            this.uiReminderSpanLabel.Name = "uiReminderSpanLabel";
            this.uiReminderSpanLabel.Size = new System.Drawing.Size(100, 40);
            this.uiReminderSpanLabel.TabIndex = 12;
            this.uiReminderSpanLabel.Text = "Timespan";
            // 
            // uiReminderSpan
            // 
            this.uiReminderSpan.Location = new System.Drawing.Point(128, 87);
            this.uiReminderSpan.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.uiReminderSpan.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.uiReminderSpan.Name = "uiReminderSpan";
            this.uiReminderSpan.Size = new System.Drawing.Size(56, 20);
            this.uiReminderSpan.TabIndex = 11;
            this.uiReminderSpan.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // uiReminderLabel
            // 
            this.uiReminderLabel.AutoSize = true;
            this.uiReminderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.uiReminderLabel.Location = new System.Drawing.Point(8, 63);
            this.uiReminderLabel.Name = "uiReminderLabel";
            this.uiReminderLabel.Size = new System.Drawing.Size(85, 13);
            this.uiReminderLabel.TabIndex = 9;
            this.uiReminderLabel.Text = "Birthdayreminder";
            // 
            // groupBox9
            // 
            this.groupBox9.Location = new System.Drawing.Point(16, 63);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(464, 8);
            this.groupBox9.TabIndex = 10;
            this.groupBox9.TabStop = false;
            // 
            // uiReminder
            // 
            this.uiReminder.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiReminder.Location = new System.Drawing.Point(208, 87);
            this.uiReminder.Name = "uiReminder";
            this.uiReminder.Size = new System.Drawing.Size(168, 24);
            this.uiReminder.TabIndex = 8;
            this.uiReminder.Text = "Birthdayreminder";

            this.panel5.Controls.Add(this.uxPatientdata);
            this.panel5.Controls.Add(this.groupBox18);
            this.panel5.Controls.Add(this.uxEmailRequired);
            this.panel5.Controls.Add(this.uxVersicherungsNrRequired);
            this.panel5.Location = new System.Drawing.Point(0, 176);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(488, 86);
            this.panel5.TabIndex = 31;
            // 
            // uxPatientdata
            // 
            this.uxPatientdata.AutoSize = true;
            this.uxPatientdata.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.uxPatientdata.Location = new System.Drawing.Point(8, 8);
            this.uxPatientdata.Name = "uxPatientdata";
            this.uxPatientdata.Size = new System.Drawing.Size(79, 13);
            this.uxPatientdata.TabIndex = 4;
            this.uxPatientdata.Text = "Patientendaten";
            // 
            // groupBox18
            // 
            this.groupBox18.Location = new System.Drawing.Point(16, 8);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(464, 8);
            this.groupBox18.TabIndex = 5;
            this.groupBox18.TabStop = false;
            // 
            // uxEmailRequired
            // 
            this.uxEmailRequired.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxEmailRequired.Location = new System.Drawing.Point(27, 51);
            this.uxEmailRequired.Name = "uxEmailRequired";
            this.uxEmailRequired.Size = new System.Drawing.Size(439, 24);
            this.uxEmailRequired.TabIndex = 14;
            this.uxEmailRequired.Text = "E-Mailadresse als Pflichtfeld";

            this.uxVersicherungsNrRequired.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxVersicherungsNrRequired.Location = new System.Drawing.Point(27, 32);
            this.uxVersicherungsNrRequired.Name = "uxVersicherungsNrRequired";
            this.uxVersicherungsNrRequired.Size = new System.Drawing.Size(439, 24);
            this.uxVersicherungsNrRequired.TabIndex = 14;
            this.uxVersicherungsNrRequired.Text = "Soialversicherung als Pflichtfeld";

            this.uxPageMeasureGrid.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.uxPageMeasureGrid.Controls.Add(this.uxMeasureGridDefaults);
            this.uxPageMeasureGrid.Controls.Add(this.uxMeasureGridSelected);
            this.uxPageMeasureGrid.Controls.Add(this.uxMeasureGridAvailable);
            this.uxPageMeasureGrid.Controls.Add(this.uxMeasureGridFieldSelect);
            this.uxPageMeasureGrid.Controls.Add(this.uxMeasureGridFields);
            this.uxPageMeasureGrid.Controls.Add(this.uxMeasureGridFieldDeselect);
            this.uxPageMeasureGrid.Controls.Add(this.uxMeasureGridFieldUp);
            this.uxPageMeasureGrid.Controls.Add(this.uxMeasureGridFieldDown);
            this.uxPageMeasureGrid.Controls.Add(this.uxMeasureGridFieldsSelected);
            this.uxPageMeasureGrid.Location = new System.Drawing.Point(4, 58);
            this.uxPageMeasureGrid.Name = "uxPageMeasureGrid";
            this.uxPageMeasureGrid.Size = new System.Drawing.Size(511, 489);
            this.uxPageMeasureGrid.TabIndex = 8;
            this.uxPageMeasureGrid.Text = "Messungsliste";
            // 
            // uxMeasureGridDefaults
            // 
            this.uxMeasureGridDefaults.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.uxMeasureGridDefaults.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxMeasureGridDefaults.Location = new System.Drawing.Point(255, 453);
            this.uxMeasureGridDefaults.Name = "uxMeasureGridDefaults";
            this.uxMeasureGridDefaults.Size = new System.Drawing.Size(184, 23);
            this.uxMeasureGridDefaults.TabIndex = 34;
            this.uxMeasureGridDefaults.Text = "[Standardwerte]";
            this.uxMeasureGridDefaults.Click += new System.EventHandler(this.uxMeasureGridDefaults_Click);
            // 
            // uxMeasureGridSelected
            // 
            this.uxMeasureGridSelected.Location = new System.Drawing.Point(255, 16);
            this.uxMeasureGridSelected.Name = "uxMeasureGridSelected";
            this.uxMeasureGridSelected.Size = new System.Drawing.Size(184, 23);
            this.uxMeasureGridSelected.TabIndex = 33;
            this.uxMeasureGridSelected.Text = "[ausgewählte Felder]";
            // 
            // uxMeasureGridAvailable
            // 
            this.uxMeasureGridAvailable.Location = new System.Drawing.Point(15, 16);
            this.uxMeasureGridAvailable.Name = "uxMeasureGridAvailable";
            this.uxMeasureGridAvailable.Size = new System.Drawing.Size(184, 23);
            this.uxMeasureGridAvailable.TabIndex = 32;
            this.uxMeasureGridAvailable.Text = "[verfügbare Felder]";
            // 
            // uxMeasureGridFieldSelect
            // 
            this.uxMeasureGridFieldSelect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxMeasureGridFieldSelect.Font = new System.Drawing.Font("Webdings", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxMeasureGridFieldSelect.Location = new System.Drawing.Point(207, 120);
            this.uxMeasureGridFieldSelect.Name = "uxMeasureGridFieldSelect";
            this.uxMeasureGridFieldSelect.Size = new System.Drawing.Size(32, 23);
            this.uxMeasureGridFieldSelect.TabIndex = 31;
            this.uxMeasureGridFieldSelect.Text = "4";
            this.uxMeasureGridFieldSelect.Click += new System.EventHandler(this.uxMeasureGridFieldSelect_Click);
            // 
            // uxMeasureGridFields
            // 
            this.uxMeasureGridFields.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.uxMeasureGridFields.Location = new System.Drawing.Point(15, 40);
            this.uxMeasureGridFields.Name = "uxMeasureGridFields";
            this.uxMeasureGridFields.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.uxMeasureGridFields.Size = new System.Drawing.Size(184, 407);
            this.uxMeasureGridFields.TabIndex = 26;
            this.uxMeasureGridFields.DoubleClick += new System.EventHandler(this.uxMeasureGridFields_DoubleClick);
            // 
            // uxMeasureGridFieldDeselect
            // 
            this.uxMeasureGridFieldDeselect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxMeasureGridFieldDeselect.Font = new System.Drawing.Font("Webdings", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxMeasureGridFieldDeselect.Location = new System.Drawing.Point(207, 152);
            this.uxMeasureGridFieldDeselect.Name = "uxMeasureGridFieldDeselect";
            this.uxMeasureGridFieldDeselect.Size = new System.Drawing.Size(32, 23);
            this.uxMeasureGridFieldDeselect.TabIndex = 28;
            this.uxMeasureGridFieldDeselect.Text = "3";
            this.uxMeasureGridFieldDeselect.Click += new System.EventHandler(this.uxMeasureGridFieldDeselect_Click);
            // 
            // uxMeasureGridFieldUp
            // 
            this.uxMeasureGridFieldUp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxMeasureGridFieldUp.Font = new System.Drawing.Font("Webdings", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxMeasureGridFieldUp.Location = new System.Drawing.Point(447, 120);
            this.uxMeasureGridFieldUp.Name = "uxMeasureGridFieldUp";
            this.uxMeasureGridFieldUp.Size = new System.Drawing.Size(32, 23);
            this.uxMeasureGridFieldUp.TabIndex = 29;
            this.uxMeasureGridFieldUp.Text = "5";
            this.uxMeasureGridFieldUp.Click += new System.EventHandler(this.uxMeasureGridFieldUp_Click);
            // 
            // uxMeasureGridFieldDown
            // 
            this.uxMeasureGridFieldDown.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxMeasureGridFieldDown.Font = new System.Drawing.Font("Webdings", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxMeasureGridFieldDown.Location = new System.Drawing.Point(447, 152);
            this.uxMeasureGridFieldDown.Name = "uxMeasureGridFieldDown";
            this.uxMeasureGridFieldDown.Size = new System.Drawing.Size(32, 23);
            this.uxMeasureGridFieldDown.TabIndex = 30;
            this.uxMeasureGridFieldDown.Text = "6";
            this.uxMeasureGridFieldDown.Click += new System.EventHandler(this.uxMeasureGridFieldDown_Click);
            // 
            // uxMeasureGridFieldsSelected
            // 
            this.uxMeasureGridFieldsSelected.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.uxMeasureGridFieldsSelected.Location = new System.Drawing.Point(255, 40);
            this.uxMeasureGridFieldsSelected.Name = "uxMeasureGridFieldsSelected";
            this.uxMeasureGridFieldsSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.uxMeasureGridFieldsSelected.Size = new System.Drawing.Size(184, 407);
            this.uxMeasureGridFieldsSelected.TabIndex = 27;
            this.uxMeasureGridFieldsSelected.DoubleClick += new System.EventHandler(this.uxMeasureGridFieldsSelected_DoubleClick);
            // 
            // uiPageMeter
            // 
            this.uiPageMeter.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.uiPageMeter.Controls.Add(this.uxMeasureTimeout);
            this.uiPageMeter.Controls.Add(this.uxMeterAutoSearch);
            this.uiPageMeter.Controls.Add(this.uxMeterSerial);
            this.uiPageMeter.Controls.Add(this.pictureBox4);
            this.uiPageMeter.Controls.Add(this.pictureBox3);
            this.uiPageMeter.Controls.Add(this.uxChksumRequired);
            this.uiPageMeter.Controls.Add(this.uxComportTestHint);
            this.uiPageMeter.Controls.Add(this.uxComport);
            this.uiPageMeter.Controls.Add(this.uiTestConnection);
            this.uiPageMeter.Controls.Add(this.uiMeters);
            this.uiPageMeter.Controls.Add(this.label43);
            this.uiPageMeter.Controls.Add(this.label5);
            this.uiPageMeter.Controls.Add(this.label4);
            this.uiPageMeter.Controls.Add(this.uiCommPort);
            this.uiPageMeter.Controls.Add(this.uiMeterType);
            this.uiPageMeter.Controls.Add(this.groupBox8);
            this.uiPageMeter.Location = new System.Drawing.Point(4, 58);
            this.uiPageMeter.Name = "uiPageMeter";
            this.uiPageMeter.Size = new System.Drawing.Size(511, 489);
            this.uiPageMeter.TabIndex = 4;
            this.uiPageMeter.Text = "[Meter]";
            // 
            // uxMeasureTimeout
            // 
            this.uxMeasureTimeout.Location = new System.Drawing.Point(112, 82);
            this.uxMeasureTimeout.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.uxMeasureTimeout.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.uxMeasureTimeout.Name = "uxMeasureTimeout";
            this.uxMeasureTimeout.Size = new System.Drawing.Size(46, 20);
            this.uxMeasureTimeout.TabIndex = 115;
            this.uxMeasureTimeout.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxMeasureTimeout.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // uxMeterAutoSearch
            // 
            this.uxMeterAutoSearch.AutoSize = true;
            this.uxMeterAutoSearch.Location = new System.Drawing.Point(112, 59);
            this.uxMeterAutoSearch.Name = "uxMeterAutoSearch";
            this.uxMeterAutoSearch.Size = new System.Drawing.Size(186, 17);
            this.uxMeterAutoSearch.TabIndex = 114;
            this.uxMeterAutoSearch.Text = "automatische Suche bei Messung";
            this.uxMeterAutoSearch.UseVisualStyleBackColor = true;
            this.uxMeterAutoSearch.CheckedChanged += new System.EventHandler(this.uxMeterAutoSearch_CheckedChanged);
            // 
            // uxMeterSerial
            // 
            this.uxMeterSerial.Location = new System.Drawing.Point(112, 137);
            this.uxMeterSerial.Name = "uxMeterSerial";
            this.uxMeterSerial.Size = new System.Drawing.Size(213, 20);
            this.uxMeterSerial.TabIndex = 113;
            // 
            // pictureBox4
            // 
            this.pictureBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(267, 424);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(150, 62);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 20;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(112, 424);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(150, 62);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3.TabIndex = 20;
            this.pictureBox3.TabStop = false;
            // 
            // uxChksumRequired
            // 
            this.uxChksumRequired.AutoSize = true;
            this.uxChksumRequired.Location = new System.Drawing.Point(331, 139);
            this.uxChksumRequired.Name = "uxChksumRequired";
            this.uxChksumRequired.Size = new System.Drawing.Size(119, 17);
            this.uxChksumRequired.TabIndex = 19;
            this.uxChksumRequired.Text = "Prüfsumme benötigt";
            this.uxChksumRequired.UseVisualStyleBackColor = true;
            // 
            // uxComportTestHint
            // 
            this.uxComportTestHint.BackColor = System.Drawing.Color.White;
            this.uxComportTestHint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uxComportTestHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uxComportTestHint.Location = new System.Drawing.Point(27, 166);
            this.uxComportTestHint.Name = "uxComportTestHint";
            this.uxComportTestHint.Size = new System.Drawing.Size(437, 324);
            this.uxComportTestHint.TabIndex = 17;
            this.uxComportTestHint.Text = "<Hinweise>";
            // 
            // uxComport
            // 
            this.uxComport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxComport.Location = new System.Drawing.Point(331, 32);
            this.uxComport.Name = "uxComport";
            this.uxComport.Size = new System.Drawing.Size(61, 21);
            this.uxComport.TabIndex = 13;
            // 
            // uiTestConnection
            // 
            this.uiTestConnection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiTestConnection.Location = new System.Drawing.Point(111, 108);
            this.uiTestConnection.Name = "uiTestConnection";
            this.uiTestConnection.Size = new System.Drawing.Size(215, 23);
            this.uiTestConnection.TabIndex = 14;
            this.uiTestConnection.Text = "TestConnection";
            this.uiTestConnection.Click += new System.EventHandler(this.uiTestConnection_Click);
            // 
            // uiMeters
            // 
            this.uiMeters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uiMeters.Location = new System.Drawing.Point(112, 32);
            this.uiMeters.Name = "uiMeters";
            this.uiMeters.Size = new System.Drawing.Size(213, 21);
            this.uiMeters.TabIndex = 12;
            this.uiMeters.SelectedIndexChanged += new System.EventHandler(this.uiMeters_SelectedIndexChanged);
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(26, 134);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(80, 24);
            this.label43.TabIndex = 11;
            this.label43.Text = "Geräte-ID";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(164, 79);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 24);
            this.label5.TabIndex = 11;
            this.label5.Text = "s";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(24, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 24);
            this.label4.TabIndex = 11;
            this.label4.Text = "Timeout";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiCommPort
            // 
            this.uiCommPort.Location = new System.Drawing.Point(26, 30);
            this.uiCommPort.Name = "uiCommPort";
            this.uiCommPort.Size = new System.Drawing.Size(80, 24);
            this.uiCommPort.TabIndex = 11;
            this.uiCommPort.Text = "COM-Port";
            this.uiCommPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiMeterType
            // 
            this.uiMeterType.AutoSize = true;
            this.uiMeterType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.uiMeterType.Location = new System.Drawing.Point(8, 8);
            this.uiMeterType.Name = "uiMeterType";
            this.uiMeterType.Size = new System.Drawing.Size(64, 13);
            this.uiMeterType.TabIndex = 8;
            this.uiMeterType.Text = "[MeterType]";
            // 
            // groupBox8
            // 
            this.groupBox8.Location = new System.Drawing.Point(16, 8);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Size = new System.Drawing.Size(464, 8);
            this.groupBox8.TabIndex = 9;
            this.groupBox8.TabStop = false;

            this.uiPageColorsPrint.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.uiPageColorsPrint.Controls.Add(this.uxPrintBellylengthHigh);
            this.uiPageColorsPrint.Controls.Add(this.uxPrintBellylengthNormal);
            this.uiPageColorsPrint.Controls.Add(this.uxPrintBellylengthLow);
            this.uiPageColorsPrint.Controls.Add(this.uxPrintBellylengthLabel);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintTbwTo);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintTbwFrom);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintTbwLabel);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintcolorsLabel);
            this.uiPageColorsPrint.Controls.Add(this.groupBox7);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintNomogramLabel);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintTcmLabel);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintBIAColor3);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintBIAColor2);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintBIAColor1);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintTCMColorFm);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintTCMColorFfm);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintTCMColorEcm);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintTCMColorBcm);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintEcwTo);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintEcwFrom);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintCellshareTo);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintCellshareFrom);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintPaTo);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintPaFrom);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintBcmTo);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintBcmFrom);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintFmTo);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintFmFrom);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintWeightColorTo);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintWeightColorFrom);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintEcwLabel);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintCellshareLabel);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintPaLabel);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintBcmLabel);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintFmLabel);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintWeightLabel);
            this.uiPageColorsPrint.Controls.Add(this.uxPrintBellylengthBar);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintTbwBar);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintEcwBar);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintCellshareBar);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintPaBar);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintBcmBar);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintFmBar);
            this.uiPageColorsPrint.Controls.Add(this.uiPrintWeightBar);
            this.uiPageColorsPrint.Location = new System.Drawing.Point(4, 58);
            this.uiPageColorsPrint.Name = "uiPageColorsPrint";
            this.uiPageColorsPrint.Size = new System.Drawing.Size(511, 489);
            this.uiPageColorsPrint.TabIndex = 2;
            this.uiPageColorsPrint.Text = "[PRINT_COLORS]";
            // 
            // uxPrintBellylengthHigh
            // 
            this.uxPrintBellylengthHigh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxPrintBellylengthHigh.Location = new System.Drawing.Point(448, 200);
            this.uxPrintBellylengthHigh.Name = "uxPrintBellylengthHigh";
            this.uxPrintBellylengthHigh.Size = new System.Drawing.Size(20, 23);
            this.uxPrintBellylengthHigh.TabIndex = 108;
            this.uxPrintBellylengthHigh.Text = "...";
            this.uxPrintBellylengthHigh.Click += new System.EventHandler(this.uxPrintBellylengthHigh_Click);
            // 
            // uxPrintBellylengthNormal
            // 
            this.uxPrintBellylengthNormal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxPrintBellylengthNormal.Location = new System.Drawing.Point(424, 200);
            this.uxPrintBellylengthNormal.Name = "uxPrintBellylengthNormal";
            this.uxPrintBellylengthNormal.Size = new System.Drawing.Size(20, 23);
            this.uxPrintBellylengthNormal.TabIndex = 106;
            this.uxPrintBellylengthNormal.Text = "...";
            this.uxPrintBellylengthNormal.Click += new System.EventHandler(this.uxPrintBellylengthNormal_Click);
            // 
            // uxPrintBellylengthLow
            // 
            this.uxPrintBellylengthLow.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxPrintBellylengthLow.Location = new System.Drawing.Point(400, 200);
            this.uxPrintBellylengthLow.Name = "uxPrintBellylengthLow";
            this.uxPrintBellylengthLow.Size = new System.Drawing.Size(20, 23);
            this.uxPrintBellylengthLow.TabIndex = 105;
            this.uxPrintBellylengthLow.Text = "...";
            this.uxPrintBellylengthLow.Click += new System.EventHandler(this.uxPrintBellylengthLow_Click);
            // 
            // uxPrintBellylengthLabel
            // 
            this.uxPrintBellylengthLabel.Location = new System.Drawing.Point(24, 200);
            this.uxPrintBellylengthLabel.Name = "uxPrintBellylengthLabel";
            this.uxPrintBellylengthLabel.Size = new System.Drawing.Size(112, 23);
            this.uxPrintBellylengthLabel.TabIndex = 104;
            this.uxPrintBellylengthLabel.Text = "Bauchumfang";
            // 
            // uiPrintTbwTo
            // 
            this.uiPrintTbwTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPrintTbwTo.Location = new System.Drawing.Point(424, 176);
            this.uiPrintTbwTo.Name = "uiPrintTbwTo";
            this.uiPrintTbwTo.Size = new System.Drawing.Size(20, 23);
            this.uiPrintTbwTo.TabIndex = 102;
            this.uiPrintTbwTo.Text = "...";
            this.uiPrintTbwTo.Click += new System.EventHandler(this.uiPrintTbwTo_Click);
            // 
            // uiPrintTbwFrom
            // 
            this.uiPrintTbwFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPrintTbwFrom.Location = new System.Drawing.Point(400, 176);
            this.uiPrintTbwFrom.Name = "uiPrintTbwFrom";
            this.uiPrintTbwFrom.Size = new System.Drawing.Size(20, 23);
            this.uiPrintTbwFrom.TabIndex = 101;
            this.uiPrintTbwFrom.Text = "...";
            this.uiPrintTbwFrom.Click += new System.EventHandler(this.uiPrintTbwFrom_Click);
            // 
            // uiPrintTbwLabel
            // 
            this.uiPrintTbwLabel.Location = new System.Drawing.Point(24, 176);
            this.uiPrintTbwLabel.Name = "uiPrintTbwLabel";
            this.uiPrintTbwLabel.Size = new System.Drawing.Size(112, 23);
            this.uiPrintTbwLabel.TabIndex = 100;
            this.uiPrintTbwLabel.Text = "[TBW]";
            // 
            // uiPrintcolorsLabel
            // 
            this.uiPrintcolorsLabel.AutoSize = true;
            this.uiPrintcolorsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.uiPrintcolorsLabel.Location = new System.Drawing.Point(8, 8);
            this.uiPrintcolorsLabel.Name = "uiPrintcolorsLabel";
            this.uiPrintcolorsLabel.Size = new System.Drawing.Size(42, 13);
            this.uiPrintcolorsLabel.TabIndex = 92;
            this.uiPrintcolorsLabel.Text = "[Colors]";
            // 
            // groupBox7
            // 
            this.groupBox7.Location = new System.Drawing.Point(16, 8);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(464, 8);
            this.groupBox7.TabIndex = 93;
            this.groupBox7.TabStop = false;
            // 
            // uiPrintNomogramLabel
            // 
            this.uiPrintNomogramLabel.Location = new System.Drawing.Point(24, 264);
            this.uiPrintNomogramLabel.Name = "uiPrintNomogramLabel";
            this.uiPrintNomogramLabel.Size = new System.Drawing.Size(112, 32);
            this.uiPrintNomogramLabel.TabIndex = 91;
            this.uiPrintNomogramLabel.Text = "[Nomogram]";
            // 
            // uiPrintTcmLabel
            // 
            this.uiPrintTcmLabel.Location = new System.Drawing.Point(24, 232);
            this.uiPrintTcmLabel.Name = "uiPrintTcmLabel";
            this.uiPrintTcmLabel.Size = new System.Drawing.Size(112, 32);
            this.uiPrintTcmLabel.TabIndex = 90;
            this.uiPrintTcmLabel.Text = "[TCM] 3Kompart Modell";
            // 
            // uiPrintBIAColor3
            // 
            this.uiPrintBIAColor3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiPrintBIAColor3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiPrintBIAColor3.Location = new System.Drawing.Point(192, 264);
            this.uiPrintBIAColor3.Name = "uiPrintBIAColor3";
            this.uiPrintBIAColor3.Size = new System.Drawing.Size(20, 20);
            this.uiPrintBIAColor3.TabIndex = 89;
            this.uiPrintBIAColor3.Click += new System.EventHandler(this.uiPrintBIAColor3_Click);
            // 
            // uiPrintBIAColor2
            // 
            this.uiPrintBIAColor2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiPrintBIAColor2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiPrintBIAColor2.Location = new System.Drawing.Point(168, 264);
            this.uiPrintBIAColor2.Name = "uiPrintBIAColor2";
            this.uiPrintBIAColor2.Size = new System.Drawing.Size(20, 20);
            this.uiPrintBIAColor2.TabIndex = 88;
            this.uiPrintBIAColor2.Click += new System.EventHandler(this.uiPrintBIAColor2_Click);
            // 
            // uiPrintBIAColor1
            // 
            this.uiPrintBIAColor1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiPrintBIAColor1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiPrintBIAColor1.Location = new System.Drawing.Point(144, 264);
            this.uiPrintBIAColor1.Name = "uiPrintBIAColor1";
            this.uiPrintBIAColor1.Size = new System.Drawing.Size(20, 20);
            this.uiPrintBIAColor1.TabIndex = 87;
            this.uiPrintBIAColor1.Click += new System.EventHandler(this.uiPrintBIAColor1_Click);
            // 
            // uiPrintTCMColorFm
            // 
            this.uiPrintTCMColorFm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiPrintTCMColorFm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiPrintTCMColorFm.Location = new System.Drawing.Point(216, 232);
            this.uiPrintTCMColorFm.Name = "uiPrintTCMColorFm";
            this.uiPrintTCMColorFm.Size = new System.Drawing.Size(20, 20);
            this.uiPrintTCMColorFm.TabIndex = 86;
            this.uiPrintTCMColorFm.Click += new System.EventHandler(this.uiPrintTCMColorFm_Click);
            // 
            // uiPrintTCMColorFfm
            // 
            this.uiPrintTCMColorFfm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiPrintTCMColorFfm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiPrintTCMColorFfm.Location = new System.Drawing.Point(192, 232);
            this.uiPrintTCMColorFfm.Name = "uiPrintTCMColorFfm";
            this.uiPrintTCMColorFfm.Size = new System.Drawing.Size(20, 20);
            this.uiPrintTCMColorFfm.TabIndex = 85;
            this.uiPrintTCMColorFfm.Click += new System.EventHandler(this.uiPrintTCMColorFfm_Click);
            // 
            // uiPrintTCMColorEcm
            // 
            this.uiPrintTCMColorEcm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiPrintTCMColorEcm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiPrintTCMColorEcm.Location = new System.Drawing.Point(168, 232);
            this.uiPrintTCMColorEcm.Name = "uiPrintTCMColorEcm";
            this.uiPrintTCMColorEcm.Size = new System.Drawing.Size(20, 20);
            this.uiPrintTCMColorEcm.TabIndex = 84;
            this.uiPrintTCMColorEcm.Click += new System.EventHandler(this.uiPrintTCMColorEcm_Click);
            // 
            // uiPrintTCMColorBcm
            // 
            this.uiPrintTCMColorBcm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uiPrintTCMColorBcm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.uiPrintTCMColorBcm.Location = new System.Drawing.Point(144, 232);
            this.uiPrintTCMColorBcm.Name = "uiPrintTCMColorBcm";
            this.uiPrintTCMColorBcm.Size = new System.Drawing.Size(20, 20);
            this.uiPrintTCMColorBcm.TabIndex = 83;
            this.uiPrintTCMColorBcm.Click += new System.EventHandler(this.uiPrintTCMColorBcm_Click);
            // 
            // uiPrintEcwTo
            // 
            this.uiPrintEcwTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPrintEcwTo.Location = new System.Drawing.Point(424, 152);
            this.uiPrintEcwTo.Name = "uiPrintEcwTo";
            this.uiPrintEcwTo.Size = new System.Drawing.Size(20, 23);
            this.uiPrintEcwTo.TabIndex = 82;
            this.uiPrintEcwTo.Text = "...";
            this.uiPrintEcwTo.Click += new System.EventHandler(this.uiPrintEcwTo_Click);
            // 
            // uiPrintEcwFrom
            // 
            this.uiPrintEcwFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPrintEcwFrom.Location = new System.Drawing.Point(400, 152);
            this.uiPrintEcwFrom.Name = "uiPrintEcwFrom";
            this.uiPrintEcwFrom.Size = new System.Drawing.Size(20, 23);
            this.uiPrintEcwFrom.TabIndex = 81;
            this.uiPrintEcwFrom.Text = "...";
            this.uiPrintEcwFrom.Click += new System.EventHandler(this.uiPrintEcwFrom_Click);
            // 
            // uiPrintCellshareTo
            // 
            this.uiPrintCellshareTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPrintCellshareTo.Location = new System.Drawing.Point(424, 128);
            this.uiPrintCellshareTo.Name = "uiPrintCellshareTo";
            this.uiPrintCellshareTo.Size = new System.Drawing.Size(20, 23);
            this.uiPrintCellshareTo.TabIndex = 80;
            this.uiPrintCellshareTo.Text = "...";
            this.uiPrintCellshareTo.Click += new System.EventHandler(this.uiPrintCellshareTo_Click);
            // 
            // uiPrintCellshareFrom
            // 
            this.uiPrintCellshareFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPrintCellshareFrom.Location = new System.Drawing.Point(400, 128);
            this.uiPrintCellshareFrom.Name = "uiPrintCellshareFrom";
            this.uiPrintCellshareFrom.Size = new System.Drawing.Size(20, 23);
            this.uiPrintCellshareFrom.TabIndex = 79;
            this.uiPrintCellshareFrom.Text = "...";
            this.uiPrintCellshareFrom.Click += new System.EventHandler(this.uiPrintCellshareFrom_Click);
            // 
            // uiPrintPaTo
            // 
            this.uiPrintPaTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPrintPaTo.Location = new System.Drawing.Point(424, 104);
            this.uiPrintPaTo.Name = "uiPrintPaTo";
            this.uiPrintPaTo.Size = new System.Drawing.Size(20, 23);
            this.uiPrintPaTo.TabIndex = 78;
            this.uiPrintPaTo.Text = "...";
            this.uiPrintPaTo.Click += new System.EventHandler(this.uiPrintPaTo_Click);
            // 
            // uiPrintPaFrom
            // 
            this.uiPrintPaFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPrintPaFrom.Location = new System.Drawing.Point(400, 104);
            this.uiPrintPaFrom.Name = "uiPrintPaFrom";
            this.uiPrintPaFrom.Size = new System.Drawing.Size(20, 23);
            this.uiPrintPaFrom.TabIndex = 77;
            this.uiPrintPaFrom.Text = "...";
            this.uiPrintPaFrom.Click += new System.EventHandler(this.uiPrintPaFrom_Click);
            // 
            // uiPrintBcmTo
            // 
            this.uiPrintBcmTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPrintBcmTo.Location = new System.Drawing.Point(424, 80);
            this.uiPrintBcmTo.Name = "uiPrintBcmTo";
            this.uiPrintBcmTo.Size = new System.Drawing.Size(20, 23);
            this.uiPrintBcmTo.TabIndex = 76;
            this.uiPrintBcmTo.Text = "...";
            this.uiPrintBcmTo.Click += new System.EventHandler(this.uiPrintBcmTo_Click);
            // 
            // uiPrintBcmFrom
            // 
            this.uiPrintBcmFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPrintBcmFrom.Location = new System.Drawing.Point(400, 80);
            this.uiPrintBcmFrom.Name = "uiPrintBcmFrom";
            this.uiPrintBcmFrom.Size = new System.Drawing.Size(20, 23);
            this.uiPrintBcmFrom.TabIndex = 75;
            this.uiPrintBcmFrom.Text = "...";
            this.uiPrintBcmFrom.Click += new System.EventHandler(this.uiPrintBcmFrom_Click);
            // 
            // uiPrintFmTo
            // 
            this.uiPrintFmTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPrintFmTo.Location = new System.Drawing.Point(424, 56);
            this.uiPrintFmTo.Name = "uiPrintFmTo";
            this.uiPrintFmTo.Size = new System.Drawing.Size(20, 23);
            this.uiPrintFmTo.TabIndex = 69;
            this.uiPrintFmTo.Text = "...";
            this.uiPrintFmTo.Click += new System.EventHandler(this.uiPrintFmTo_Click);
            // 
            // uiPrintFmFrom
            // 
            this.uiPrintFmFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPrintFmFrom.Location = new System.Drawing.Point(400, 56);
            this.uiPrintFmFrom.Name = "uiPrintFmFrom";
            this.uiPrintFmFrom.Size = new System.Drawing.Size(20, 23);
            this.uiPrintFmFrom.TabIndex = 68;
            this.uiPrintFmFrom.Text = "...";
            this.uiPrintFmFrom.Click += new System.EventHandler(this.uiPrintFmFrom_Click);
            // 
            // uiPrintWeightColorTo
            // 
            this.uiPrintWeightColorTo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPrintWeightColorTo.Location = new System.Drawing.Point(424, 32);
            this.uiPrintWeightColorTo.Name = "uiPrintWeightColorTo";
            this.uiPrintWeightColorTo.Size = new System.Drawing.Size(20, 23);
            this.uiPrintWeightColorTo.TabIndex = 66;
            this.uiPrintWeightColorTo.Text = "...";
            this.uiPrintWeightColorTo.Click += new System.EventHandler(this.uiPrintWeightColorTo_Click);
            // 
            // uiPrintWeightColorFrom
            // 
            this.uiPrintWeightColorFrom.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiPrintWeightColorFrom.Location = new System.Drawing.Point(400, 32);
            this.uiPrintWeightColorFrom.Name = "uiPrintWeightColorFrom";
            this.uiPrintWeightColorFrom.Size = new System.Drawing.Size(20, 23);
            this.uiPrintWeightColorFrom.TabIndex = 65;
            this.uiPrintWeightColorFrom.Text = "...";
            this.uiPrintWeightColorFrom.Click += new System.EventHandler(this.uiPrintWeightColorFrom_Click);
            // 
            // uiPrintEcwLabel
            // 
            this.uiPrintEcwLabel.Location = new System.Drawing.Point(24, 152);
            this.uiPrintEcwLabel.Name = "uiPrintEcwLabel";
            this.uiPrintEcwLabel.Size = new System.Drawing.Size(112, 23);
            this.uiPrintEcwLabel.TabIndex = 64;
            this.uiPrintEcwLabel.Text = "[ECW]";
            // 
            // uiPrintCellshareLabel
            // 
            this.uiPrintCellshareLabel.Location = new System.Drawing.Point(24, 128);
            this.uiPrintCellshareLabel.Name = "uiPrintCellshareLabel";
            this.uiPrintCellshareLabel.Size = new System.Drawing.Size(112, 23);
            this.uiPrintCellshareLabel.TabIndex = 63;
            this.uiPrintCellshareLabel.Text = "[CELLSHARE]";
            // 
            // uiPrintPaLabel
            // 
            this.uiPrintPaLabel.Location = new System.Drawing.Point(24, 104);
            this.uiPrintPaLabel.Name = "uiPrintPaLabel";
            this.uiPrintPaLabel.Size = new System.Drawing.Size(112, 23);
            this.uiPrintPaLabel.TabIndex = 62;
            this.uiPrintPaLabel.Text = "[PA]";
            // 
            // uiPrintBcmLabel
            // 
            this.uiPrintBcmLabel.Location = new System.Drawing.Point(24, 80);
            this.uiPrintBcmLabel.Name = "uiPrintBcmLabel";
            this.uiPrintBcmLabel.Size = new System.Drawing.Size(112, 23);
            this.uiPrintBcmLabel.TabIndex = 61;
            this.uiPrintBcmLabel.Text = "[BCM]";
            // 
            // uiPrintFmLabel
            // 
            this.uiPrintFmLabel.Location = new System.Drawing.Point(24, 56);
            this.uiPrintFmLabel.Name = "uiPrintFmLabel";
            this.uiPrintFmLabel.Size = new System.Drawing.Size(112, 23);
            this.uiPrintFmLabel.TabIndex = 60;
            this.uiPrintFmLabel.Text = "[FM]";
            // 
            // uiPrintWeightLabel
            // 
            this.uiPrintWeightLabel.Location = new System.Drawing.Point(24, 32);
            this.uiPrintWeightLabel.Name = "uiPrintWeightLabel";
            this.uiPrintWeightLabel.Size = new System.Drawing.Size(112, 23);
            this.uiPrintWeightLabel.TabIndex = 59;
            this.uiPrintWeightLabel.Text = "[Weight]";
            // 
            // uxPrintBellylengthBar
            // 
            this.uxPrintBellylengthBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uxPrintBellylengthBar.BackColor = System.Drawing.Color.White;
            this.uxPrintBellylengthBar.BarColor = System.Drawing.Color.Green;
            this.uxPrintBellylengthBar.BarColor2 = System.Drawing.Color.Yellow;
            this.uxPrintBellylengthBar.BarColor3 = System.Drawing.Color.Red;
            this.uxPrintBellylengthBar.BorderColor = System.Drawing.Color.Black;
            this.uxPrintBellylengthBar.Factor = 1;
            this.uxPrintBellylengthBar.Image = null;
            this.uxPrintBellylengthBar.Is3Color = true;
            this.uxPrintBellylengthBar.IsGradientV2 = false;
            this.uxPrintBellylengthBar.LimitHigh = 75;
            this.uxPrintBellylengthBar.LimitLow = 25;
            this.uxPrintBellylengthBar.Location = new System.Drawing.Point(144, 200);
            this.uxPrintBellylengthBar.Median = 0;
            this.uxPrintBellylengthBar.Name = "uxPrintBellylengthBar";
            this.uxPrintBellylengthBar.PointBackgroundColor = System.Drawing.Color.LemonChiffon;
            this.uxPrintBellylengthBar.PointBorderColor = System.Drawing.Color.Black;
            this.uxPrintBellylengthBar.Position = 0;
            this.uxPrintBellylengthBar.Size = new System.Drawing.Size(261, 20);
            this.uxPrintBellylengthBar.TabIndex = 107;
            this.uxPrintBellylengthBar.TabStop = false;
            this.uxPrintBellylengthBar.Target = 0;
            this.uxPrintBellylengthBar.UseLocalizer = true;
            // 
            // uiPrintTbwBar
            // 
            this.uiPrintTbwBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uiPrintTbwBar.BackColor = System.Drawing.Color.White;
            this.uiPrintTbwBar.BarColor = System.Drawing.Color.Red;
            this.uiPrintTbwBar.BarColor2 = System.Drawing.Color.White;
            this.uiPrintTbwBar.BarColor3 = System.Drawing.Color.Green;
            this.uiPrintTbwBar.BorderColor = System.Drawing.Color.Black;
            this.uiPrintTbwBar.Factor = 1;
            this.uiPrintTbwBar.Image = null;
            this.uiPrintTbwBar.IsGradientV2 = false;
            this.uiPrintTbwBar.LimitHigh = 50;
            this.uiPrintTbwBar.LimitLow = 50;
            this.uiPrintTbwBar.Location = new System.Drawing.Point(144, 176);
            this.uiPrintTbwBar.Median = 0;
            this.uiPrintTbwBar.Name = "uiPrintTbwBar";
            this.uiPrintTbwBar.PointBackgroundColor = System.Drawing.Color.LemonChiffon;
            this.uiPrintTbwBar.PointBorderColor = System.Drawing.Color.Black;
            this.uiPrintTbwBar.Position = 0;
            this.uiPrintTbwBar.Size = new System.Drawing.Size(261, 20);
            this.uiPrintTbwBar.TabIndex = 103;
            this.uiPrintTbwBar.TabStop = false;
            this.uiPrintTbwBar.Target = 0;
            this.uiPrintTbwBar.UseLocalizer = true;
            // 
            // uiPrintEcwBar
            // 
            this.uiPrintEcwBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uiPrintEcwBar.BackColor = System.Drawing.Color.White;
            this.uiPrintEcwBar.BarColor = System.Drawing.Color.Red;
            this.uiPrintEcwBar.BarColor2 = System.Drawing.Color.White;
            this.uiPrintEcwBar.BarColor3 = System.Drawing.Color.Green;
            this.uiPrintEcwBar.BorderColor = System.Drawing.Color.Black;
            this.uiPrintEcwBar.Factor = 1;
            this.uiPrintEcwBar.Image = null;
            this.uiPrintEcwBar.IsGradientV2 = false;
            this.uiPrintEcwBar.LimitHigh = 50;
            this.uiPrintEcwBar.LimitLow = 50;
            this.uiPrintEcwBar.Location = new System.Drawing.Point(144, 152);
            this.uiPrintEcwBar.Median = 0;
            this.uiPrintEcwBar.Name = "uiPrintEcwBar";
            this.uiPrintEcwBar.PointBackgroundColor = System.Drawing.Color.LemonChiffon;
            this.uiPrintEcwBar.PointBorderColor = System.Drawing.Color.Black;
            this.uiPrintEcwBar.Position = 0;
            this.uiPrintEcwBar.Size = new System.Drawing.Size(261, 20);
            this.uiPrintEcwBar.TabIndex = 99;
            this.uiPrintEcwBar.TabStop = false;
            this.uiPrintEcwBar.Target = 0;
            this.uiPrintEcwBar.UseLocalizer = true;
            // 
            // uiPrintCellshareBar
            // 
            this.uiPrintCellshareBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uiPrintCellshareBar.BackColor = System.Drawing.Color.White;
            this.uiPrintCellshareBar.BarColor = System.Drawing.Color.Red;
            this.uiPrintCellshareBar.BarColor2 = System.Drawing.Color.White;
            this.uiPrintCellshareBar.BarColor3 = System.Drawing.Color.Green;
            this.uiPrintCellshareBar.BorderColor = System.Drawing.Color.Black;
            this.uiPrintCellshareBar.Factor = 1;
            this.uiPrintCellshareBar.Image = null;
            this.uiPrintCellshareBar.IsGradientV2 = false;
            this.uiPrintCellshareBar.LimitHigh = 50;
            this.uiPrintCellshareBar.LimitLow = 50;
            this.uiPrintCellshareBar.Location = new System.Drawing.Point(144, 128);
            this.uiPrintCellshareBar.Median = 0;
            this.uiPrintCellshareBar.Name = "uiPrintCellshareBar";
            this.uiPrintCellshareBar.PointBackgroundColor = System.Drawing.Color.LemonChiffon;
            this.uiPrintCellshareBar.PointBorderColor = System.Drawing.Color.Black;
            this.uiPrintCellshareBar.Position = 0;
            this.uiPrintCellshareBar.Size = new System.Drawing.Size(261, 20);
            this.uiPrintCellshareBar.TabIndex = 98;
            this.uiPrintCellshareBar.TabStop = false;
            this.uiPrintCellshareBar.Target = 0;
            this.uiPrintCellshareBar.UseLocalizer = true;
            // 
            // uiPrintPaBar
            // 
            this.uiPrintPaBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uiPrintPaBar.BackColor = System.Drawing.Color.White;
            this.uiPrintPaBar.BarColor = System.Drawing.Color.Red;
            this.uiPrintPaBar.BarColor2 = System.Drawing.Color.White;
            this.uiPrintPaBar.BarColor3 = System.Drawing.Color.Green;
            this.uiPrintPaBar.BorderColor = System.Drawing.Color.Black;
            this.uiPrintPaBar.Factor = 1;
            this.uiPrintPaBar.Image = null;
            this.uiPrintPaBar.IsGradientV2 = false;
            this.uiPrintPaBar.LimitHigh = 50;
            this.uiPrintPaBar.LimitLow = 50;
            this.uiPrintPaBar.Location = new System.Drawing.Point(144, 104);
            this.uiPrintPaBar.Median = 0;
            this.uiPrintPaBar.Name = "uiPrintPaBar";
            this.uiPrintPaBar.PointBackgroundColor = System.Drawing.Color.LemonChiffon;
            this.uiPrintPaBar.PointBorderColor = System.Drawing.Color.Black;
            this.uiPrintPaBar.Position = 0;
            this.uiPrintPaBar.Size = new System.Drawing.Size(261, 20);
            this.uiPrintPaBar.TabIndex = 97;
            this.uiPrintPaBar.TabStop = false;
            this.uiPrintPaBar.Target = 0;
            this.uiPrintPaBar.UseLocalizer = true;
            // 
            // uiPrintBcmBar
            // 
            this.uiPrintBcmBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uiPrintBcmBar.BackColor = System.Drawing.Color.White;
            this.uiPrintBcmBar.BarColor = System.Drawing.Color.Red;
            this.uiPrintBcmBar.BarColor2 = System.Drawing.Color.White;
            this.uiPrintBcmBar.BarColor3 = System.Drawing.Color.Green;
            this.uiPrintBcmBar.BorderColor = System.Drawing.Color.Black;
            this.uiPrintBcmBar.Factor = 1;
            this.uiPrintBcmBar.Image = null;
            this.uiPrintBcmBar.IsGradientV2 = false;
            this.uiPrintBcmBar.LimitHigh = 50;
            this.uiPrintBcmBar.LimitLow = 50;
            this.uiPrintBcmBar.Location = new System.Drawing.Point(144, 80);
            this.uiPrintBcmBar.Median = 0;
            this.uiPrintBcmBar.Name = "uiPrintBcmBar";
            this.uiPrintBcmBar.PointBackgroundColor = System.Drawing.Color.LemonChiffon;
            this.uiPrintBcmBar.PointBorderColor = System.Drawing.Color.Black;
            this.uiPrintBcmBar.Position = 0;
            this.uiPrintBcmBar.Size = new System.Drawing.Size(261, 20);
            this.uiPrintBcmBar.TabIndex = 96;
            this.uiPrintBcmBar.TabStop = false;
            this.uiPrintBcmBar.Target = 50;
            this.uiPrintBcmBar.UseLocalizer = true;
            // 
            // uiPrintFmBar
            // 
            this.uiPrintFmBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uiPrintFmBar.BackColor = System.Drawing.Color.White;
            this.uiPrintFmBar.BarColor = System.Drawing.Color.Red;
            this.uiPrintFmBar.BarColor2 = System.Drawing.Color.White;
            this.uiPrintFmBar.BarColor3 = System.Drawing.Color.Green;
            this.uiPrintFmBar.BorderColor = System.Drawing.Color.Black;
            this.uiPrintFmBar.Factor = 1;
            this.uiPrintFmBar.Image = null;
            this.uiPrintFmBar.IsGradientV2 = false;
            this.uiPrintFmBar.LimitHigh = 50;
            this.uiPrintFmBar.LimitLow = 50;
            this.uiPrintFmBar.Location = new System.Drawing.Point(144, 56);
            this.uiPrintFmBar.Median = 0;
            this.uiPrintFmBar.Name = "uiPrintFmBar";
            this.uiPrintFmBar.PointBackgroundColor = System.Drawing.Color.LemonChiffon;
            this.uiPrintFmBar.PointBorderColor = System.Drawing.Color.Black;
            this.uiPrintFmBar.Position = 0;
            this.uiPrintFmBar.Size = new System.Drawing.Size(261, 20);
            this.uiPrintFmBar.TabIndex = 95;
            this.uiPrintFmBar.TabStop = false;
            this.uiPrintFmBar.Target = 0;
            this.uiPrintFmBar.UseLocalizer = true;
            // 
            // uiPrintWeightBar
            // 
            this.uiPrintWeightBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uiPrintWeightBar.BackColor = System.Drawing.Color.White;
            this.uiPrintWeightBar.BarColor = System.Drawing.Color.Red;
            this.uiPrintWeightBar.BarColor2 = System.Drawing.Color.White;
            this.uiPrintWeightBar.BarColor3 = System.Drawing.Color.Green;
            this.uiPrintWeightBar.BorderColor = System.Drawing.Color.Black;
            this.uiPrintWeightBar.Factor = 1;
            this.uiPrintWeightBar.Image = null;
            this.uiPrintWeightBar.IsGradientV2 = false;
            this.uiPrintWeightBar.LimitHigh = 50;
            this.uiPrintWeightBar.LimitLow = 50;
            this.uiPrintWeightBar.Location = new System.Drawing.Point(144, 32);
            this.uiPrintWeightBar.Median = 0;
            this.uiPrintWeightBar.Name = "uiPrintWeightBar";
            this.uiPrintWeightBar.PointBackgroundColor = System.Drawing.Color.LemonChiffon;
            this.uiPrintWeightBar.PointBorderColor = System.Drawing.Color.Black;
            this.uiPrintWeightBar.Position = 0;
            this.uiPrintWeightBar.Size = new System.Drawing.Size(261, 20);
            this.uiPrintWeightBar.TabIndex = 94;
            this.uiPrintWeightBar.TabStop = false;
            this.uiPrintWeightBar.Target = 0;
            this.uiPrintWeightBar.UseLocalizer = true;
            // 
            // uiPageReportMeasures
            // 
            this.uiPageReportMeasures.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.uiPageReportMeasures.Controls.Add(this.uiResetReportML);

        }
    }
}
