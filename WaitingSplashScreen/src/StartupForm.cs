/*
 * Shows a borderless, topmost splash window with a progress bar while it starts
 * BelvaLorosition.exe from the application's own folder and waits for that program's marker file.
 * Main first looks for a BelvaLorosition process running from the same folder and brings it
 * forward instead of opening the splash. On load, one thread advances the bar every 500 ms, and
 * the other starts the program and then blocks in Logic until the marker appears. Both threads
 * post Close to the UI thread when they finish, and closing aborts both threads. Double-clicking
 * the small corner panel also closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using WaitingSplashScreen.BLL;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;

namespace WaitingSplashScreen
{
	public class StartupForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar uiProgress;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label uiPath;
		
		private System.ComponentModel.Container components = null;
		private Thread _uiThread = null;
		private Thread _checkingThread;

		[DllImport("User32.dll")]
		private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);
		[DllImport("User32.dll")]
		private static extern bool SetForegroundWindow(IntPtr hWnd);
		const int WS_SHOWNORMAL = 1;

		public StartupForm()
		{
			InitializeComponent();
			Application.EnableVisualStyles();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupForm));
			this.uiProgress = new System.Windows.Forms.ProgressBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.uiPath = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// uiProgress
			// 
			this.uiProgress.Location = new System.Drawing.Point(16, 288);
			this.uiProgress.Maximum = 75;
			this.uiProgress.Name = "uiProgress";
			this.uiProgress.Size = new System.Drawing.Size(272, 23);
			this.uiProgress.Step = 1;
			this.uiProgress.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Cursor = System.Windows.Forms.Cursors.No;
			this.panel1.Location = new System.Drawing.Point(272, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(24, 24);
			this.panel1.TabIndex = 2;
			this.panel1.DoubleClick += new System.EventHandler(this.panel1_DoubleClick);
			// 
			// uiPath
			// 
			this.uiPath.BackColor = System.Drawing.Color.Transparent;
			this.uiPath.Location = new System.Drawing.Point(16, 312);
			this.uiPath.Name = "uiPath";
			this.uiPath.Size = new System.Drawing.Size(272, 40);
			this.uiPath.TabIndex = 3;
			this.uiPath.Text = "<Path>";
			this.uiPath.Visible = false;
			// 
			// StartupForm
			// 
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(300, 350);
			this.Controls.Add(this.uiPath);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.uiProgress);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "StartupForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Form1";
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Only one copy runs per folder. If a BelvaLorosition process started from this same
			// folder already exists, it is brought to the front instead.
			Process instance = RunningInstance();
			if (instance==null)
				Application.Run(new StartupForm());
			else
				HandleRunningInstance(instance);
		}

		/// <summary>
		/// Matches processes by name, skips the current one, and returns the first whose executable
		/// is in the same directory as this assembly. Any exception, such as being refused access
		/// to another process's MainModule, yields null.
		/// </summary>
		public static Process RunningInstance() 
		{
			try 
			{
				Process current = Process.GetCurrentProcess();
				Process[] processes = Process.GetProcessesByName(@"BelvaLorosition");

				foreach (Process process in processes)
				{
					if (process.Id != current.Id)
					{
						// Forward slashes become backslashes before the plain string comparison
						// below.
						string copy = Assembly.GetExecutingAssembly().Location.Replace(@"/", @"\");
						string normal = process.MainModule.FileName;
						string path1 = Path.GetDirectoryName(copy);
						normal = Path.GetDirectoryName(normal);

						if (path1 == normal)
							return process;
					}
				}
			}
			catch { return null; }
			
			return null;
		}

		public static void HandleRunningInstance(Process instance)
		{
			// WS_SHOWNORMAL (1) restores the other window before it is given focus.
			ShowWindowAsync(instance.MainWindowHandle, WS_SHOWNORMAL);
			SetForegroundWindow(instance.MainWindowHandle);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			ThreadStart threadUIStart = new ThreadStart(doCount);
			_uiThread = new Thread(threadUIStart);
			_uiThread.Start();

			ThreadStart startCheckLogic = new ThreadStart(checkLogic);
			_checkingThread = new Thread(startCheckLogic);
			_checkingThread.Start();
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing (e);
			try
			{
				if (_uiThread!=null)
					_uiThread.Abort();

				if (_checkingThread!=null)
					_checkingThread.Abort();
			}
			catch {}
		}

		/// <summary>
		/// With Maximum 75, Step 1 and a 500 ms pause, the bar fills in about 37 seconds, and the
		/// form then closes even if the marker never appeared.
		/// </summary>
		private void doCount()
		{
			while (true) //Infinitive loop for counting, if the break below is not set
			{
				bool full = false;
				// The bar is read and stepped on the UI thread. Invoke waits for that to finish,
				// so full is set before it is tested.
				Invoke(new MethodInvoker(delegate
				{
					full = uiProgress.Value>=uiProgress.Maximum;
					if (!full)
						uiProgress.PerformStep();
				}));
				if (full)
					break;

				Thread.Sleep(500);
			}

			BeginInvoke(new MethodInvoker(Close));
		}

		#region File Execute
		private bool executeFile(string filename)
		{
			return executeFile(filename,string.Empty);
		}

		private bool executeFile(string filename, string arguments)
		{
			bool ok = false;
			if (File.Exists(filename))
			{
				Process.Start(filename,arguments);
				ok = true;
			} 
			else
			{
				ok = false;
			}
			return ok;
		}

		private void checkLogic()
		{
			string checkString = string.Empty;

			string filepath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"BelvaLorosition.exe");

			if (!File.Exists(filepath))
			{
				MessageBox.Show(this, "BelvaLorosition.exe not found.","Error",MessageBoxButtons.OK,MessageBoxIcon.Error );
				Close();
			}
			checkString = filepath;

			if (!executeFile(checkString))
				Close();
			
			Logic active = new Logic();
			active.LetsDoIt();

			// Sets the bar to 74, one step short, so the count thread's next step fills it and
			// that thread stops too.
			Invoke(new MethodInvoker(delegate { uiProgress.Value = uiProgress.Maximum - uiProgress.Step; }));

			Thread.Sleep(500);

			BeginInvoke(new MethodInvoker(Close));
		}
		#endregion
	
		private void panel1_DoubleClick(object sender, System.EventArgs e)
		{
			Close();
		}				
	}
}
