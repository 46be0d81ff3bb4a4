/*
 * Lists the patients whose birthday falls within the configured reminder window, lets the user
 * switch reminders on or off, and prints the list. On load, InitUi shows a progress form and
 * initViewPatient rebuilds the columns, then checkBirthdays fills the ListView from
 * Patient.GetBirthdayList. Printing reads the rows back from the ListView, and _actualLine keeps
 * the position from one PrintPage call to the next. The database connection is closed right after
 * the query and again when the form closes. If IsAutomaticCall is set and no birthdays are found,
 * the form closes itself during load.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.BusinessLogic;
using BelvaLor.DataAccess;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;


namespace BelvaLor.Forms
{
	public class BirthdayReminder : BelvaLor.BaseForms.BaseForm
	{
		#region controls
		private System.Windows.Forms.ListView viewPatient;
		private System.Windows.Forms.ColumnHeader uiColName;
		private System.Windows.Forms.ColumnHeader uiColFirstname;
		private System.Windows.Forms.ColumnHeader uiColBirthday;
		private System.Windows.Forms.Button uiClose;
		private System.Windows.Forms.Button uiPrint;
		private System.Windows.Forms.CheckBox uiRemind;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.PrintDialog printDialog1;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Created in InitUi and stepped by initViewPatient and checkBirthdays, so those two may
		/// run only while it exists.
		/// </summary>
		private ProgressInfoForm _progressForm;
		/// <summary>
		/// Index of the next ListView row to print; BeginPrint resets it and PrintPage advances it
		/// across pages.
		/// </summary>
		private int _actualLine;

		/// <summary>
		/// Only settable from outside; when true, an empty birthday list closes the form instead of
		/// showing it empty.
		/// </summary>
		public bool IsAutomaticCall { private get; set; }
		#endregion

		#region constructor
		public BirthdayReminder(TALManager.CTALManager talm) : base(talm)
		{
			InitializeComponent();
		}
		#endregion

		#region Clean up

		/// <summary>
		/// Clean up any resources being used.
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
		#endregion
		#region Form Code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BirthdayReminder));
			this.viewPatient = new System.Windows.Forms.ListView();
			this.uiClose = new System.Windows.Forms.Button();
			this.uiPrint = new System.Windows.Forms.Button();
			this.uiColName = new System.Windows.Forms.ColumnHeader();
			this.uiColFirstname = new System.Windows.Forms.ColumnHeader();
			this.uiColBirthday = new System.Windows.Forms.ColumnHeader();
			this.uiRemind = new System.Windows.Forms.CheckBox();
			this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
			this.printDocument1 = new System.Drawing.Printing.PrintDocument();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.SuspendLayout();

			this.viewPatient.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.viewPatient.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.uiColName,
																						  this.uiColFirstname,
																						  this.uiColBirthday});
			this.viewPatient.FullRowSelect = true;
			this.viewPatient.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.viewPatient.HideSelection = false; 
			this.viewPatient.Location = new System.Drawing.Point(10, 28);
			this.viewPatient.MultiSelect = false;
			this.viewPatient.Name = "viewPatient";
			this.viewPatient.Size = new System.Drawing.Size(724, 267);
			this.viewPatient.TabIndex = 3;
			this.viewPatient.View = System.Windows.Forms.View.Details;
			// 
			// uiColName
			// 
			this.uiColName.Text = "[Name]";
			this.uiColName.Width = 150;
			// 
			// uiColFirstname
			// 
			this.uiColFirstname.Text = "[Vorname]";
			this.uiColFirstname.Width = 150;
			// 
			// uiColBirthday
			// 
			this.uiColBirthday.Text = "[Geb-Datum]";
			this.uiColBirthday.Width = 80;
			// 
			// uiClose
			// 
			this.uiClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.uiClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiClose.Location = new System.Drawing.Point(643, 305);
			this.uiClose.Name = "uiClose";
			this.uiClose.Size = new System.Drawing.Size(90, 26);
			this.uiClose.TabIndex = 4;
			this.uiClose.Text = "Close";
			this.uiClose.Click += new System.EventHandler(this.uiCloseClick);
			// 
			// uiPrint
			// 
			this.uiPrint.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.uiPrint.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiPrint.Location = new System.Drawing.Point(547, 305);
			this.uiPrint.Name = "uiPrint";
			this.uiPrint.Size = new System.Drawing.Size(90, 26);
			this.uiPrint.TabIndex = 5;
			this.uiPrint.Text = "Print";
			this.uiPrint.Click += new System.EventHandler(this.uiPrintClick);
			// 
			// uiRemind
			// 
			this.uiRemind.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.uiRemind.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiRemind.Location = new System.Drawing.Point(10, 305);
			this.uiRemind.Name = "uiRemind";
			this.uiRemind.Size = new System.Drawing.Size(134, 27);
			this.uiRemind.TabIndex = 6;
			this.uiRemind.Text = "remind";
			this.uiRemind.CheckedChanged += new System.EventHandler(this.uiRemindCheckedChanged);
			// 
			// printPreviewDialog1
			// 
			this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			this.printPreviewDialog1.Document = this.printDocument1;
			this.printPreviewDialog1.Enabled = true;
			this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
			this.printPreviewDialog1.Location = new System.Drawing.Point(17, 17);
			this.printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
			this.printPreviewDialog1.Name = "printPreviewDialog1";
			this.printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
			this.printPreviewDialog1.Visible = false;
			this.printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument1BeginPrint);
			this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1PrintPage);
			this.printDialog1.Document = this.printDocument1;
			// 
			// BirthdayReminder
			// 			
			this.AcceptButton = this.uiClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(748, 344);
			this.ControlBox = false;
			this.Controls.Add(this.uiRemind);
			this.Controls.Add(this.uiPrint);
			this.Controls.Add(this.uiClose);
			this.Controls.Add(this.viewPatient);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BirthdayReminder";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "BirthdayReminder";
			this.ResumeLayout(false);
		}
		#endregion

		#region methods
		#region Translate
		public override void Translate()
		{
			base.Translate ();
			// The localized title takes BirthdayRemindingDays as its {0} placeholder.
			this.Text = String.Format(getText("BirthdayReminder", "Title"), SettingsControler.Instance.Settings.BirthdayRemindingDays);
			uiClose.Text = getText("Close");
			uiPrint.Text = getText("Print");
			uiRemind.Text = getText("BirthdayReminder", "Remind");
		}
		#endregion

		#region Overrides
		protected override void OnLoad(object sender, EventArgs e)
		{
			base.OnLoad (sender, e);
			this.InitUi();
		}
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);
			OleDbStaticHelper.GetInstance().CloseConnection();
		}
		#endregion

		#region private methods
		
		private void InitUi() 
		{
			lockControls(true);
			this._progressForm = new ProgressInfoForm(_talm);
			// FinishSteps completes the bar afterwards, however many of the ten steps were
			// actually performed.
			this._progressForm.MaxValue = 10;
			this._progressForm.Show();
			
			this._progressForm.PerformStep();

			initViewPatient();
			this._progressForm.FinishSteps();
			// The progress form is closed and disposed here, so no later code may use
			// _progressForm.
			_progressForm.Close();
			_progressForm.Dispose();
			lockControls(false);
		}

		private void initViewPatient()
		{
			this.lockControls(true);
			// Processes pending window messages, such as painting the progress form, before the
			// list is rebuilt.
			Application.DoEvents();
			this.SuspendLayout();
			try
			{
				// Replaces the designer columns with five localized ones; their order must match
				// the SubItems added in checkBirthdays, which printing reads by index 1 to 4.
				this.viewPatient.Columns.Clear();
				this.viewPatient.Columns.Add(getText("LASTNAME"), 100, HorizontalAlignment.Left);
				this.viewPatient.Columns.Add(getText("FIRSTNAME"), 100, HorizontalAlignment.Left);
				this.viewPatient.Columns.Add(getText("Search", "BIRTHDATE"), 80, HorizontalAlignment.Right);
				this.viewPatient.Columns.Add(getText("Phone"), 100, HorizontalAlignment.Left);
				this.viewPatient.Columns.Add(getText("Address"), 200, HorizontalAlignment.Left);
				// On a manual call the form stays open even with no results, showing an empty list
				// with Print disabled.
				if (!this.checkBirthdays() && this.IsAutomaticCall)
				{
					this.Close();
					return;
				}
				// Setting Checked fires CheckedChanged, which writes the value back to the
				// settings; here that is the same value it was read from.
				this.uiRemind.Checked = SettingsControler.Instance.Settings.RemindBirthdays;
			}
			finally
			{
				// The finally block also runs on the early Close path, so the progress step, the
				// layout resume and the unlock always happen.
				_progressForm.PerformStep();
				this.ResumeLayout();
				this.lockControls(false);
			}
		}

		private bool checkBirthdays()
		{
			this.SuspendLayout();

			this.viewPatient.Items.Clear(); 

			int actCount = 0;
			PatientsCollection patients = Patient.GetBirthdayList(SettingsControler.Instance.Settings.BirthdayRemindingDays);
			// Closes the connection as soon as the query returns, before the list is built.
			OleDbStaticHelper.GetInstance().CloseConnection();
			if(patients.Count == 0) 
			{
				this.uiPrint.Enabled = false; 
				return false;
			}
			patients.Sort(PatientsCollection.PatientFields.Birthday, true); 
			foreach(PatientInfo pi in patients) 
			{
				ListViewItem lv = new ListViewItem(pi.NAME); 
				lv.SubItems.Add(pi.VORNAME);
				lv.SubItems.Add(pi.GEB_DATUM.ToShortDateString());
				lv.SubItems.Add(pi.TELEFON);
				string adr = string.Empty;
				// The street, postcode and city are joined only when a street is present;
				// otherwise the address cell stays empty, even if a postcode or city exists.
				if (0 < pi.ANSCHRIFT.Length) 
				{
					adr = String.Format("{0}, {1} {2}",
						pi.ANSCHRIFT, pi.PLZ, pi.ORT);
				}
				lv.SubItems.Add(adr); 
				// Pre-increment makes the first row 1 and white, the second 2 and LemonChiffon,
				// and so on alternately.
				lv.BackColor = ++actCount % 2 == 0 ? Color.LemonChiffon : Color.White;
				this.viewPatient.Items.Add(lv);
			} 
			
			_progressForm.PerformStep();
			this.ResumeLayout();
			return true;
		}

		private void changeReminderStatus()
		{
			SettingsControler.Instance.Settings.RemindBirthdays = this.uiRemind.Checked;
		}
		#endregion

		#region events
		private void uiCloseClick(object sender, EventArgs e)
		{
			this.Close();
		}

		private void uiRemindCheckedChanged(object sender, EventArgs e)
		{
			this.changeReminderStatus();
		}

		private void printDocument1BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			this._actualLine = 0;
		}

		private void printDocument1PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle pageRect = e.MarginBounds;
			Font printFont = this.viewPatient.Font;
			float x = pageRect.X;
			StringFormat stringFormat = new StringFormat( StringFormatFlags.NoWrap ); 
			// How many lines of text can we fit on the page?
			float lines = pageRect.Height / printFont.GetHeight(g); 
			for (int i = 0; i < lines; i++) 
			{
				if(_actualLine < this.viewPatient.Items.Count) 
				{
					float y = pageRect.Top + (i * printFont.GetHeight(g));
					string printLine = String.Format("{0}, {1} ({2}) - {3} - {4}", 
						this.viewPatient.Items[_actualLine].Text,
						this.viewPatient.Items[_actualLine].SubItems[1].Text,
						this.viewPatient.Items[_actualLine].SubItems[2].Text,
						this.viewPatient.Items[_actualLine].SubItems[3].Text,
						this.viewPatient.Items[_actualLine].SubItems[4].Text);
					g.DrawString(printLine, printFont,  Brushes.Black, 
						x, y, stringFormat); 
					_actualLine++;
				}
				else 
				{
					// Pushes i past the limit to end the loop once every row has been printed.
					i = (int)lines + 1;
				}
			} 
			// While rows remain, HasMorePages makes the framework call PrintPage again, which
			// continues from _actualLine.
			int remaining = this.viewPatient.Items.Count - _actualLine;
			if(0 < remaining) 
			{
				e.HasMorePages = true; 
			}
			else 
			{
				e.HasMorePages = false; 
			}
		}

		private void uiPrintClick(object sender, System.EventArgs e)
		{
			this.printPreviewDialog1.WindowState = FormWindowState.Maximized;
			// Print raises BeginPrint and then PrintPage until no pages remain; the form closes
			// once printing returns.
			this.printDocument1.Print();
			Close();
		}
		#endregion
		#endregion
	}
}
