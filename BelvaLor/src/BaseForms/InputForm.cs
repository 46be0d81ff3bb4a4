/*
 * Shows a modal prompt with a bold message header, a description label and one text box. Its
 * controls are public, so callers set the texts and read the input directly. OK and Cancel carry
 * DialogResult values, so clicking either ends ShowDialog with that result, and Enter triggers OK
 * through AcceptButton.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelvaLor.BaseForms
{
	/// <summary>
	/// Zusammenfassung für InputForm.
	/// </summary>
	public class InputForm : BaseForm
	{
		/// <summary>
		/// Public so the caller can read the typed text after ShowDialog returns.
		/// </summary>
		public System.Windows.Forms.TextBox uiInputBox;
		public System.Windows.Forms.Button uiOK;
		public System.Windows.Forms.Button uiCancel;
		private System.Windows.Forms.Panel panel1;
		public System.Windows.Forms.Label uiMessage;
		public System.Windows.Forms.Label uiInputDescription;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public InputForm(TALManager.CTALManager talm)
			: base(talm)
		{
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.uiInputBox = new System.Windows.Forms.TextBox();
			this.uiOK = new System.Windows.Forms.Button();
			this.uiCancel = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.uiMessage = new System.Windows.Forms.Label();
			this.uiInputDescription = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// uiInputBox
			// 
			this.uiInputBox.Location = new System.Drawing.Point(16, 92);
			this.uiInputBox.Name = "uiInputBox";
			this.uiInputBox.Size = new System.Drawing.Size(216, 20);
			this.uiInputBox.TabIndex = 0;
			// 
			// uiOK
			// 
			this.uiOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.uiOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiOK.Location = new System.Drawing.Point(240, 64);
			this.uiOK.Name = "uiOK";
			this.uiOK.Size = new System.Drawing.Size(75, 23);
			this.uiOK.TabIndex = 1;
			this.uiOK.Text = "[OK]";
			this.uiOK.Click += new System.EventHandler(this.uiOK_Click);
			// 
			// uiCancel
			// 
			this.uiCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uiCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiCancel.Location = new System.Drawing.Point(240, 92);
			this.uiCancel.Name = "uiCancel";
			this.uiCancel.Size = new System.Drawing.Size(75, 23);
			this.uiCancel.TabIndex = 2;
			this.uiCancel.Text = "[CANCEL]";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.panel1.Controls.Add(this.uiMessage);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(340, 48);
			this.panel1.TabIndex = 3;
			// 
			// uiMessage
			// 
			this.uiMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.uiMessage.Location = new System.Drawing.Point(72, 8);
			this.uiMessage.Name = "uiMessage";
			this.uiMessage.Size = new System.Drawing.Size(260, 36);
			this.uiMessage.TabIndex = 0;
			this.uiMessage.Text = "[MESSAGE]";
			// 
			// uiInputDescription
			// 
			this.uiInputDescription.Location = new System.Drawing.Point(16, 72);
			this.uiInputDescription.Name = "uiInputDescription";
			this.uiInputDescription.Size = new System.Drawing.Size(212, 16);
			this.uiInputDescription.TabIndex = 4;
			this.uiInputDescription.Text = "[DESCRIPTION]";
			// 
			// InputForm
			// 
			this.AcceptButton = this.uiOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(340, 141);
			this.ControlBox = false;
			this.Controls.Add(this.uiInputDescription);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.uiCancel);
			this.Controls.Add(this.uiOK);
			this.Controls.Add(this.uiInputBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "InputForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "InputForm";
			this.TopMost = true;
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Events

		/// <summary>
		/// The form still closes with OK through the button's DialogResult property, even though
		/// this handler does nothing.
		/// </summary>
		private void uiOK_Click(object sender, System.EventArgs e)
		{
		}

		#endregion
	}
}
