/*
 * A dialog that asks whether to keep an existing database file or have an empty demo database
 * created instead. InitialDirectory holds the chosen file path; it feeds the read-only text box
 * and the file dialog's start location, and the "..." picker writes its selection back into it.
 * Yes closes with DialogResult.Yes only if that file exists. No closes with DialogResult.No and
 * Cancel with DialogResult.Cancel through their designer settings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.Kernel.Settings;
using BelvaLor.Helpers;

namespace BelvaLor.Forms
{
	/// <summary>
	/// Zusammenfassung für SelectDbForm.
	/// </summary>
	public class SelectDbForm : BaseForm
	{
		private System.Windows.Forms.Button uxCancel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox uxDbPath;
		private System.Windows.Forms.Button uxSelectDb;
		private System.Windows.Forms.Button uxYes;
		private System.Windows.Forms.Button uxNo;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;


		public SelectDbForm(TALManager.CTALManager talm) : base(talm)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() 
		{
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.uxCancel = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.uxSelectDb = new System.Windows.Forms.Button();
			this.uxDbPath = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.uxNo = new System.Windows.Forms.Button();
			this.uxYes = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "BelvaLor.mdb|BelvaLor.mdb";
			// 
			// uxCancel
			// 
			this.uxCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.uxCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uxCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxCancel.Location = new System.Drawing.Point(328, 168);
			this.uxCancel.Name = "uxCancel";
			this.uxCancel.Size = new System.Drawing.Size(75, 23);
			this.uxCancel.TabIndex = 10;
			this.uxCancel.Text = "Abbrechen";
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.Controls.Add(this.uxSelectDb);
			this.panel2.Controls.Add(this.uxDbPath);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 40);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(416, 112);
			this.panel2.TabIndex = 9;
			// 
			// uxSelectDb
			// 
			this.uxSelectDb.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxSelectDb.Location = new System.Drawing.Point(368, 16);
			this.uxSelectDb.Name = "uxSelectDb";
			this.uxSelectDb.Size = new System.Drawing.Size(32, 20);
			this.uxSelectDb.TabIndex = 4;
			this.uxSelectDb.Text = "...";
			this.uxSelectDb.Click += new System.EventHandler(this.uxSelectDb_Click);
			// 
			// uxDbPath
			// 
			this.uxDbPath.Location = new System.Drawing.Point(128, 16);
			this.uxDbPath.Name = "uxDbPath";
			this.uxDbPath.ReadOnly = true;
			this.uxDbPath.Size = new System.Drawing.Size(240, 20);
			this.uxDbPath.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 20);
			this.label3.TabIndex = 2;
			this.label3.Text = "Datenbankpfad";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(384, 48);
			this.label2.TabIndex = 1;
			this.label2.Text = "Wollen Sie die ausgewählte Datenbank übernehmen?\r\nWenn Sie \'Nein\' klicken, wird e" +
				"ine leere Demo-Datenbank erzeugt.";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.CornflowerBlue;
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(416, 40);
			this.panel1.TabIndex = 8;
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Verdana", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(16, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(384, 40);
			this.label1.TabIndex = 0;
			this.label1.Text = "Auswahl der Datenbank";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uxNo
			// 
			this.uxNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.uxNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.uxNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxNo.Location = new System.Drawing.Point(248, 168);
			this.uxNo.Name = "uxNo";
			this.uxNo.Size = new System.Drawing.Size(75, 23);
			this.uxNo.TabIndex = 10;
			this.uxNo.Text = "Nein";
			// 
			// uxYes
			// 
			this.uxYes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.uxYes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uxYes.Location = new System.Drawing.Point(168, 168);
			this.uxYes.Name = "uxYes";
			this.uxYes.Size = new System.Drawing.Size(75, 23);
			this.uxYes.TabIndex = 10;
			this.uxYes.Text = "Ja";
			this.uxYes.Click += new System.EventHandler(this.uxYes_Click);
			// 
			// SelectDbForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(416, 208);
			this.ControlBox = false;
			this.Controls.Add(this.uxCancel);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.uxNo);
			this.Controls.Add(this.uxYes);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelectDbForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BelvaLorosition";
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void OnLoad(object sender, EventArgs e)
		{
			// Replaces the CTALManager passed to the constructor with a new one before
			// base.OnLoad, then sets its language from the settings.
			this._talm = new TALManager.CTALManager(BelvaLor.Core.Env.WorkingDirectory,this, false);
			base.OnLoad (sender, e);
			this._talm.Sprache = SettingsControler.Instance.Settings.DefaultLanguage;
		}


		public override void Translate()
		{
			this.label1.Text = getText("AuswahlDerDatenbank");
			this.label3.Text = getText("ChooseDBForm.FilePath");
			this.label2.Text = getText("WollenSieDieAusgewählteDatenbankÜbernehmen");
			this.uxYes.Text = getText("Button.Yes");
			this.uxNo.Text = getText("Button.No");
			this.uxCancel.Text = getText("Cancel");
		}


		private void uxSelectDb_Click(object sender, EventArgs e)
		{
			if (DialogResult.OK == this.openFileDialog1.ShowDialog())
			{
				// Stores the full file name, not a folder, so the property then holds a file path.
				this.InitialDirectory = this.openFileDialog1.FileName;
			}
		}

		private void uxYes_Click(object sender, EventArgs e)
		{
			// An empty or unset path also fails this check and falls through to the question.
			if (System.IO.File.Exists(this.InitialDirectory))
			{
				this.DialogResult = DialogResult.Yes;
			}
			else
			{
				// Agreeing gives DialogResult.No, the same result as the No button. Declining
				// shows a warning and leaves the dialog open.
				if (DialogResult.Yes == FormHelper.ShowQuestion(getText("DatenbankWirdErzeugt")))
				{
					DialogResult = DialogResult.No;
					return;
				}
				FormHelper.ShowWarning(getText("DieausgewählteDateiexistiertnicht"));
			}
		}

		public string InitialDirectory
		{
			get { return this.uxDbPath.Text; }
			set 
			{ 
				// One value drives both the picker's start location and the displayed path.
				this.openFileDialog1.InitialDirectory = value;
				this.uxDbPath.Text = value;
			}
		}
	}
}
