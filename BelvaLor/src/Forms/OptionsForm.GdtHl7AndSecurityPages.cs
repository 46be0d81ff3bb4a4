/*
 * Lays out the import, GDT/HL7 and data-security tabs, wires their handlers, then resumes layout
 * and ends initialization for the whole form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.BLL;
using BelvaLor.Core;
using BelvaLor.Devices;
using BelvaLor.Kernel;
using BelvaLor.Licensing;
using BelvaLor.Utils;

namespace BelvaLor.Forms
{
    public partial class OptionsForm : BaseSimpleForm
    {
        /// <summary>
        /// Needs every referenced control already created, since it ends with ResumeLayout and
        /// EndInit calls across the form.
        /// </summary>
        private void InitializeComponentPart5()
        {
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(14, 27);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(61, 13);
            this.label37.TabIndex = 42;
            this.label37.Text = "Import Pfad";
            this.uxPanelQrcode.Controls.Add(this.label36);
            this.uxPanelQrcode.Controls.Add(this.groupBox33);
            this.uxPanelQrcode.Controls.Add(this.uxAppImportPwd);
            this.uxPanelQrcode.Controls.Add(this.label38);
            this.uxPanelQrcode.Location = new System.Drawing.Point(3, 143);
            this.uxPanelQrcode.Name = "uxPanelQrcode";
            this.uxPanelQrcode.Size = new System.Drawing.Size(480, 48);
            this.uxPanelQrcode.TabIndex = 34;
            // label36
            this.label36.AutoSize = true;
            this.label36.ForeColor = System.Drawing.Color.FromArgb(0, 102, 255);
            this.label36.Location = new System.Drawing.Point(3, 3);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(198, 13);
            this.label36.TabIndex = 47;
            this.label36.Text = "Verschlüsselung APP-Import / QR-Code ";
            // groupBox33
            this.groupBox33.Location = new System.Drawing.Point(11, 3);
            this.groupBox33.Name = "groupBox33";
            this.groupBox33.Size = new System.Drawing.Size(464, 8);
            this.groupBox33.TabIndex = 48;
            this.groupBox33.TabStop = false;
            // uxAppImportPwd
            this.uxAppImportPwd.Location = new System.Drawing.Point(150, 24);
            this.uxAppImportPwd.Name = "uxAppImportPwd";
            this.uxAppImportPwd.PasswordChar = '●';
            this.uxAppImportPwd.ReadOnly = true;
            this.uxAppImportPwd.Size = new System.Drawing.Size(288, 20);
            this.uxAppImportPwd.TabIndex = 45;
            this.uxAppImportPwd.Click += new System.EventHandler(this.uxAppImportPwd_Click);
            this.uxAppImportPwd.Leave += new System.EventHandler(this.uxAppImportPwd_Leave);
            // label38
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(14, 27);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(50, 13);
            this.label38.TabIndex = 43;
            this.label38.Text = "Passwort";
            this.uxPanelXmlImExport.Controls.Add(this.uxXmlImportPathSelection);
            this.uxPanelXmlImExport.Controls.Add(this.uxXmlExportPathSelection);
            this.uxPanelXmlImExport.Controls.Add(this.uxXmlImportPath);
            this.uxPanelXmlImExport.Controls.Add(this.label53);
            this.uxPanelXmlImExport.Controls.Add(this.uxXmlExportPath);
            this.uxPanelXmlImExport.Controls.Add(this.label52);
            this.uxPanelXmlImExport.Controls.Add(this.label50);
            this.uxPanelXmlImExport.Controls.Add(this.groupBox2);
            this.uxPanelXmlImExport.Controls.Add(this.uxPwdExport);
            this.uxPanelXmlImExport.Controls.Add(this.label51);
            this.uxPanelXmlImExport.Location = new System.Drawing.Point(3, 197);
            this.uxPanelXmlImExport.Name = "uxPanelXmlImExport";
            this.uxPanelXmlImExport.Size = new System.Drawing.Size(480, 118);
            this.uxPanelXmlImExport.TabIndex = 35;
            // uxXmlImportPathSelection
            this.uxXmlImportPathSelection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxXmlImportPathSelection.Location = new System.Drawing.Point(444, 49);
            this.uxXmlImportPathSelection.Name = "uxXmlImportPathSelection";
            this.uxXmlImportPathSelection.Size = new System.Drawing.Size(29, 23);
            this.uxXmlImportPathSelection.TabIndex = 51;
            this.uxXmlImportPathSelection.Text = "...";
            this.uxXmlImportPathSelection.UseVisualStyleBackColor = true;
            this.uxXmlImportPathSelection.Click += new System.EventHandler(this.uxXmlImportPathSelection_Click);
            // uxXmlExportPathSelection
            this.uxXmlExportPathSelection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxXmlExportPathSelection.Location = new System.Drawing.Point(444, 23);
            this.uxXmlExportPathSelection.Name = "uxXmlExportPathSelection";
            this.uxXmlExportPathSelection.Size = new System.Drawing.Size(29, 23);
            this.uxXmlExportPathSelection.TabIndex = 51;
            this.uxXmlExportPathSelection.Text = "...";
            this.uxXmlExportPathSelection.UseVisualStyleBackColor = true;
            this.uxXmlExportPathSelection.Click += new System.EventHandler(this.uxXmlExportPathSelection_Click);
            // uxXmlImportPath
            this.uxXmlImportPath.Location = new System.Drawing.Point(147, 50);
            this.uxXmlImportPath.Name = "uxXmlImportPath";
            this.uxXmlImportPath.Size = new System.Drawing.Size(288, 20);
            this.uxXmlImportPath.TabIndex = 50;
            // label53
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(14, 53);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(61, 13);
            this.label53.TabIndex = 49;
            this.label53.Text = "Import Pfad";
            // uxXmlExportPath
            this.uxXmlExportPath.Location = new System.Drawing.Point(147, 24);
            this.uxXmlExportPath.Name = "uxXmlExportPath";
            this.uxXmlExportPath.Size = new System.Drawing.Size(288, 20);
            this.uxXmlExportPath.TabIndex = 50;
            // label52
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(14, 27);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(62, 13);
            this.label52.TabIndex = 49;
            this.label52.Text = "Export Pfad";
            // label50
            this.label50.AutoSize = true;
            this.label50.ForeColor = System.Drawing.Color.FromArgb(0, 102, 255);
            this.label50.Location = new System.Drawing.Point(3, 3);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(96, 13);
            this.label50.TabIndex = 47;
            this.label50.Text = "XML-Export/Import";
            // groupBox2
            this.groupBox2.Location = new System.Drawing.Point(11, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(464, 8);
            this.groupBox2.TabIndex = 48;
            this.groupBox2.TabStop = false;
            // uxPwdExport
            this.uxPwdExport.Location = new System.Drawing.Point(147, 76);
            this.uxPwdExport.Name = "uxPwdExport";
            this.uxPwdExport.PasswordChar = '●';
            this.uxPwdExport.ReadOnly = true;
            this.uxPwdExport.Size = new System.Drawing.Size(288, 20);
            this.uxPwdExport.TabIndex = 45;
            this.uxPwdExport.Click += new System.EventHandler(this.uxPwdExport_Click);
            // label51
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(14, 79);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(50, 13);
            this.label51.TabIndex = 43;
            this.label51.Text = "Passwort";
            this.tabPage2.Controls.Add(this.flowLayoutPanel3);
            this.tabPage2.Location = new System.Drawing.Point(4, 58);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(511, 489);
            this.tabPage2.TabIndex = 14;
            this.tabPage2.Text = "GDT und HL7 Einstellungen";
            this.tabPage2.UseVisualStyleBackColor = true;
            // flowLayoutPanel3
            this.flowLayoutPanel3.AutoScroll = true;
            this.flowLayoutPanel3.Controls.Add(this.uxPanelPruefintervall2);
            this.flowLayoutPanel3.Controls.Add(this.uxPanelHl7);
            this.flowLayoutPanel3.Controls.Add(this.uxPanelGdt);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(505, 483);
            this.flowLayoutPanel3.TabIndex = 2;
            // uxPanelPruefintervall2
            this.uxPanelPruefintervall2.Controls.Add(this.uxDoAutoImport2);
            this.uxPanelPruefintervall2.Controls.Add(this.label47);
            this.uxPanelPruefintervall2.Controls.Add(this.groupBox12);
            this.uxPanelPruefintervall2.Controls.Add(this.label49);
            this.uxPanelPruefintervall2.Controls.Add(this.uxImportCheckIntervall2);
            this.uxPanelPruefintervall2.Location = new System.Drawing.Point(3, 3);
            this.uxPanelPruefintervall2.Name = "uxPanelPruefintervall2";
            this.uxPanelPruefintervall2.Size = new System.Drawing.Size(480, 80);
            this.uxPanelPruefintervall2.TabIndex = 1;
            // uxDoAutoImport2
            this.uxDoAutoImport2.AutoSize = true;
            this.uxDoAutoImport2.Location = new System.Drawing.Point(17, 52);
            this.uxDoAutoImport2.Name = "uxDoAutoImport2";
            this.uxDoAutoImport2.Size = new System.Drawing.Size(177, 17);
            this.uxDoAutoImport2.TabIndex = 35;
            this.uxDoAutoImport2.Text = "Automatischen Import aktivieren";
            this.uxDoAutoImport2.UseVisualStyleBackColor = true;
            this.uxDoAutoImport2.CheckedChanged += new System.EventHandler(this.uxDoAutoImport2_CheckedChanged);
            // label47
            this.label47.AutoSize = true;
            this.label47.ForeColor = System.Drawing.Color.FromArgb(0, 102, 255);
            this.label47.Location = new System.Drawing.Point(3, 0);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(52, 13);
            this.label47.TabIndex = 33;
            this.label47.Text = "Allgemein";
            // groupBox12
            this.groupBox12.Location = new System.Drawing.Point(11, 0);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(464, 8);
            this.groupBox12.TabIndex = 34;
            this.groupBox12.TabStop = false;
            // label49
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(14, 24);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(92, 13);
            this.label49.TabIndex = 28;
            this.label49.Text = "Prüf-Intervall [sek]";
            // uxImportCheckIntervall2
            this.uxImportCheckIntervall2.Location = new System.Drawing.Point(150, 21);
            this.uxImportCheckIntervall2.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.uxImportCheckIntervall2.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.uxImportCheckIntervall2.Name = "uxImportCheckIntervall2";
            this.uxImportCheckIntervall2.Size = new System.Drawing.Size(41, 20);
            this.uxImportCheckIntervall2.TabIndex = 14;
            this.uxImportCheckIntervall2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxImportCheckIntervall2.Value = new decimal(new int[] { 20, 0, 0, 0 });
            this.uxImportCheckIntervall2.ValueChanged += new System.EventHandler(this.uxImportCheckIntervall2_ValueChanged);
            // uxPanelHl7
            this.uxPanelHl7.Controls.Add(this.label63);
            this.uxPanelHl7.Controls.Add(this.panel13);
            this.uxPanelHl7.Controls.Add(this.panel12);
            this.uxPanelHl7.Controls.Add(this.label55);
            this.uxPanelHl7.Controls.Add(this.groupBox13);
            this.uxPanelHl7.Controls.Add(this.label1);
            this.uxPanelHl7.Controls.Add(this.label54);
            this.uxPanelHl7.Controls.Add(this.uxHl7Oru);
            this.uxPanelHl7.Controls.Add(this.uxHl7ClearInactive);
            this.uxPanelHl7.Controls.Add(this.uxHl7MdmExternalPdf);
            this.uxPanelHl7.Controls.Add(this.uxHl7Mdm);
            this.uxPanelHl7.Controls.Add(this.label29);
            this.uxPanelHl7.Controls.Add(this.label34);
            this.uxPanelHl7.Controls.Add(this.label27);
            this.uxPanelHl7.Controls.Add(this.groupBox26);
            this.uxPanelHl7.Controls.Add(this.label26);
            this.uxPanelHl7.Controls.Add(this.uxHl7SelectDocumentsPath);
            this.uxPanelHl7.Controls.Add(this.uxHl7SelectPathExport);
            this.uxPanelHl7.Controls.Add(this.label30);
            this.uxPanelHl7.Controls.Add(this.uxHl7SelectPathImport);
            this.uxPanelHl7.Controls.Add(this.uxHl7SendingApplication);
            this.uxPanelHl7.Controls.Add(this.uxHl7ReceivingApplication);
            this.uxPanelHl7.Controls.Add(this.label31);
            this.uxPanelHl7.Controls.Add(this.uxHl7DocumentsPath);
            this.uxPanelHl7.Controls.Add(this.uxHl7PathOut);
            this.uxPanelHl7.Controls.Add(this.uxHl7SendingFacility);
            this.uxPanelHl7.Controls.Add(this.uxHl7DocumentsPathLabel);
            this.uxPanelHl7.Controls.Add(this.uxHl7PathIn);
            this.uxPanelHl7.Controls.Add(this.label32);
            this.uxPanelHl7.Controls.Add(this.uxHl7ReceivingFacility);
            this.uxPanelHl7.Location = new System.Drawing.Point(3, 89);
            this.uxPanelHl7.Name = "uxPanelHl7";
            this.uxPanelHl7.Size = new System.Drawing.Size(480, 360);
            this.uxPanelHl7.TabIndex = 1;
            // label63
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(13, 234);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(62, 13);
            this.label63.TabIndex = 42;
            this.label63.Text = "Export Pfad";
            // panel13
            this.panel13.Controls.Add(this.label62);
            this.panel13.Controls.Add(this.uxHl7ExportEndcodingUtf8);
            this.panel13.Controls.Add(this.uxHl7ExportEndcodingAnsi);
            this.panel13.Location = new System.Drawing.Point(16, 282);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(456, 17);
            this.panel13.TabIndex = 41;
            // label62
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(-3, 0);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(123, 13);
            this.label62.TabIndex = 41;
            this.label62.Text = "Kodierung Ausgabedatei";
            // uxHl7ExportEndcodingUtf8
            this.uxHl7ExportEndcodingUtf8.AutoSize = true;
            this.uxHl7ExportEndcodingUtf8.Cursor = System.Windows.Forms.Cursors.Default;
            this.uxHl7ExportEndcodingUtf8.Location = new System.Drawing.Point(200, 0);
            this.uxHl7ExportEndcodingUtf8.Name = "uxHl7ExportEndcodingUtf8";
            this.uxHl7ExportEndcodingUtf8.Size = new System.Drawing.Size(55, 17);
            this.uxHl7ExportEndcodingUtf8.TabIndex = 39;
            this.uxHl7ExportEndcodingUtf8.TabStop = true;
            this.uxHl7ExportEndcodingUtf8.Text = "UTF-8";
            this.uxHl7ExportEndcodingUtf8.UseVisualStyleBackColor = true;
            // uxHl7ExportEndcodingAnsi
            this.uxHl7ExportEndcodingAnsi.AutoSize = true;
            this.uxHl7ExportEndcodingAnsi.Cursor = System.Windows.Forms.Cursors.Default;
            this.uxHl7ExportEndcodingAnsi.Location = new System.Drawing.Point(133, 0);
            this.uxHl7ExportEndcodingAnsi.Name = "uxHl7ExportEndcodingAnsi";
            this.uxHl7ExportEndcodingAnsi.Size = new System.Drawing.Size(50, 17);
            this.uxHl7ExportEndcodingAnsi.TabIndex = 38;
            this.uxHl7ExportEndcodingAnsi.TabStop = true;
            this.uxHl7ExportEndcodingAnsi.Text = "ANSI";
            this.uxHl7ExportEndcodingAnsi.UseVisualStyleBackColor = true;
            // panel12
            this.panel12.Controls.Add(this.label61);
            this.panel12.Controls.Add(this.uxHl7ImportEndcodingUtf8);
            this.panel12.Controls.Add(this.uxHl7ImportEndcodingAnsi);
            this.panel12.Location = new System.Drawing.Point(17, 151);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(458, 22);
            this.panel12.TabIndex = 40;
            // label61
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(-3, 0);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(125, 13);
            this.label61.TabIndex = 40;
            this.label61.Text = "Kodierung Eingangsdatei";
            // uxHl7ImportEndcodingUtf8
            this.uxHl7ImportEndcodingUtf8.AutoSize = true;
            this.uxHl7ImportEndcodingUtf8.Cursor = System.Windows.Forms.Cursors.Default;
            this.uxHl7ImportEndcodingUtf8.Location = new System.Drawing.Point(200, 0);
            this.uxHl7ImportEndcodingUtf8.Name = "uxHl7ImportEndcodingUtf8";
            this.uxHl7ImportEndcodingUtf8.Size = new System.Drawing.Size(55, 17);
            this.uxHl7ImportEndcodingUtf8.TabIndex = 39;
            this.uxHl7ImportEndcodingUtf8.TabStop = true;
            this.uxHl7ImportEndcodingUtf8.Text = "UTF-8";
            this.uxHl7ImportEndcodingUtf8.UseVisualStyleBackColor = true;
            // uxHl7ImportEndcodingAnsi
            this.uxHl7ImportEndcodingAnsi.AutoSize = true;
            this.uxHl7ImportEndcodingAnsi.Cursor = System.Windows.Forms.Cursors.Default;
            this.uxHl7ImportEndcodingAnsi.Location = new System.Drawing.Point(133, 0);
            this.uxHl7ImportEndcodingAnsi.Name = "uxHl7ImportEndcodingAnsi";
            this.uxHl7ImportEndcodingAnsi.Size = new System.Drawing.Size(50, 17);
            this.uxHl7ImportEndcodingAnsi.TabIndex = 38;
            this.uxHl7ImportEndcodingAnsi.TabStop = true;
            this.uxHl7ImportEndcodingAnsi.Text = "ANSI";
            this.uxHl7ImportEndcodingAnsi.UseVisualStyleBackColor = true;
            // label55
            this.label55.AutoSize = true;
            this.label55.ForeColor = System.Drawing.Color.FromArgb(0, 102, 255);
            this.label55.Location = new System.Drawing.Point(3, 209);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(74, 13);
            this.label55.TabIndex = 36;
            this.label55.Text = "HL7-Exporttyp";
            // groupBox13
            this.groupBox13.Location = new System.Drawing.Point(11, 209);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(464, 8);
            this.groupBox13.TabIndex = 37;
            this.groupBox13.TabStop = false;
            // uxHl7Oru
            this.uxHl7Oru.AutoSize = true;
            this.uxHl7Oru.Cursor = System.Windows.Forms.Cursors.Help;
            this.uxHl7Oru.Location = new System.Drawing.Point(149, 234);
            this.uxHl7Oru.Name = "uxHl7Oru";
            this.uxHl7Oru.Size = new System.Drawing.Size(49, 17);
            this.uxHl7Oru.TabIndex = 35;
            this.uxHl7Oru.TabStop = true;
            this.uxHl7Oru.Text = "ORU";
            this.toolTip1.SetToolTip(this.uxHl7Oru, "Report als externes PDF-Dokument ausgeben");
            this.uxHl7Oru.UseVisualStyleBackColor = true;
            this.uxHl7Oru.CheckedChanged += new System.EventHandler(this.uxHl7Exporttype_CheckedChanged);
            // uxHl7MdmExternalPdf
            this.uxHl7MdmExternalPdf.AutoSize = true;
            this.uxHl7MdmExternalPdf.Cursor = System.Windows.Forms.Cursors.Help;
            this.uxHl7MdmExternalPdf.Location = new System.Drawing.Point(216, 257);
            this.uxHl7MdmExternalPdf.Name = "uxHl7MdmExternalPdf";
            this.uxHl7MdmExternalPdf.Size = new System.Drawing.Size(132, 17);
            this.uxHl7MdmExternalPdf.TabIndex = 35;
            this.uxHl7MdmExternalPdf.TabStop = true;
            this.uxHl7MdmExternalPdf.Text = "MDM mit externer PDF";
            this.toolTip1.SetToolTip(this.uxHl7MdmExternalPdf, "Report als externes PDF-Dokument ausgeben");
            this.uxHl7MdmExternalPdf.UseVisualStyleBackColor = true;
            this.uxHl7MdmExternalPdf.CheckedChanged += new System.EventHandler(this.uxHl7Exporttype_CheckedChanged);
            // uxHl7Mdm
            this.uxHl7Mdm.AutoSize = true;
            this.uxHl7Mdm.Cursor = System.Windows.Forms.Cursors.Help;
            this.uxHl7Mdm.Location = new System.Drawing.Point(216, 234);
            this.uxHl7Mdm.Name = "uxHl7Mdm";
            this.uxHl7Mdm.Size = new System.Drawing.Size(161, 17);
            this.uxHl7Mdm.TabIndex = 35;
            this.uxHl7Mdm.TabStop = true;
            this.uxHl7Mdm.Text = "MDM mit eingebettetem PDF";
            this.toolTip1.SetToolTip(this.uxHl7Mdm, "Report wird im Ausgabedokument eingebettet");
            this.uxHl7Mdm.UseVisualStyleBackColor = true;
            this.uxHl7Mdm.CheckedChanged += new System.EventHandler(this.uxHl7Exporttype_CheckedChanged);
            // uxHl7ClearInactive
            this.uxHl7ClearInactive.Location = new System.Drawing.Point(167, 178);
            this.uxHl7ClearInactive.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.uxHl7ClearInactive.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.uxHl7ClearInactive.Name = "uxHl7ClearInactive";
            this.uxHl7ClearInactive.Size = new System.Drawing.Size(41, 20);
            this.uxHl7ClearInactive.TabIndex = 34;
            this.uxHl7ClearInactive.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.uxHl7ClearInactive.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.uxHl7ClearInactive.Visible = false;
            // label29
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(14, 24);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(116, 13);
            this.label29.TabIndex = 8;
            this.label29.Text = "Sendende Anwendung";
            // label34
            this.label34.AutoSize = true;
            this.label34.ForeColor = System.Drawing.Color.FromArgb(0, 102, 255);
            this.label34.Location = new System.Drawing.Point(3, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(90, 13);
            this.label34.TabIndex = 31;
            this.label34.Text = "HL7-Verarbeitung";
            // label54
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(214, 180);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(38, 13);
            this.label54.TabIndex = 33;
            this.label54.Text = "Tagen";
            this.label54.Visible = false;
            // label27
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(14, 50);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(112, 13);
            this.label27.TabIndex = 6;
            this.label27.Text = "Sendende Einrichtung";
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 180);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(147, 13);
            this.label1.TabIndex = 33;
            this.label1.Text = "inaktive Patient löschen nach";
            this.label1.Visible = false;
            // groupBox26
            this.groupBox26.Location = new System.Drawing.Point(11, 0);
            this.groupBox26.Name = "groupBox26";
            this.groupBox26.Size = new System.Drawing.Size(464, 8);
            this.groupBox26.TabIndex = 32;
            this.groupBox26.TabStop = false;
            // label26
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(14, 76);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(133, 13);
            this.label26.TabIndex = 5;
            this.label26.Text = "Empfangende Anwendung";
            // uxHl7SelectDocumentsPath
            this.uxHl7SelectDocumentsPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxHl7SelectDocumentsPath.Location = new System.Drawing.Point(443, 328);
            this.uxHl7SelectDocumentsPath.Name = "uxHl7SelectDocumentsPath";
            this.uxHl7SelectDocumentsPath.Size = new System.Drawing.Size(29, 23);
            this.uxHl7SelectDocumentsPath.TabIndex = 12;
            this.uxHl7SelectDocumentsPath.Text = "...";
            this.uxHl7SelectDocumentsPath.UseVisualStyleBackColor = true;
            this.uxHl7SelectDocumentsPath.Click += new System.EventHandler(this.uxHl7SelectDocumentsPath_Click);
            // uxHl7SelectPathExport
            this.uxHl7SelectPathExport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxHl7SelectPathExport.Location = new System.Drawing.Point(443, 302);
            this.uxHl7SelectPathExport.Name = "uxHl7SelectPathExport";
            this.uxHl7SelectPathExport.Size = new System.Drawing.Size(29, 23);
            this.uxHl7SelectPathExport.TabIndex = 12;
            this.uxHl7SelectPathExport.Text = "...";
            this.uxHl7SelectPathExport.UseVisualStyleBackColor = true;
            this.uxHl7SelectPathExport.Click += new System.EventHandler(this.uxHl7SelectPathExport_Click);
            // label30
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(14, 102);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(129, 13);
            this.label30.TabIndex = 6;
            this.label30.Text = "Empfangende Einrichtung";
            // uxHl7SelectPathImport
            this.uxHl7SelectPathImport.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxHl7SelectPathImport.Location = new System.Drawing.Point(444, 123);
            this.uxHl7SelectPathImport.Name = "uxHl7SelectPathImport";
            this.uxHl7SelectPathImport.Size = new System.Drawing.Size(29, 23);
            this.uxHl7SelectPathImport.TabIndex = 12;
            this.uxHl7SelectPathImport.Text = "...";
            this.uxHl7SelectPathImport.UseVisualStyleBackColor = true;
            this.uxHl7SelectPathImport.Click += new System.EventHandler(this.uxHl7SelectPathImport_Click);
            // uxHl7SendingApplication
            this.uxHl7SendingApplication.Location = new System.Drawing.Point(150, 21);
            this.uxHl7SendingApplication.Name = "uxHl7SendingApplication";
            this.uxHl7SendingApplication.Size = new System.Drawing.Size(288, 20);
            this.uxHl7SendingApplication.TabIndex = 11;
            // uxHl7ReceivingApplication
            this.uxHl7ReceivingApplication.Location = new System.Drawing.Point(150, 73);
            this.uxHl7ReceivingApplication.Name = "uxHl7ReceivingApplication";
            this.uxHl7ReceivingApplication.Size = new System.Drawing.Size(288, 20);
            this.uxHl7ReceivingApplication.TabIndex = 9;
            // label31
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(14, 128);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(61, 13);
            this.label31.TabIndex = 6;
            this.label31.Text = "Import Pfad";
            // uxHl7DocumentsPath
            this.uxHl7DocumentsPath.Location = new System.Drawing.Point(149, 330);
            this.uxHl7DocumentsPath.Name = "uxHl7DocumentsPath";
            this.uxHl7DocumentsPath.Size = new System.Drawing.Size(288, 20);
            this.uxHl7DocumentsPath.TabIndex = 10;
            // uxHl7PathOut
            this.uxHl7PathOut.Location = new System.Drawing.Point(149, 304);
            this.uxHl7PathOut.Name = "uxHl7PathOut";
            this.uxHl7PathOut.Size = new System.Drawing.Size(288, 20);
            this.uxHl7PathOut.TabIndex = 10;
            // uxHl7SendingFacility
            this.uxHl7SendingFacility.Location = new System.Drawing.Point(150, 47);
            this.uxHl7SendingFacility.Name = "uxHl7SendingFacility";
            this.uxHl7SendingFacility.Size = new System.Drawing.Size(288, 20);
            this.uxHl7SendingFacility.TabIndex = 10;
            // uxHl7DocumentsPathLabel
            this.uxHl7DocumentsPathLabel.AutoSize = true;
            this.uxHl7DocumentsPathLabel.Location = new System.Drawing.Point(13, 333);
            this.uxHl7DocumentsPathLabel.Name = "uxHl7DocumentsPathLabel";
            this.uxHl7DocumentsPathLabel.Size = new System.Drawing.Size(87, 13);
            this.uxHl7DocumentsPathLabel.TabIndex = 6;
            this.uxHl7DocumentsPathLabel.Text = "Dokumente Pfad";
            // uxHl7PathIn
            this.uxHl7PathIn.Location = new System.Drawing.Point(150, 125);
            this.uxHl7PathIn.Name = "uxHl7PathIn";
            this.uxHl7PathIn.Size = new System.Drawing.Size(288, 20);
            this.uxHl7PathIn.TabIndex = 10;
            // label32
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(13, 307);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(62, 13);
            this.label32.TabIndex = 6;
            this.label32.Text = "Export Pfad";
            // uxHl7ReceivingFacility
            this.uxHl7ReceivingFacility.Location = new System.Drawing.Point(150, 99);
            this.uxHl7ReceivingFacility.Name = "uxHl7ReceivingFacility";
            this.uxHl7ReceivingFacility.Size = new System.Drawing.Size(288, 20);
            this.uxHl7ReceivingFacility.TabIndex = 10;
            // uxPanelGdt
            this.uxPanelGdt.Controls.Add(this.label24);
            this.uxPanelGdt.Controls.Add(this.label21);
            this.uxPanelGdt.Controls.Add(this.groupBox25);
            this.uxPanelGdt.Controls.Add(this.label22);
            this.uxPanelGdt.Controls.Add(this.uxGdtDoExportBilder);
            this.uxPanelGdt.Controls.Add(this.label23);
            this.uxPanelGdt.Controls.Add(this.uxGdtSelectBildPath);
            this.uxPanelGdt.Controls.Add(this.uxGdtId);
            this.uxPanelGdt.Controls.Add(this.uxGdtSelectPath);
            this.uxPanelGdt.Controls.Add(this.label25);
            this.uxPanelGdt.Controls.Add(this.uxGdtBildPath);
            this.uxPanelGdt.Controls.Add(this.uxGdtDestId);
            this.uxPanelGdt.Controls.Add(this.uxGdtPath);
            this.uxPanelGdt.Location = new System.Drawing.Point(3, 455);
            this.uxPanelGdt.Name = "uxPanelGdt";
            this.uxPanelGdt.Size = new System.Drawing.Size(480, 156);
            this.uxPanelGdt.TabIndex = 32;
            // label24
            this.label24.AutoSize = true;
            this.label24.ForeColor = System.Drawing.Color.FromArgb(0, 102, 255);
            this.label24.Location = new System.Drawing.Point(3, 3);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(93, 13);
            this.label24.TabIndex = 29;
            this.label24.Text = "GDT-Verarbeitung";
            // label21
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(14, 27);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(44, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "GDT-ID";
            // groupBox25
            this.groupBox25.Location = new System.Drawing.Point(11, 3);
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.Size = new System.Drawing.Size(464, 8);
            this.groupBox25.TabIndex = 30;
            this.groupBox25.TabStop = false;
            // label22
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(14, 53);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(90, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "Empfänger-Kürzel";
            // uxGdtDoExportBilder
            this.uxGdtDoExportBilder.AutoSize = true;
            this.uxGdtDoExportBilder.Location = new System.Drawing.Point(17, 107);
            this.uxGdtDoExportBilder.Name = "uxGdtDoExportBilder";
            this.uxGdtDoExportBilder.Size = new System.Drawing.Size(136, 17);
            this.uxGdtDoExportBilder.TabIndex = 3;
            this.uxGdtDoExportBilder.Text = "Dokumente exportieren";
            this.uxGdtDoExportBilder.UseVisualStyleBackColor = true;
            // label23
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(14, 79);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(78, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "Austauschpfad";
            // uxGdtSelectBildPath
            this.uxGdtSelectBildPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxGdtSelectBildPath.Location = new System.Drawing.Point(444, 129);
            this.uxGdtSelectBildPath.Name = "uxGdtSelectBildPath";
            this.uxGdtSelectBildPath.Size = new System.Drawing.Size(29, 23);
            this.uxGdtSelectBildPath.TabIndex = 2;
            this.uxGdtSelectBildPath.Text = "...";
            this.uxGdtSelectBildPath.UseVisualStyleBackColor = true;
            this.uxGdtSelectBildPath.Click += new System.EventHandler(this.uxGdtSelectBildPfath_Click);
            // uxGdtId
            this.uxGdtId.Location = new System.Drawing.Point(150, 24);
            this.uxGdtId.Name = "uxGdtId";
            this.uxGdtId.Size = new System.Drawing.Size(288, 20);
            this.uxGdtId.TabIndex = 1;
            // uxGdtSelectPath
            this.uxGdtSelectPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxGdtSelectPath.Location = new System.Drawing.Point(444, 75);
            this.uxGdtSelectPath.Name = "uxGdtSelectPath";
            this.uxGdtSelectPath.Size = new System.Drawing.Size(29, 23);
            this.uxGdtSelectPath.TabIndex = 2;
            this.uxGdtSelectPath.Text = "...";
            this.uxGdtSelectPath.UseVisualStyleBackColor = true;
            this.uxGdtSelectPath.Click += new System.EventHandler(this.uxGdtSelectPath_Click);
            // label25
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(14, 133);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(87, 13);
            this.label25.TabIndex = 0;
            this.label25.Text = "Dokumente Pfad";
            // uxGdtBildPath
            this.uxGdtBildPath.Location = new System.Drawing.Point(150, 130);
            this.uxGdtBildPath.Name = "uxGdtBildPath";
            this.uxGdtBildPath.Size = new System.Drawing.Size(288, 20);
            this.uxGdtBildPath.TabIndex = 1;
            // uxGdtDestId
            this.uxGdtDestId.Location = new System.Drawing.Point(150, 50);
            this.uxGdtDestId.Name = "uxGdtDestId";
            this.uxGdtDestId.Size = new System.Drawing.Size(288, 20);
            this.uxGdtDestId.TabIndex = 1;
            // uxGdtPath
            this.uxGdtPath.Location = new System.Drawing.Point(150, 76);
            this.uxGdtPath.Name = "uxGdtPath";
            this.uxGdtPath.Size = new System.Drawing.Size(288, 20);
            this.uxGdtPath.TabIndex = 1;
            this.tabPage3.Location = new System.Drawing.Point(4, 58);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(511, 489);
            this.tabPage3.TabIndex = 15;
            this.tabPage3.Text = "Datensicherheit";
            this.tabPage3.UseVisualStyleBackColor = true;
            // openFileDialog1
            this.openFileDialog1.Filter = "*.jpg|*.jpg";
            // colorDialog1
            this.colorDialog1.AnyColor = true;
            this.colorDialog1.FullOpen = true;
            // label2
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Location = new System.Drawing.Point(0, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(536, 2);
            this.label2.TabIndex = 7;
            // saveFileDialog1
            this.saveFileDialog1.DefaultExt = "mdb";
            this.saveFileDialog1.Filter = "*.mdb|*.mdb";
            // openImportFile
            this.openImportFile.DefaultExt = "txt";
            this.openImportFile.FileName = "openImportFile";
            this.openImportFile.Filter = "*.txt|*.txt";
            // openFileResourcesDat
            this.openFileResourcesDat.DefaultExt = "dat";
            this.openFileResourcesDat.Filter = "resources.dat|resources.dat|*.dat|*.dat";
            // numericUpDown1
            this.numericUpDown1.Location = new System.Drawing.Point(155, 107);
            this.numericUpDown1.Maximum = new decimal(new int[] { 300, 0, 0, 0 });
            this.numericUpDown1.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(41, 20);
            this.numericUpDown1.TabIndex = 38;
            this.numericUpDown1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericUpDown1.Value = new decimal(new int[] { 20, 0, 0, 0 });
            // errorProvider1
            this.errorProvider1.ContainerControl = this;
            // OptionsForm
            this.AcceptButton = this.uiSave;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.uiCancel;
            this.ClientSize = new System.Drawing.Size(534, 651);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.uiCancel);
            this.Controls.Add(this.uiSave);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "[TITLE]";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.uiPageOwner.ResumeLayout(false);
            this.uiPageOwner.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.uxPanelHospitalInformations.ResumeLayout(false);
            this.uxPanelHospitalInformations.PerformLayout();
            this.uxPanelFaktoren.ResumeLayout(false);
            this.uxPanelFaktoren.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxCarbsPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.uiPageMisc.ResumeLayout(false);
            this.uiPageMisc.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPatientReminderSpan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiReminderSpan)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.uxPageMeasureGrid.ResumeLayout(false);
            this.uiPageMeter.ResumeLayout(false);
            this.uiPageMeter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxMeasureTimeout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.uiPageColorsPrint.ResumeLayout(false);
            this.uiPageColorsPrint.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxPrintBellylengthBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPrintTbwBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPrintEcwBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPrintCellshareBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPrintPaBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPrintBcmBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPrintFmBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPrintWeightBar)).EndInit();
            this.uiPageReportMeasures.ResumeLayout(false);
            this.uiPageColors.ResumeLayout(false);
            this.uiPageColors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxBellylengthBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiEcwBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCellshareBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPaBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiBcmBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiFmBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiWeightBar)).EndInit();
            this.uxPagePatientGrid.ResumeLayout(false);
            this.uiPageReports.ResumeLayout(false);
            this.uiPageReports.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxNomogramRange)).EndInit();
            this.groupBox10.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.uxPageSegmentalOptions.ResumeLayout(false);
            this.uxPageSegmentalOptions.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.flowLayoutPanel4.ResumeLayout(false);
            this.uiBarsPanel.ResumeLayout(false);
            this.uiBarsPanel.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.groupBox32.ResumeLayout(false);
            this.groupBox31.ResumeLayout(false);
            this.groupBox30.ResumeLayout(false);
            this.groupBox29.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox37.ResumeLayout(false);
            this.groupBox37.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxLowerBmiPercentileForMen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxUpperBmiPercentileForMen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxLowerBmiPercentileForMenLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxUpperBmiPercentileForMenLabel)).EndInit();
            this.groupBox36.ResumeLayout(false);
            this.groupBox36.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxLowerBmiPercentileForWomen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxUpperBmiPercentileForWomen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxLowerBmiPercentileForWomenLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxUpperBmiPercentileForWomenLabel)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.uxPageExport.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxAutomaticImportIntervall)).EndInit();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxAccessExportIntervall)).EndInit();
            this.uxPageImports.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.uxPanelPruefintervall.ResumeLayout(false);
            this.uxPanelPruefintervall.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxImportCheckIntervall)).EndInit();
            this.uxPanelAppImport.ResumeLayout(false);
            this.uxPanelAppImport.PerformLayout();
            this.uxPanelQrcode.ResumeLayout(false);
            this.uxPanelQrcode.PerformLayout();
            this.uxPanelXmlImExport.ResumeLayout(false);
            this.uxPanelXmlImExport.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.flowLayoutPanel3.ResumeLayout(false);
            this.uxPanelPruefintervall2.ResumeLayout(false);
            this.uxPanelPruefintervall2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxImportCheckIntervall2)).EndInit();
            this.uxPanelHl7.ResumeLayout(false);
            this.uxPanelHl7.PerformLayout();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxHl7ClearInactive)).EndInit();
            this.uxPanelGdt.ResumeLayout(false);
            this.uxPanelGdt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
