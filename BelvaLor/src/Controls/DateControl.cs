/*
 * A date entry control made of day, month and year text boxes, plus a "..." button that opens a
 * hidden MonthCalendar for picking a date. SetDate writes a date into the boxes and records it as
 * the baseline. GetDate parses the boxes and, when the day does not exist in that month, replaces
 * it with the month's last day and rewrites the boxes. Leaving a box normalises its text, and
 * every normalisation or calendar pick runs OnDateChanged. OnDateChanged raises DateChanged, with
 * the parsed date as sender, whenever that date differs from the baseline. If ParentControl is
 * set, the calendar is moved onto that control when opened so it can extend beyond this control's
 * bounds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BelvaLor.Helpers;

namespace BelvaLor.Controls
{
	public class DateControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Control _parent = null;
		/// <summary>
		/// This is write-only. It is read only by button1_Click when it reparents the calendar.
		/// </summary>
		public System.Windows.Forms.Control ParentControl {set{_parent=value;}}

		private System.Windows.Forms.MonthCalendar uxCalendar;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox textBox2;
		private System.Windows.Forms.TextBox textBox3;
		private System.Windows.Forms.Button button1;

		/// <summary>
		/// The new DateTime is passed as the sender, boxed, together with EventArgs.Empty.
		/// </summary>
		public event EventHandler DateChanged;

		/// <summary>
		/// The designer fixes the calendar range to 1 January 1895 through 31 December 2100, and
		/// fillUpYearBox checks typed years against these bounds.
		/// </summary>
		public DateTime MinDate{get{return uxCalendar.MinDate;}}
		public DateTime MaxDate{get{return uxCalendar.MaxDate;}}

		private System.ComponentModel.Container components = null;

		public DateControl()
		{
			InitializeComponent();
		}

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.uxCalendar = new System.Windows.Forms.MonthCalendar();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.textBox2 = new System.Windows.Forms.TextBox();
			this.textBox3 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();

			this.uxCalendar.Location = new System.Drawing.Point(0, 24);
			this.uxCalendar.MaxDate = new System.DateTime(2100, 12, 31, 0, 0, 0, 0);
			this.uxCalendar.MaxSelectionCount = 1;
			this.uxCalendar.MinDate = new System.DateTime(1895, 1, 1, 0, 0, 0, 0);
			this.uxCalendar.Name = "uxCalendar";
			this.uxCalendar.ShowToday = false;
			this.uxCalendar.ShowTodayCircle = false;
			this.uxCalendar.TabIndex = 5;
			this.uxCalendar.TodayDate = new System.DateTime(2009, 6, 16, 0, 0, 0, 0);
			this.uxCalendar.Visible = false;
			this.uxCalendar.Leave += new System.EventHandler(this.uxCalendar_Leave);
			this.uxCalendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.uxCalendar_DateSelected);
			this.uxCalendar.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.uxCalendar_DateChanged);
			
			this.textBox1.Location = new System.Drawing.Point(0, 0);
			this.textBox1.MaxLength = 2;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(24, 20);
			this.textBox1.TabIndex = 1;
			this.textBox1.Text = "09";
			this.textBox1.TextAlign = HorizontalAlignment.Center;
			this.textBox1.KeyPress += new KeyPressEventHandler(OnEnterPressed);
			this.textBox1.TextChanged += new EventHandler(textBox1_TextChanged);
			this.textBox1.Leave += new EventHandler(textBox1_Leave);
			
			this.textBox2.Location = new System.Drawing.Point(31, 0);
			this.textBox2.MaxLength = 2;
			this.textBox2.Name = "textBox2";
			this.textBox2.Size = new System.Drawing.Size(24, 20);
			this.textBox2.TabIndex = 2;
			this.textBox2.Text = "09";
			this.textBox2.TextAlign = HorizontalAlignment.Center;
			this.textBox2.KeyPress += new KeyPressEventHandler(OnEnterPressed);
			this.textBox2.TextChanged += new EventHandler(textBox2_TextChanged);
			this.textBox2.Leave += new EventHandler(textBox2_Leave);

			this.textBox3.Location = new System.Drawing.Point(63, 0);
			this.textBox3.MaxLength = 4;
			this.textBox3.Name = "textBox3";
			this.textBox3.Size = new System.Drawing.Size(40, 20);
			this.textBox3.TabIndex = 3;
			this.textBox3.Text = "2008";
			this.textBox3.TextAlign = HorizontalAlignment.Center;
			this.textBox3.KeyPress += new KeyPressEventHandler(OnEnterPressed);
			this.textBox3.TextChanged += new EventHandler(textBox3_TextChanged);
			this.textBox3.Leave += new EventHandler(textBox3_Leave);
			
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(104, 0);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(24, 23);
			this.button1.TabIndex = 4;
			this.button1.Text = "...";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			
			this.Controls.Add(this.uxCalendar);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.textBox2);
			this.Controls.Add(this.textBox3);
			this.Controls.Add(this.button1);
			this.Name = "DateControl";
			this.Size = new System.Drawing.Size(168, 184);
			this.ResumeLayout(false);
		}
		#endregion
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			// Each box also keeps the OnEnterPressed handler from the designer, so both handlers
			// run for every key.
			this.textBox1.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Int);
			this.textBox2.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Int);
			this.textBox3.KeyPress += new KeyPressEventHandler(FormHelper.KeyFilter4Int);
		}
		

		/// <summary>
		/// This hides Control.Focus rather than overriding it. A caller holding a Control reference
		/// gets the base method instead of this one.
		/// </summary>
		public void Focus()
		{
			textBox1.Focus();
		}
		
		public DateTime GetDate()
		{
			return loadDateFromControl();
		}
		 
		/// <summary>
		/// This baseline is updated only by SetDate. Later edits therefore raise DateChanged each
		/// time the date differs from it, even if that date was reported before.
		/// </summary>
		private DateTime _lastDate = DateTime.MinValue;
		public void SetDate(DateTime date)
		{
			_lastDate = date;
			loadDateToControl(date);
		}

		private void OnDateChanged()
		{			
			// If the boxes hold an impossible date, this read corrects them through
			// loadDateToControl, which runs this method again. A single call can then raise
			// DateChanged twice.
			DateTime now = loadDateFromControl();
			if (_lastDate != now)
			{
				if (DateChanged!=null) DateChanged(now, EventArgs.Empty);
			}
		}
		
		#region private methods
		private void loadDateToControl(DateTime date)
		{
			// The "D2" and "D4" formats zero-pad the values, so 5 March 2024 becomes "05", "03"
			// and "2024".
			textBox1.Text = date.Day.ToString("D2");
			textBox2.Text = date.Month.ToString("D2");
			textBox3.Text = date.Year.ToString("D4");
			OnDateChanged();
		}
		
		private DateTime loadDateFromControl()
		{
			DateTime dt = DateTime.Now;
			try
			{
				// The DateTime constructor takes year, month, day and throws when the day does not
				// exist in that month, for example 31 April.
				dt = new DateTime(Utils.Converter.ToInt(textBox3.Text), 
					Utils.Converter.ToInt(textBox2.Text), 
					Utils.Converter.ToInt(textBox1.Text));
			}
			catch(Exception)
			{
				// The fallback keeps the year and month and replaces the day with the month's last
				// day. For example, 31.04.2023 becomes 30.04.2023 and 29.02.2023 becomes
				// 28.02.2023.
				int year = Utils.Converter.ToInt(textBox3.Text);
				int month = Utils.Converter.ToInt(textBox2.Text);
				int day = Utils.Converter.ToInt(textBox1.Text);
				switch (month)
				{
					case 1: // january has 31 days
					case 3: // march has 31 days
					case 5: // may has 31 days
					case 7: // july has 31 days
					case 8: // august has 31 days
					case 10: // october has 31 days
					case 12: // december has 31 days
						day = 31;
						break;
					case 2: // february has 28 or 29 depending on the year
						if (DateTime.IsLeapYear(year))
							day = 29;
						else day = 28;
						break;
					default: // april, june, september, and november
						day = 30;
						break;
				}
				dt = new DateTime(year, month, day);
				// The corrected date is written back so the boxes show the value this method
				// returns.
				loadDateToControl(dt);
			}
			return dt;
		}

		private void loadDateToCalendar(int day, int month, int year)
		{
			DateTime date = new DateTime(year, month, day);
			loadDateToCalendar(date);
		}

		private void loadDateToCalendar(DateTime date)
		{
			this.uxCalendar.SetDate(date);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Reading the boxes first corrects an impossible day, so the calendar opens on a date
			// that exists.
			DateTime date = loadDateFromControl();
			loadDateToCalendar(date);
			if (_parent!=null)
			{
				// The position is built from this control's Left and Top, which are coordinates in
				// its own container. It lines up below the boxes only when _parent is that
				// container.
				this.uxCalendar.Location = new Point(this.Left, this.Top+textBox1.Height);
				this.uxCalendar.Parent = this._parent;
				this.uxCalendar.BringToFront();
			}
			// Without a parent, the calendar stays inside this control at (0, 24), below the text
			// boxes.
			this.uxCalendar.Visible = true;
			this.uxCalendar.Focus();
		}

		private void calendarFocusLost(bool applyDate)
		{
			button1.Focus();
			uxCalendar.Visible = false;
			if (applyDate)
			{
				// SelectionStart is enough here because uxCalendar_DateChanged keeps SelectionEnd
				// equal to it.
				loadDateToControl(this.uxCalendar.SelectionStart);
			}
		}

		/// <summary>
		/// On leave, a value below 1 becomes "01", a value above maxVal becomes maxVal, and short
		/// text is padded, so "7" becomes "07". The day box uses a limit of 31 for every month;
		/// loadDateFromControl later clamps the day to the month's actual length.
		/// </summary>
		private void fillUpDayOrMonthBox(object sender, int maxVal)
		{
			TextBox dayOrMonthBox = sender as TextBox;
			if (dayOrMonthBox != null)
			{
				int current = Utils.Converter.ToInt(dayOrMonthBox.Text);
				
				if (1 > current)
					dayOrMonthBox.Text = "1";
				if (maxVal < current)
					dayOrMonthBox.Text = maxVal.ToString("D2");
				
				if (2 > dayOrMonthBox.Text.Length)
					dayOrMonthBox.Text = dayOrMonthBox.Text.PadLeft(2, '0');
			}
			OnDateChanged();
		}
		
		/// <summary>
		/// One- or two-digit years are expanded around the current year. In 2024, "15" becomes
		/// "2015", while "24" and "30" become "1924" and "1930" because the test is strictly
		/// greater than.
		/// </summary>
		private void fillUpYearBox(object sender)
		{
			TextBox yearBox = sender as TextBox;
			if (yearBox != null)
			{
				
				int current = Utils.Converter.ToInt(yearBox.Text);
				
				if (3 > yearBox.Text.Length)
				{
					if (DateTime.Now.Year - 2000 > current)
						yearBox.Text = "20" + current.ToString("D2");
					else
						yearBox.Text = "19" + current.ToString("D2");
				}
				else if (4 > yearBox.Text.Length)
				{
					// A three-digit year, or a four-digit year outside the calendar's MinDate and
					// MaxDate years, is replaced by the current year.
					yearBox.Text = DateTime.Now.Year.ToString();
				}
				else if (current < this.uxCalendar.MinDate.Year || current > this.uxCalendar.MaxDate.Year)
				{
					// Four-digit years outside the calendar's 1895–2100 range fall back to the
					// current year.
					yearBox.Text = DateTime.Now.Year.ToString();
				}
			}
			OnDateChanged();
		}

		/// <summary>
		/// This repeats the read-and-correct step after the year changes. For example, 29 February
		/// left in a non-leap year becomes 28 February.
		/// </summary>
		private void checkDate()
		{
			try
			{
				loadDateFromControl();
			}
			catch (Exception)
			{
				int day = Utils.Converter.ToInt(textBox1.Text);
				int month = Utils.Converter.ToInt(textBox2.Text);
				int year = Utils.Converter.ToInt(textBox3.Text);
				switch (month)
				{
					case 1: // january has 31 days
					case 3: // march has 31 days
					case 5: // may has 31 days
					case 7: // july has 31 days
					case 8: // august has 31 days
					case 10: // october has 31 days
					case 12: // december has 31 days
						day = 31;
						break;
					case 2: // february has 28 or 29 depending on the year
						if (DateTime.IsLeapYear(year))
							day = 29;
						else day = 28;
						break;
					default: // april, june, september, and november
						day = 30;
						break;
				}
				DateTime date = new DateTime(year, month, day);
				loadDateToControl(date);
			}
		}
		#endregion
		#region events
		private void textBox1_TextChanged(object sender, EventArgs e)
		{
		}
		
		private void textBox2_TextChanged(object sender, EventArgs e)
		{
		}

		private void textBox3_TextChanged(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Leaving the calendar without picking a date hides it and leaves the boxes unchanged.
		/// </summary>
		private void uxCalendar_Leave(object sender, System.EventArgs e)
		{
			calendarFocusLost(false);
		}

		/// <summary>
		/// Picking a date applies it to the boxes and hides the calendar.
		/// </summary>
		private void uxCalendar_DateSelected(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			calendarFocusLost(true);
		}

		private void uxCalendar_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
			// point most inportant date control on start date 
			this.uxCalendar.SelectionEnd = this.uxCalendar.SelectionStart;
		}	
		
		private void textBox1_Leave(object sender, EventArgs e)
		{
			// The limit of 31 applies regardless of the month typed.
			fillUpDayOrMonthBox(sender, 31);
		}

		private void textBox2_Leave(object sender, EventArgs e)
		{
			fillUpDayOrMonthBox(sender, 12);
		}
		
		private void textBox3_Leave(object sender, EventArgs e)
		{
			fillUpYearBox(sender);
			checkDate();
		}

		/// <summary>
		/// Enter acts like Tab. Moving focus forward raises the box's Leave handler, which
		/// normalises its text, and marking the key handled keeps the Enter character out of the
		/// box.
		/// </summary>
		private void OnEnterPressed(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar.Equals((char)Keys.Enter))
			{
				ProcessTabKey(true);
				e.Handled = true;
			}
		}
		#endregion
		
	}
}
