/*
 * Five-page wizard that gathers an anamnesis for one patient and stores it when the form closes.
 * The constructor binds one load use case to each wizard page and executes it. Later the Closing
 * handler asks the first two use cases to write their page data into a shared AnamneseInfo, stamps
 * it with the time and the patient key, and saves it through AnamneseManager. LoadPatient must run
 * before a normal close, and the wizard's cancel path sets _canClose so that closing skips saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ControlLibrary;
using BelvaLor.Info;
using BelvaLor.MVC;
using BelvaLor.MVC.Usecases;
using BelvaLor.BusinessLogic;
using BelvaLor.Helpers;
using System.ComponentModel;

namespace BelvaLor.Forms.VelsaNo
{
    public class AnamneseForm : System.Windows.Forms.Form
    {
        private ControlLibrary.FormControls.Wizard wizard1;
        private ControlLibrary.FormControls.WizardPage wizardPage1;
        private ControlLibrary.FormControls.WizardPage wizardPage2;
        private ControlLibrary.FormControls.WizardPage wizardPage3;
        private ControlLibrary.FormControls.WizardPage wizardPage4;
        private ControlLibrary.FormControls.WizardPage wizardPage5;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set only by LoadPatient. While it is null, every saving close is refused.
        /// </summary>
        private PatientInfo _patientInfo = null;
        private AnamneseInfo _anamneseInfo = null;
        private UsecaseLoadGewichtsentwicklung _usecaseLoadGewichtsentwicklung;
        private UsecaseLoadVerhaltensweise _usecaseLoadVerhaltensweise;
        private UsecaseLoadErkrankungen _usecaseLoadErkrankungen;
        private UsecaseLoadVerhaltenErnaehrung _usecaseLoadVerhaltenErnaehrung;
        private UsecaseLoadBewegung _usecaseLoadBewegung;
        /// <summary>
        /// Becomes true only after the user confirms cancelling. It tells AnamneseForm_Closing to
        /// let the form close without saving.
        /// </summary>
        private bool _canClose = false;

        public AnamneseForm()
        {
            InitializeComponent();

            // One record is shared by all close attempts. A failed save keeps the form open, and
            // the next attempt fills this same object again.
            _anamneseInfo = new AnamneseInfo();

            // Each use case receives its page in wizard order and is executed immediately, so all
            // five run once during construction.
            _usecaseLoadGewichtsentwicklung = new UsecaseLoadGewichtsentwicklung(wizardPage1);
            _usecaseLoadGewichtsentwicklung.Execute();
            _usecaseLoadErkrankungen = new UsecaseLoadErkrankungen(wizardPage2);
            _usecaseLoadErkrankungen.Execute();
            _usecaseLoadVerhaltensweise = new UsecaseLoadVerhaltensweise(wizardPage3);
            _usecaseLoadVerhaltensweise.Execute();
            _usecaseLoadVerhaltenErnaehrung = new UsecaseLoadVerhaltenErnaehrung(wizardPage4);
            _usecaseLoadVerhaltenErnaehrung.Execute();
            _usecaseLoadBewegung = new UsecaseLoadBewegung(wizardPage5);
            _usecaseLoadBewegung.Execute();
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
            this.wizard1 = new ControlLibrary.FormControls.Wizard();
            this.wizardPage5 = new ControlLibrary.FormControls.WizardPage();
            this.wizardPage4 = new ControlLibrary.FormControls.WizardPage();
            this.wizardPage3 = new ControlLibrary.FormControls.WizardPage();
            this.wizardPage2 = new ControlLibrary.FormControls.WizardPage();
            this.wizardPage1 = new ControlLibrary.FormControls.WizardPage();
            this.wizard1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Controls.Add(this.wizardPage5);
            this.wizard1.Controls.Add(this.wizardPage4);
            this.wizard1.Controls.Add(this.wizardPage3);
            this.wizard1.Controls.Add(this.wizardPage2);
            this.wizard1.Controls.Add(this.wizardPage1);
            this.wizard1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Pages.AddRange(new ControlLibrary.FormControls.WizardPage[] {
                                                                            this.wizardPage1,
                                                                            this.wizardPage2,
                                                                            this.wizardPage3,
                                                                            this.wizardPage4,
                                                                            this.wizardPage5});
            this.wizard1.Size = new System.Drawing.Size(802, 510);
            this.wizard1.TabIndex = 0;
            this.wizard1.CloseFromCancel += new System.ComponentModel.CancelEventHandler(this.wizard1_CloseFromCancel);
            // 
            // wizardPage5
            // 
            this.wizardPage5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPage5.IsFinishPage = false;
            this.wizardPage5.Location = new System.Drawing.Point(0, 0);
            this.wizardPage5.Name = "wizardPage5";
            this.wizardPage5.Size = new System.Drawing.Size(802, 462);
            this.wizardPage5.TabIndex = 5;
            // 
            // wizardPage4
            // 
            this.wizardPage4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPage4.IsFinishPage = false;
            this.wizardPage4.Location = new System.Drawing.Point(0, 0);
            this.wizardPage4.Name = "wizardPage4";
            this.wizardPage4.Size = new System.Drawing.Size(802, 462);
            this.wizardPage4.TabIndex = 4;
            // 
            // wizardPage3
            // 
            this.wizardPage3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPage3.IsFinishPage = false;
            this.wizardPage3.Location = new System.Drawing.Point(0, 0);
            this.wizardPage3.Name = "wizardPage3";
            this.wizardPage3.Size = new System.Drawing.Size(802, 462);
            this.wizardPage3.TabIndex = 3;
            // 
            // wizardPage2
            // 
            this.wizardPage2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPage2.IsFinishPage = false;
            this.wizardPage2.Location = new System.Drawing.Point(0, 0);
            this.wizardPage2.Name = "wizardPage2";
            this.wizardPage2.Size = new System.Drawing.Size(802, 462);
            this.wizardPage2.TabIndex = 2;
            // 
            // wizardPage1
            // 
            this.wizardPage1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPage1.IsFinishPage = false;
            this.wizardPage1.Location = new System.Drawing.Point(0, 0);
            this.wizardPage1.Name = "wizardPage1";
            this.wizardPage1.Size = new System.Drawing.Size(802, 462);
            this.wizardPage1.TabIndex = 1;
            // 
            // AnamneseForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(802, 510);
            this.ControlBox = false;
            this.Controls.Add(this.wizard1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AnamneseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Anamnese";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.AnamneseForm_Closing);
            this.wizard1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public void LoadPatient(PatientInfo patientInfo)
        {
            _patientInfo = patientInfo;
        }

		/// <summary>
		/// While _canClose is false, every close is treated as a save. A missing patient or a zero
		/// id from Create cancels the close, so the wizard stays open.
		/// </summary>
		private void AnamneseForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
            if (false == _canClose)
            {
                if (null == _patientInfo)
                {
                    // Irgendwas ist schief gegangen.
                    e.Cancel = true;
                    return;
                }

                _usecaseLoadGewichtsentwicklung.CompleteAnamneseInfo(_anamneseInfo);
                _usecaseLoadErkrankungen.CompleteAnamneseInfo(_anamneseInfo);

                _anamneseInfo.Created_at = DateTime.Now;
                // der Patient wird der Anamnese zugewiesen.
                _anamneseInfo.Patient_FK = _patientInfo.PATIENT_ID;

                AnamneseManager am = new AnamneseManager();
                // Create returns the new id as an unsigned number. Zero counts as failure and any
                // positive value counts as success.
                uint anamneseId = am.Create(_anamneseInfo);

                if (0 < anamneseId)
                {
                    // alles ok.
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    FormHelper.ShowError("Fehler beim Speichern!");
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// _canClose must be set before DialogResult, because assigning DialogResult closes the
        /// modal form and fires AnamneseForm_Closing, which reads the flag. Declining the question
        /// keeps the flag false and cancels the wizard's close request.
        /// </summary>
        private void wizard1_CloseFromCancel(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (DialogResult.Yes == FormHelper.ShowQuestion("Wollen Sie wirklich abbrechen?"))
            {
                _canClose = true;
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                _canClose = false;
                e.Cancel = true;
            }
        }
    }
}
