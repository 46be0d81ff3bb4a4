/*
 * A progress dialog with a text line and a bar, used in three ways: a load or save notice (the
 * bool constructor), a plain wait notice, or a splash whose timer advances the bar by itself (the
 * text constructor). The static members run at most one splash on its own STA background thread.
 * Showasync starts that thread, ShowSplash builds the form there and runs its message loop, and
 * CloseAsyncSplash posts a finish-and-close back to it. _splashLock guards _splashThread and
 * _splashForm, so a close that arrives before the form is registered makes ShowSplash throw its
 * form away.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.BaseForms;


namespace BelvaLor.Forms
{
	/// <summary>
	/// Zusammenfassung für ProgressInfoForm.
	/// </summary>
	public class ProgressInfoForm : BaseForm
	{

        /// <summary>
        /// Identifies the thread that currently owns the splash; null means none is running.
        /// ShowSplash compares this field against its own thread to learn whether it has been
        /// cancelled.
        /// </summary>
        private static System.Threading.Thread _splashThread = null;
        private static ProgressInfoForm _splashForm = null;
        private static TALManager.CTALManager _talm2 = null;
        private static readonly object _splashLock = new object();
        /// <summary>
        /// Tick interval in milliseconds. With Maximum 60 and Step 1, the bar fills in about 60 ×
        /// 1000 ms, roughly one minute.
        /// </summary>
        private static int _progressInterval = 1000;
 	
		private System.Windows.Forms.ProgressBar uiProgress;
		private System.Windows.Forms.Label uiInfoText;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// True only from the (bool, talm) constructor; Translate uses it to pick the load or save
		/// text.
		/// </summary>
		private bool _defaultView;
		private System.Windows.Forms.Button uiCancel;
		/// <summary>
		/// Created only by the infoText constructor, so it stays null for the other two
		/// constructors.
		/// </summary>
		private System.Windows.Forms.Timer _progressTimer;
		private bool _isLoading;


		public int MaxValue
		{
			get { return uiProgress.Maximum; }
			set { uiProgress.Maximum = value; }
		}

		public int MinValue
		{
			get { return uiProgress.Minimum; }
			set { uiProgress.Minimum = value; }
		}


		private string _infoText = String.Empty;
    

		public ProgressInfoForm(bool isLoading,TALManager.CTALManager talm): base(talm)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			_defaultView = true;
            _isLoading = isLoading;
		}

		public ProgressInfoForm(TALManager.CTALManager talm): base(talm)
		{
			InitializeComponent();
			_defaultView = false;
		}

		public ProgressInfoForm(string infoText, TALManager.CTALManager talm)
            : base(talm)
		{
            InitializeComponent();
            _defaultView = false;
            _infoText = infoText;
            // Overrides the designer's Maximum of 10, so the timer needs 60 ticks before the tick
            // handler stops it.
            uiProgress.Maximum = 60;
            _progressTimer = new System.Windows.Forms.Timer();
            _progressTimer.Interval = _progressInterval;
            _progressTimer.Tick+=new EventHandler(_progressTimer_Tick);
            _progressTimer.Start();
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
			this.uiProgress = new System.Windows.Forms.ProgressBar();
			this.uiInfoText = new System.Windows.Forms.Label();
			this.uiCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// uiProgress
			// 
			this.uiProgress.Location = new System.Drawing.Point(8, 48);
			this.uiProgress.Maximum = 10;
			this.uiProgress.Name = "uiProgress";
			this.uiProgress.Size = new System.Drawing.Size(296, 16);
			this.uiProgress.Step = 1;
			this.uiProgress.TabIndex = 0;
			// 
			// uiInfoText
			// 
			this.uiInfoText.Location = new System.Drawing.Point(8, 16);
			this.uiInfoText.Name = "uiInfoText";
			this.uiInfoText.Size = new System.Drawing.Size(296, 23);
			this.uiInfoText.TabIndex = 1;
			this.uiInfoText.Text = "Auslesen der Programmkonfiguration.";
			// 
			// uiCancel
			// 
			this.uiCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiCancel.Location = new System.Drawing.Point(118, 80);
			this.uiCancel.Name = "uiCancel";
			this.uiCancel.Size = new System.Drawing.Size(75, 24);
			this.uiCancel.TabIndex = 2;
			this.uiCancel.Text = "Abbrechen";
			this.uiCancel.Click += new System.EventHandler(this.uiCancel_Click);
			// 
			// ProgressInfoForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(312, 117);
			this.ControlBox = false;
			this.Controls.Add(this.uiCancel);
			this.Controls.Add(this.uiInfoText);
			this.Controls.Add(this.uiProgress);
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressInfoForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BelvaLorosition";
			this.ResumeLayout(false);

		}
		#endregion

        

        public override void Translate()
		{
			base.Translate();

			this.Text = getText("ProgressInfoForm", "Title");
			this.uiCancel.Text = getText("Cancel");

			if (_defaultView)
			{
				if (_isLoading)
					uiInfoText.Text = getText("ProgressInfoForm", "InfoLoad");
				else
					uiInfoText.Text = getText("ProgressInfoForm", "InfoSave");

			}
			else
			{
				// A null or empty text falls back to the translated PleaseWait string.
				if((_infoText == null) || (_infoText.Length == 0))
					uiInfoText.Text = getText("ProgressInfoForm", "PleaseWait");
				else
					uiInfoText.Text = _infoText;
			}
			// Pumps pending messages so the new texts repaint while the caller keeps the thread
			// busy.
			Application.DoEvents();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
		}

		public void PerformStep()
		{
			uiProgress.PerformStep();
			Application.DoEvents();
		}

		public void FinishSteps()
		{
			// Jumps straight to full, whatever the current value is.
			uiProgress.Value = uiProgress.Maximum;
			Application.DoEvents();
		}


		/// <summary>
		/// Anzeige am anderen Thread
		/// </summary>
		/// <param name="talm"></param>
		public static void Showasync(TALManager.CTALManager talm)
		{
			// Further calls are ignored while a splash thread exists.
			lock (_splashLock)
			if( _splashThread == null)
			{
				_talm2 = talm;
				_splashThread = new System.Threading.Thread(new System.Threading.ThreadStart(ProgressInfoForm.ShowSplash));
				_splashThread.IsBackground = true;
				// Windows Forms needs an STA thread. IsBackground keeps this thread from holding
				// the process open.
				_splashThread.SetApartmentState(System.Threading.ApartmentState.STA);
				_splashThread.Start();
			}
		}

		public static void CloseAsyncSplash()
		{
			lock (_splashLock)
			{
            if ((_splashForm != null) && (_splashForm.IsDisposed == false))
            {
                ProgressInfoForm form = _splashForm;
                // The form's handle belongs to the splash thread, so the call is posted there. The
                // form is copied to a local because _splashForm is cleared just below.
                form.BeginInvoke(new MethodInvoker(delegate { form.FinishSteps(); form.Close(); }));
            }
			// Clearing these even when no form is registered yet makes a ShowSplash still starting
			// up drop its form.
			_splashThread = null;
			_splashForm = null;
			}
			
		}

		public static void HideForm()
		{
			if (_splashForm != null) 
				_splashForm.Hide();
		}

		public static void ShowForm()
		{
			if (_splashForm != null) 
				_splashForm.Show();
		}

		public static void ShowSplash()
		{
			ProgressInfoForm form = new ProgressInfoForm("Daten werden geladen, bitte warten!",_talm2);
			form.uiCancel.Visible = false;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.CenterScreen;
			// Reading Handle creates the window on this thread before registration, so a later
			// BeginInvoke from another thread has a handle to post to.
			IntPtr handle = form.Handle;
			lock (_splashLock)
			{
				// A mismatch means CloseAsyncSplash or a newer Showasync ran meanwhile, so this
				// form is stopped and disposed without ever being shown.
				if (_splashThread != System.Threading.Thread.CurrentThread)
				{
					form._progressTimer.Stop();
					form.Dispose();
					return;
				}
				_splashForm = form;
			}
			// Blocks this thread until the form closes.
			Application.Run(form); 
		}

		private void uiCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void _progressTimer_Tick(object sender, System.EventArgs e)
		{
			// Advances one step per tick until full. Then it stops the timer and hides the
			// registered splash form.
			if(this.uiProgress.Value >= this.uiProgress.Maximum)
			{
				_progressTimer.Stop();
				HideForm();
			}
			else
			{
				PerformStep();
			}
		}
	}
}
