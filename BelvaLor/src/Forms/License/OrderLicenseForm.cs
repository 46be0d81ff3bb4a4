/*
 * License-request dialog. LoadInfo fills in the version, the HL check box and a system ID taken
 * from a new OrderLicenseInfo, and the user adds contact details and remarks. The mail button
 * packs everything into a mailto URL and hands it to the shell. The form closes after the attempt
 * whether or not a mail program could be started.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using ControlLibrary;
using BelvaLor.Helpers;

namespace BelvaLor.Forms.License
{
    public class OrderLicenseForm : System.Windows.Forms.Form
    {
		private System.Windows.Forms.Label label1;
		private ControlLibrary.VistaButton vistaButton1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label uxVersion;
		private System.Windows.Forms.Label uxSystemID;
		private ControlLibrary.VistaButton vistaButton2;
		private System.Windows.Forms.CheckBox uxIsHL;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox uxNotice;
		private System.Windows.Forms.TextBox uxContact;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public OrderLicenseForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.vistaButton1 = new ControlLibrary.VistaButton();
            this.label2 = new System.Windows.Forms.Label();
            this.uxVersion = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.uxSystemID = new System.Windows.Forms.Label();
            this.vistaButton2 = new ControlLibrary.VistaButton();
            this.uxIsHL = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.uxNotice = new System.Windows.Forms.TextBox();
            this.uxContact = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Version";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vistaButton1
            // 
            this.vistaButton1.BackColor = System.Drawing.Color.Transparent;
            this.vistaButton1.BaseColor = System.Drawing.Color.DodgerBlue;
            this.vistaButton1.ButtonText = "per Email Senden";
            this.vistaButton1.Location = new System.Drawing.Point(200, 384);
            this.vistaButton1.Name = "vistaButton1";
            this.vistaButton1.Position = 0;
            this.vistaButton1.Size = new System.Drawing.Size(112, 32);
            this.vistaButton1.TabIndex = 2;
            this.vistaButton1.TabStop = false;
            this.vistaButton1.UseLocalizer = true;
            this.vistaButton1.Click += new System.EventHandler(this.vistaButton1_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.TabIndex = 4;
            this.label2.Text = "Kontaktdaten";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uxVersion
            // 
            this.uxVersion.Location = new System.Drawing.Point(112, 16);
            this.uxVersion.Name = "uxVersion";
            this.uxVersion.Size = new System.Drawing.Size(136, 20);
            this.uxVersion.TabIndex = 1;
            this.uxVersion.Text = "<Version>";
            this.uxVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 40);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 20);
            this.label5.TabIndex = 1;
            this.label5.Text = "System-ID";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uxSystemID
            // 
            this.uxSystemID.Location = new System.Drawing.Point(112, 40);
            this.uxSystemID.Name = "uxSystemID";
            this.uxSystemID.Size = new System.Drawing.Size(136, 20);
            this.uxSystemID.TabIndex = 1;
            this.uxSystemID.Text = "<SystemID>";
            this.uxSystemID.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vistaButton2
            // 
            this.vistaButton2.BackColor = System.Drawing.Color.Transparent;
            this.vistaButton2.BaseColor = System.Drawing.Color.DodgerBlue;
            this.vistaButton2.ButtonText = "Senden";
            this.vistaButton2.Location = new System.Drawing.Point(80, 384);
            this.vistaButton2.Name = "vistaButton2";
            this.vistaButton2.Position = 0;
            this.vistaButton2.Size = new System.Drawing.Size(112, 32);
            this.vistaButton2.TabIndex = 2;
            this.vistaButton2.TabStop = false;
            this.vistaButton2.UseLocalizer = true;
            // 
            // uxIsHL
            // 
            this.uxIsHL.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxIsHL.Location = new System.Drawing.Point(112, 184);
            this.uxIsHL.Name = "uxIsHL";
            this.uxIsHL.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 184);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "mit HL-Korrektur";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 216);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 20);
            this.label4.TabIndex = 4;
            this.label4.Text = "Bemerkungen";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uxNotice
            // 
            this.uxNotice.Location = new System.Drawing.Point(112, 216);
            this.uxNotice.Multiline = true;
            this.uxNotice.Name = "uxNotice";
            this.uxNotice.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.uxNotice.Size = new System.Drawing.Size(200, 80);
            this.uxNotice.TabIndex = 3;
            this.uxNotice.Text = "";
            // 
            // uxContact
            // 
            this.uxContact.Location = new System.Drawing.Point(112, 96);
            this.uxContact.Multiline = true;
            this.uxContact.Name = "uxContact";
            this.uxContact.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.uxContact.Size = new System.Drawing.Size(200, 80);
            this.uxContact.TabIndex = 3;
            this.uxContact.Text = "";
            // 
            // OrderLicenseForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(330, 430);
            this.Controls.Add(this.uxIsHL);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.vistaButton1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uxVersion);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.uxSystemID);
            this.Controls.Add(this.vistaButton2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.uxNotice);
            this.Controls.Add(this.uxContact);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrderLicenseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "OrderLicenseForm";
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Call this before showing the form, because the constructor leaves the designer
		/// placeholder texts in the version and system ID labels.
		/// </summary>
		public void LoadInfo(string version, bool isHL)
		{
			loadIntoForm(version, isHL);
		}

		/// <summary>
		/// Lizenzinformationen in Formular laden
		/// </summary>
		private void loadIntoForm(string version, bool isHL)
		{
			uxVersion.Text = version;
			uxIsHL.Checked = isHL;

			// The user does not enter the system ID. It comes from the SystemID of a newly
			// constructed OrderLicenseInfo.
			OrderLicenseInfo licInfo = new OrderLicenseInfo();
			uxSystemID.Text = licInfo.SystemID;
		}

		/// <summary>
		/// Lizenzinformationen in Klasse aus Formular generieren
		/// </summary>
		/// <returns></returns>
		private OrderLicenseInfo loadFromForm()
		{
			// Version is copied from the label that LoadInfo filled in, while contact details and
			// remarks are trimmed user input.
			OrderLicenseInfo licInfo = new OrderLicenseInfo();
			licInfo.Version = uxVersion.Text;
			licInfo.Contact = uxContact.Text.Trim();
			licInfo.IsHL = uxIsHL.Checked;
			licInfo.Notice = uxNotice.Text.Trim();
			return licInfo;
		}

		private void vistaButton1_Click(object sender, System.EventArgs e)
		{
			// Lizenzanforderung an Musterman senden.

			// Daten sammeln
			OrderLicenseInfo licInfo = loadFromForm();

			bool error = false;

			// Email aufbauen
			try
			{
				using (System.Diagnostics.Process proc = new System.Diagnostics.Process())
				{
                    // The record's ToString text becomes the mail body. EscapeDataString
                    // percent-encodes it so that spaces, line breaks and ampersands cannot break
                    // the query string. A null ToString result gives an empty body.
                    string url = String.Format("mailto:{0}?subject={1}&body={2}", "license@vendor.example", "License", Uri.EscapeDataString(licInfo.ToString() ?? String.Empty));
                    CultureInfo cultureInfo = new CultureInfo("de-DE", false);
                    proc.StartInfo.FileName = Convert.ToString(url, cultureInfo);
					// Shell execution lets Windows pass the mailto URL to the registered mail
					// handler instead of running it as a program file.
					proc.StartInfo.UseShellExecute = true;
					proc.StartInfo.RedirectStandardOutput = false;
					proc.Start();
				}
			}
			catch(Exception)
			{
				// Email konnte nicht automatisch gestartet werden.
				error = true;
                MessageBox.Show("Ihre Emailanwendung konnte nicht automatisch gestartet werden.\r\nBitte starten Sie Ihre Anwendung von Hand und senden Sie folgende Daten an info@vendor.example!");
			}

			// The confirmation appears only when Start did not throw. It means the mail program
			// was opened, not that any mail was actually sent.
			if (false == error)
			{
				MessageBox.Show("Anfrage versendet");
			}

			this.Close();
		}
	}
}
