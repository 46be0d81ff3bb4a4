/*
 * A dialog that runs a Recalculation over patients and shows its progress. The constructors choose
 * the mode: all patients, a single patient by ID, or a given mode that also sets the "only new"
 * checkbox. startCalculation, reached from the Start button or from ShowDialogAndStart, builds the
 * Recalculation, sizes the bar to its patient count, subscribes to its per-patient event and calls
 * Start. Closing cancels any recalculation that exists, and OnClosed then closes the shared OleDb
 * connection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BelvaLor.DataAccess;
using BelvaLor.BaseForms;
using BelvaLor.BusinessLogic;
using BelvaLor.Kernel.Settings;


namespace BelvaLor.Forms
{
	/// <summary>
	/// Zusammenfassung für RecalculationForm.
	/// </summary>
	public class RecalculationForm : BaseForm
	{
		#region aus Modul verschoben
		private System.Windows.Forms.Button uiStartRecalc;

		private System.Windows.Forms.Button uiClose;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label uiProgressLabel;
		#endregion


		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.Windows.Forms.CheckBox uiOnlyNew;
		private System.ComponentModel.Container components = null;
		private Recalculation _recalc;
		private RecalcMode _recalcMode;
		private Guid _patientID;

		public RecalculationForm(TALManager.CTALManager talm) : base(talm)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
			_recalcMode = RecalcMode.All;
		}

		/// <summary>
		/// Chains to this(talm), so the mode is first set to All and then replaced with Patient.
		/// </summary>
		public RecalculationForm(TALManager.CTALManager talm, Guid patientID) : this(talm)
		{
			_recalcMode = RecalcMode.Patient;
			_patientID = patientID;

		}

		public RecalculationForm(TALManager.CTALManager talm, RecalcMode recalcMode) : base(talm)
		{
			InitializeComponent();
			_recalcMode = recalcMode;

			// The checkbox only mirrors the mode here. For All and OnlyNew, the checkbox state
			// rather than the mode is what reaches Recalculation, so the user can still change it
			// before starting.
			if (RecalcMode.OnlyNew == recalcMode)
			{
				this.uiOnlyNew.Checked = true;
			}
			else
			{
				this.uiOnlyNew.Checked = false;
			}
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
			this.uiStartRecalc = new System.Windows.Forms.Button();
			this.uiClose = new System.Windows.Forms.Button();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.uiProgressLabel = new System.Windows.Forms.Label();
			this.uiOnlyNew = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// uiStartRecalc
			// 
			this.uiStartRecalc.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiStartRecalc.Location = new System.Drawing.Point(40, 104);
			this.uiStartRecalc.Name = "uiStartRecalc";
			this.uiStartRecalc.Size = new System.Drawing.Size(112, 40);
			this.uiStartRecalc.TabIndex = 0;
			this.uiStartRecalc.Text = "Start";
			this.uiStartRecalc.Click += new System.EventHandler(this.uiStartRecalc_Click);
			// 
			// uiClose
			// 
			this.uiClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.uiClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uiClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiClose.Location = new System.Drawing.Point(160, 104);
			this.uiClose.Name = "uiClose";
			this.uiClose.Size = new System.Drawing.Size(112, 40);
			this.uiClose.TabIndex = 13;
			this.uiClose.Text = "[CLOSE]";
			this.uiClose.Click += new System.EventHandler(this.uiClose_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Location = new System.Drawing.Point(8, 48);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(296, 16);
			this.progressBar1.TabIndex = 14;
			// 
			// uiProgressLabel
			// 
			this.uiProgressLabel.Location = new System.Drawing.Point(8, 16);
			this.uiProgressLabel.Name = "uiProgressLabel";
			this.uiProgressLabel.Size = new System.Drawing.Size(296, 23);
			this.uiProgressLabel.TabIndex = 15;
			this.uiProgressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// uiOnlyNew
			// 
			this.uiOnlyNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiOnlyNew.Location = new System.Drawing.Point(16, 72);
			this.uiOnlyNew.Name = "uiOnlyNew";
			this.uiOnlyNew.Size = new System.Drawing.Size(288, 24);
			this.uiOnlyNew.TabIndex = 16;
			this.uiOnlyNew.Text = "nur neue Messwerte";
			// 
			// RecalculationForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 157);
			this.ControlBox = false;
			this.Controls.Add(this.uiOnlyNew);
			this.Controls.Add(this.uiProgressLabel);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.uiClose);
			this.Controls.Add(this.uiStartRecalc);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RecalculationForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "RecalculationForm";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion


		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);

			// Runs after every close, whichever button caused it.
			OleDbStaticHelper.GetInstance().CloseConnection();
		}


		#region Eigenschaften, Funktionen und Ereignisse, die verschoben wurden

		public override void Translate()
		{
			base.Translate ();

			this.Text = "BelvaLorosition";
			this.uiStartRecalc.Text = this.getText("START_RECALC");
			this.uiClose.Text = this.getText("CLOSE");
			this.uiOnlyNew.Text = this.getText("Recalculation", "OnlyNew");
		}


		public void ShowDialogAndStart()
		{
			ShowDialogAndStart(true);
		}

		public void ShowDialogAndStart(bool showReadyMsg)
		{
			// Shows the form without blocking, then starts the calculation at once on the same
			// thread.
			base.Show ();
			startCalculation(showReadyMsg);
		}


      

		private void startCalculation()
		{
            startCalculation(true);
		}


		private void startCalculation(bool showReadyMsg)
		{
            this.lockControls(true);
			uiStartRecalc.Enabled = false;
			Setting settings;
			switch(_recalcMode)
			{
				case RecalcMode.All:
				case RecalcMode.OnlyNew:
					// All and OnlyNew share this branch; which of the two applies depends only on
					// uiOnlyNew.Checked.
					_recalc = new Recalculation(this.uiOnlyNew.Checked);
					break;
				case RecalcMode.Patient:
					_recalc = new Recalculation(_patientID);
					break;
			}
			
			// define the progress bar
			progressBar1.Maximum = _recalc.PatientCount;
			_recalc.OnPatientRecalculated+= new EventHandler(recalc_OnPatientRecalculated);
			
			progressBar1.Step = 1;
			settings = SettingsControler.Instance.Settings;
			_recalc.Start(settings.CalculateSegmentalMeasureWithSun);
            // The controls are unlocked and DialogResult is set as soon as Start returns.
            this.lockControls(false);
			this.DialogResult = DialogResult.OK;
		}


		private void uiStartRecalc_Click(object sender, EventArgs e)
		{
			startCalculation();
		}

		private void uiClose_Click(object sender, EventArgs e)
		{
			// Null until a calculation has been started.
			if ( _recalc != null )
			{
				_recalc.CancelRecalculation();
			}
			this.Close();
		}

		// Eventhandler reacting on a recalculated patient
		private void recalc_OnPatientRecalculated(object sender, EventArgs e)
		{
			this.progressBar1.PerformStep();
			// Shows "value-maximum", for example "3-40" after the third patient.
			this.uiProgressLabel.Text = String.Format("{0}-{1}",this.progressBar1.Value, this.progressBar1.Maximum);
			// Lets the bar repaint and lets clicks such as Close be handled while the
			// recalculation raises events.
			Application.DoEvents();
		}


		#endregion
	}
}
