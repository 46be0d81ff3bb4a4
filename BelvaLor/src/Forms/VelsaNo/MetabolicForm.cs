/*
 * Dialog hosting a BaseMetabolicControl for one patient. The constructor builds the control with
 * the _talm value held by the base form and docks it over the client area. It then turns the
 * control's OK and cancel events into the matching DialogResult, which closes the dialog.
 * LoadPatient passes the patient on to the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ControlLibrary;
using BelvaLor.BaseForms;
using BelvaLor.BusinessLogic;
using BelvaLor.Controls.MetabolicControls;
using BelvaLor.Info;
using BelvaLor.Helpers;

namespace BelvaLor.Forms.VelsaNo
{
	public class MetabolicForm : BaseForm
	{
		private System.ComponentModel.Container components = null;
        private BaseMetabolicControl _metabolicControl;

		#region Felder
        private PatientInfo _patientInfo = null;
		#endregion

        public MetabolicForm(TALManager.CTALManager talm)
            :base(talm)
        {
            InitializeComponent();

            // The control is created in code after InitializeComponent, so it is added last to
            // Controls. Because Dock is set to Fill, the client area replaces the size given here.
            _metabolicControl = new BaseMetabolicControl(_talm);
            this._metabolicControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._metabolicControl.Location = new System.Drawing.Point(0, 0);
            this._metabolicControl.Name = "metabolicControl";
            this._metabolicControl.Size = new System.Drawing.Size(480, 422);
            this._metabolicControl.TabIndex = 0;

            this.Controls.Add(_metabolicControl);
            this._metabolicControl.OnCancelEvent += new System.EventHandler(this._metabolicControl_OnCancelEvent);
            this._metabolicControl.OnOkEvent += new System.EventHandler(this._metabolicControl_OnOkEvent);
        }

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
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

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            // 
            // MetabolicForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(610, 382);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MetabolicForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Metabolic-Test";
        }
		#endregion

		public void LoadPatient(PatientInfo patientInfo)
		{
			loadPatientIntoForm(patientInfo);
		}

		#region Hilfsmethoden
		/// <summary>
        /// Patienten-Informationen in Formular laden
		/// </summary>
		/// <param name="patientInfo"></param>
		private void loadPatientIntoForm(PatientInfo patientInfo)
		{
			// A null patient sets DialogResult to Abort, and the control is never given a patient.
			if (null == patientInfo)
			{
				this.DialogResult = DialogResult.Abort;
				return;
			}

            _patientInfo = patientInfo;
            _metabolicControl.LoadPatient(_patientInfo);
		}
		#endregion

        private void _metabolicControl_OnCancelEvent(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Assigning DialogResult on a modally shown form closes it, and the caller reads OK or
        /// Cancel from ShowDialog.
        /// </summary>
        private void _metabolicControl_OnOkEvent(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }
    }
}
