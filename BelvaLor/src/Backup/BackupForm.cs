/*
 * Creates or restores a zipped copy of the database file from a small dialog. The constructor that
 * takes a direction closes the shared connection and then waits for the Start button. The
 * two-argument constructor hides both buttons and runs an unattended backup at once, reporting the
 * result. startBackup returns a status code that both callers switch on: -1 canceled, 0 error, 1
 * done, 2 written to the fallback folder. After a successful backup, deleteOldBackups keeps only
 * the newest MAX_BACKUPS matching archives per folder. A restore renames the live database aside,
 * unzips the chosen archive in its place, and moves the old file back if unzipping throws.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using BelvaLor.Core.Logging;
using BelvaLor.Helpers;
using BelvaLor.DataAccess;
using BelvaLor.BusinessLogic.Controller;
using BelvaLor.Kernel.Settings;
using BelvaLor.Controler;

namespace BelvaLor.Backup
{
	#region Enums
	/// <summary>
	/// Chooses which flow the Start button runs and which caption Translate shows.
	/// </summary>
	public enum BackupDirectionTypes
	{
		/// <summary>
		/// Create
		/// </summary>
		Create,
		/// <summary>
		/// Restore
		/// </summary>
		Restore
	}
	#endregion

	public class BackupForm : BelvaLor.BaseForms.BaseForm
	{
		#region Variables
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label uiTargetPath;
		private System.Windows.Forms.Button uiClose;
		private System.Windows.Forms.Button uiStartBackup;

		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Set by both constructors and read by Translate and uiStartBackup_Click.
		/// </summary>
		private BackupDirectionTypes _backupDirectionType;

		/// <summary>
		/// Starts as Cancel, so closing the form without a completed operation reports Cancel; it
		/// becomes OK only after a backup or restore succeeds.
		/// </summary>
		private System.Windows.Forms.DialogResult _dialogResult = System.Windows.Forms.DialogResult.Cancel;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		/// <summary>
		/// Path of the archive the last startBackup call aimed at; it is set just before zipping,
		/// so it also holds the path when zipping fails.
		/// </summary>
		private string _createdFile = string.Empty;
		/// <summary>
		/// Folder holding the database, not the file itself; startBackup appends the fixed database
		/// file name to it.
		/// </summary>
		private string _databasePath;

		/// <summary>
		/// Number of newest matching archives that deleteOldBackups keeps in each folder.
		/// </summary>
		private const int MAX_BACKUPS = 10;
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public BackupForm( BackupDirectionTypes backupDirectionType, string databasePath, TALManager.CTALManager talm ):base(talm)
		{
			// Empty strings are rejected as well, with the same exception type.
			if(string.IsNullOrEmpty(databasePath))
			{
				throw new ArgumentNullException("databasePath");
			}
			_databasePath = databasePath;

			InitializeComponent();

			_backupDirectionType = backupDirectionType;

            // The shared connection is closed before either operation can start, so the database
            // file is not held by it.
            OleDbStaticHelper.GetInstance().CloseConnection();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public BackupForm( string databasePath, TALManager.CTALManager talm ):base(talm)
		{
			if(string.IsNullOrEmpty(databasePath))
			{
				throw new ArgumentNullException("databasePath");
			}
			_databasePath = databasePath;

			InitializeComponent();

			_backupDirectionType = BackupDirectionTypes.Create;

			// Hide uninneeded buttons
			uiStartBackup.Visible = false;
			uiClose.Visible = false;

			// Closes the shared connection so the database file is not held open while it is
			// zipped.
			OleDbStaticHelper.GetInstance().CloseConnection();

			// With canChoosePath false no dialog is shown, and a configured folder that cannot be
			// created falls back to the application default folder, returning 2.
			switch(this.startBackup(false))
			{
				case -1: // canceled
					FormHelper.ShowInfo("Die Backup-Erstellung wurde abgebrochen,");
					break;

				case 1: // ok
					// Old archives are trimmed only on result 1; result 2 skips the trimming.
					this.deleteOldBackups();
					break;

				case 0: // error
					// startBackup has already logged the exception, so nothing is shown here.
					break;

				case 2: // default path
					FormHelper.ShowInfo("Sicherungspfad nicht gefunden. Sicherung erfolgte in das Standardverzeichnis:" + Environment.NewLine + ApplicationControler.ApplicationSettings.BackupPath);
					break;
			}
		}

		#region Destructor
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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.uiTargetPath = new System.Windows.Forms.Label();
			this.uiClose = new System.Windows.Forms.Button();
			this.uiStartBackup = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.progressBar1.Location = new System.Drawing.Point(16, 72);
			this.progressBar1.Maximum = 2;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(322, 23);
			this.progressBar1.Step = 1;
			this.progressBar1.TabIndex = 0;
			// 
			// uiTargetPath
			// 
			this.uiTargetPath.Cursor = System.Windows.Forms.Cursors.Help;
			this.uiTargetPath.Location = new System.Drawing.Point(16, 48);
			this.uiTargetPath.Name = "uiTargetPath";
			this.uiTargetPath.Size = new System.Drawing.Size(320, 16);
			this.uiTargetPath.TabIndex = 1;
			this.uiTargetPath.Text = "[TargetPath]";
			// 
			// uiClose
			// 
			this.uiClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uiClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiClose.Location = new System.Drawing.Point(264, 112);
			this.uiClose.Name = "uiClose";
			this.uiClose.Size = new System.Drawing.Size(75, 23);
			this.uiClose.TabIndex = 3;
			this.uiClose.Text = "[Close]";
			this.uiClose.Click += new System.EventHandler(this.uiClose_Click);
			// 
			// uiStartBackup
			// 
			this.uiStartBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uiStartBackup.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiStartBackup.Location = new System.Drawing.Point(176, 112);
			this.uiStartBackup.Name = "uiStartBackup";
			this.uiStartBackup.Size = new System.Drawing.Size(75, 23);
			this.uiStartBackup.TabIndex = 4;
			this.uiStartBackup.Text = "[Start]";
			this.uiStartBackup.Click += new System.EventHandler(this.uiStartBackup_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "ZIP|*.zip";
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.Filter = "ZIP|*.zip";
			// 
			// BackupForm
			// 
			this.AcceptButton = this.uiClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(354, 143);
			this.Controls.Add(this.uiStartBackup);
			this.Controls.Add(this.uiClose);
			this.Controls.Add(this.uiTargetPath);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BackupForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Backup";
			this.ResumeLayout(false);

		}
		#endregion

		#region Override
		/// <summary>
		/// Sets the captions from localized text and shows the target path. When the prefix plus
		/// the path exceed 55 characters, the label keeps the first (30 minus prefix length) path
		/// characters, then "...", then the last 20. For example, a 10-character prefix and a
		/// 60-character path give 20 + 3 + 20 = 43 characters; the tooltip keeps the full text.
		/// </summary>
		public override void Translate()
		{
			base.Translate ();

			if(BackupDirectionTypes.Create == this._backupDirectionType)
			{
				this.Text = string.Format("{0} - {1}",
					this.getText("Backup"),
					this.getText("Backup", "Create"));
			}
			else
			{
				this.Text = string.Format("{0} - {1}",
					this.getText("Backup"),
					this.getText("Backup", "Restore"));
			}

			this.uiStartBackup.Text = this.getText("Backup", "START");
			this.uiClose.Text= this.getText("CLOSE");

			// set ToolTip and Text of lable
			string filename = this.getZipFullFilename();
			this.toolTip1.SetToolTip(this.uiTargetPath, string.Format("{0}: {1}", this.getText("Backup", "Targetpath"), filename));
			if(55 < this.getText("Backup", "Targetpath").Length + filename.Length)
			{
				int lenPrefix = this.getText("Backup", "Targetpath").Length;
				int lenFile = filename.Length;
				int lenSpacePath = 30 - lenPrefix;

				string pathShort = filename.Substring(0, lenSpacePath);
				string fileShort = filename.Substring(lenFile - 20, 20);
				filename = pathShort + "..." + fileShort;
			}
			this.uiTargetPath.Text = string.Format("{0}: {1}", this.getText("Backup", "Targetpath"), filename);
		}
		#endregion

		#region Events
		private void uiStartBackup_Click(object sender, System.EventArgs e)
		{
			// Controls stay locked for the whole operation and are unlocked at the end on every
			// path, including after Close.
			this.lockControls(true);
			if(BackupDirectionTypes.Create == this._backupDirectionType)
			{
				// With canChoosePath true the user picks the target in the save dialog; canceling
				// returns -1 and leaves the form open without a message.
				switch(this.startBackup(true))
				{
					case -1: // canceled
						break;

					case 1: // ok
						this.uiStartBackup.Enabled = false;
						this.uiClose.Focus();
						this._dialogResult = System.Windows.Forms.DialogResult.OK;
						this.deleteOldBackups();
						FormHelper.ShowInfo(this.getText("Ready"));
						// DialogResult is set before Close so the caller of ShowDialog receives
						// OK.
						this.DialogResult = this._dialogResult;
						this.Close();
						break;

					case 0: // error
					// Result 2 also lands here in principle, but startBackup returns 2 only when
					// canChoosePath is false.
					default:
						FormHelper.ShowError(this.getText("Backup", "ErrorCreating"));
						break;
				}
			}
			else
			{
				// Returns false on a canceled dialog, a missing database folder, a "No" answer or
				// a failed unzip; in those cases the form stays open.
				if(this.restoreBackup())
				{
					this.uiStartBackup.Enabled = false;
					this.uiClose.Focus();
					this._dialogResult = System.Windows.Forms.DialogResult.OK;
					FormHelper.ShowInfo(this.getText("Ready"));
					this.DialogResult = this._dialogResult;
					this.Close();
				}
			}
			this.lockControls(false);
		}

		private void uiClose_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = this._dialogResult;
			this.Close();
		}
		#endregion

		#region private methods
		/// <summary>
		/// Creates the folder if it is missing; returns false only when creation throws, and that
		/// exception is logged.
		/// </summary>
		private bool checkBackupPath(string backupPath)
		{
			if(false == Directory.Exists(backupPath))
			{
				Logger.Instance.Write("BackupForm\tBackuppath not exist");
				Logger.Instance.Write("BackupForm\tcreating: " + backupPath);
				try
				{
					Directory.CreateDirectory(backupPath);
				}
				catch(Exception ex)
				{
					Logger.Instance.Write("BackupForm\tcreating failed", ex);
					return false;
				}
			}	
			return true;
		}

		private string getZipFilename()
		{
			DateTime time = DateTime.Now;
			// Gives eight digits, an underscore and six digits, which matches the ????????_??????
			// pattern deleteOldBackups searches for as long as the year has four digits.
			string dateTimePart = string.Format("{0}{1:D2}{2:D2}_{3:D2}{4:D2}{5:D2}",
				time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second);
			string filename = string.Format("{0}{1}.zip",
				SettingsControler.Instance.Settings.BackupFilePrefix, dateTimePart);
			return filename;
		}

		private string getZipFullFilename()
		{
			string path = SettingsControler.Instance.Settings.BackupPath;
			string filename = this.getZipFilename();
			string fullFilename = Path.Combine(path, filename);
			return fullFilename;
		}

		/// <summary>
		/// Returns -1 when the dialog is canceled, 0 on any exception, 1 on success and 2 when the
		/// fallback folder was used.
		/// </summary>
		private int startBackup( bool canChoosePath )
		{	
			Logger.Instance.Write("start backup");
			int result = 0;
			bool usedDefaultPath = false;

			// This is the default target, later replaced by the dialog choice or the fallback
			// path.
			string zipFullFile = this.getZipFullFilename(); // creates the filename with default backup path
			try
			{
				// when is the called manuell then give possibility to change the path
				if(canChoosePath)
				{
					string path = SettingsControler.Instance.Settings.BackupPath;
					Logger.Instance.DebugWrite("BackupPath: " + path);
					this.saveFileDialog1.InitialDirectory = path;
					this.saveFileDialog1.FileName = this.getZipFilename();
					if(DialogResult.OK == this.saveFileDialog1.ShowDialog())
					{
						zipFullFile = this.saveFileDialog1.FileName;
					}
					else
					{
						return -1;
					}
				}

				// without user interaction fall back to the default folder if the configured one cannot be created
				if(false == canChoosePath && false == this.checkBackupPath(SettingsControler.Instance.Settings.BackupPath))
				{
					// The fallback folder from the application settings is not checked or created
					// here; if zipping then throws, the result stays 0.
					zipFullFile = Path.Combine(ApplicationControler.ApplicationSettings.BackupPath, this.getZipFilename());
					usedDefaultPath = true;
				}

				this._createdFile = zipFullFile;

				string sourcePath = _databasePath;
				string fqBackupArchiveFile = zipFullFile;

				// The progress bar maximum is 2: one step before zipping and one after. DoEvents
				// lets the form repaint before the UI thread blocks in Zip.
				this.progressBar1.Value = 0;
				this.progressBar1.PerformStep();
				Application.DoEvents();
				// do the backup
				ZipHelper.Zip(Path.Combine(sourcePath, "belvalor.mdb"), fqBackupArchiveFile, this.getPwd());
				this.progressBar1.Value += 1;
				Application.DoEvents();
				// The value 2 tells the caller the fallback folder was used, so it can tell the
				// user.
				result = usedDefaultPath ? 2 : 1;
			}
			catch(Exception ex)
			{
				// Any exception leaves the result at 0.
				Logger.Instance.Write("startBackup()", ex);
			}
			Logger.Instance.Write("backup finished");
			return result;
		}

		/// <summary>
		/// Uses the same timestamp format as getZipFilename; it names the renamed old database
		/// during a restore.
		/// </summary>
		private string getDateTimeString()
		{
			DateTime time = DateTime.Now;

			return string.Format("{0}{1:D2}{2:D2}_{3:D2}{4:D2}{5:D2}",
				time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second);
		}

		private bool restoreBackup()
		{
			bool restored = false;
			// The dialog refuses names of files that do not exist.
			this.openFileDialog1.CheckFileExists = true;
			this.openFileDialog1.InitialDirectory = SettingsControler.Instance.Settings.BackupPath;
			if(DialogResult.OK == this.openFileDialog1.ShowDialog())
			{
				string fqBackupFile = this.openFileDialog1.FileName;
				if(0 < fqBackupFile.Length)
				{
					string databasePath = SettingsControler.Instance.Settings.DatabasePath;
					// If the configured database folder does not exist, the method returns false
					// without a message.
					if(Directory.Exists(databasePath))
					{
						OleDbStaticHelper.GetInstance().CloseConnection();

						// The second button, No, is the default, so pressing Enter does not
						// overwrite.
						if(DialogResult.Yes == FormHelper.ShowWarning(this.getText("Backup", "WANT_OVERWRITE"), "BelvaLor", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2))
						{ // answer of security question is yes: Overwrite database
							string filename = Path.Combine(databasePath, "belvalor.mdb");
							string filenameBak = Path.Combine(databasePath, "belvalor_old_" + this.getDateTimeString() + ".mdb");
							// Renaming first frees the name for the unzipped file and keeps the
							// current data to roll back to; the renamed copy stays on disk even
							// after a successful restore.
							File.Move(filename, filenameBak);
							this.progressBar1.PerformStep();
							try
							{
								// The password is asked from the user here, unlike startBackup,
								// which uses the stored value from getPwd.
								string pwd = FormHelper.GetPwdFromInput();
								ZipHelper.Unzip(fqBackupFile, databasePath, pwd);
								restored = true;
								// The cache is reloaded only after a successful unzip.
								CacheController.ReloadCache();
							}
							catch(Exception ex)
							{
								// Puts the renamed database back; restored stays false, so the
								// caller leaves the form open.
								this.rollbackDatabase(filenameBak, filename);
								FormHelper.ShowError(ex.Message);
							}
							// This second step runs after both success and failure, filling the
							// two-step bar.
							this.progressBar1.PerformStep();

							// check database update
							DbUpdater.DoUpdates();
						}
					}
				}
			}
			return restored;
		}

		/// <summary>
		/// Deletes any partly written file under the original name, then moves the renamed copy
		/// back to that name.
		/// </summary>
		private void rollbackDatabase(string bakFilename, string orgFilename)
		{
			if(File.Exists(orgFilename))
			{
				File.Delete(orgFilename);
			}
			File.Move(bakFilename, orgFilename);
		}

		/// <summary>
		/// Returns an empty string when no backup password is configured; otherwise it returns the
		/// decoded setting value.
		/// </summary>
		private string getPwd()
		{
			string pwd = string.Empty;
			if(false == string.IsNullOrEmpty(BelvaLor.Kernel.Settings.SettingsControler.Instance.Settings.BackupPwd))
			{
				pwd = BelvaLor.Kernel.Settings.SettingsControler.Instance.DecodeSettingValue(BelvaLor.Kernel.Settings.SettingsControler.Instance.Settings.BackupPwd);
			}
			return pwd;
		}

		/// <summary>
		/// Trims the application default folder first, then the configured folder; the second pass
		/// is skipped when the two path strings are equal.
		/// </summary>
		private void deleteOldBackups()
		{
			// delete files in BelvaLor file folder
			this.deleteOldBackups(ApplicationControler.ApplicationSettings.BackupPath );

			// delete files in configured path (if it is not belvalor folder)
			if(ApplicationControler.ApplicationSettings.BackupPath != SettingsControler.Instance.Settings.BackupPath )
			{
				this.deleteOldBackups( SettingsControler.Instance.Settings.BackupPath );
			}
		}

		private void deleteOldBackups( string filePath )
		{
			if(false == System.IO.Directory.Exists( filePath ))
				return;

			// Each ? matches exactly one character, so only archives with this prefix and the
			// fixed-width timestamp are counted.
			string backupFiles = SettingsControler.Instance.Settings.BackupFilePrefix + "????????_??????.zip";
            string[] files = Directory.GetFiles(filePath, backupFiles );
			if(MAX_BACKUPS >= files.Length)
			{
				return;
			}

			// An ordinal sort puts names with the same prefix and fixed-width timestamp in order,
			// oldest first.
			Array.Sort<string>(files);

			// Deletes the files.Length minus MAX_BACKUPS oldest files; for example, 13 files
			// delete indices 0 to 2 and leave 10.
			for(int idx = 0; idx < files.Length - MAX_BACKUPS; ++idx )
			{
				FileInfo fi = new FileInfo(files[idx] );
				fi.Delete();
			}
		}
		#endregion

	}
}
