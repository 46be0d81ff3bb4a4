/*
 * A WinForms options page for backup and password settings: the backup directory, the backup file
 * prefix, the backup password, the application password and the settings password. OnLoad fills
 * the boxes from the shared settings object and from Authentication. The click handlers open
 * ChangePasswordForm through changePasswordForm and only update the boxes and change flags. Save
 * checks the backup directory first, then writes the settings object and, for flagged passwords,
 * the password files.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using BelvaLor.Controler;
using BelvaLor.Core;
using BelvaLor.Core.Security;
using BelvaLor.Kernel.Settings;
using BelvaLor.Forms;
using BelvaLor.BaseForms;
using TALManager;

namespace BelvaLor.Controls.Options
{
    public class SecurityOptionControl : BaseControl, IOptionsControl
    {
        #region members
        /// <summary>
        /// Read once, when the type is initialized; every Authentication created here uses this
        /// directory.
        /// </summary>
        private static readonly string SAVE_DIR_APP_PWD = BelvaLor.Core.Env.WorkingDirectory;

        /// <summary>
        /// Set only after a successful password dialog. Save writes or deletes the password file
        /// only while this flag is true, so the fixed masked text shown by OnLoad is never saved as
        /// a password.
        /// </summary>
        private bool _isPasswordChanged = false;
        private bool _isSettingsPasswordChanged = false;

        private System.ComponentModel.IContainer components;
        private Label label1;
        private TextBox uxPwdBackup;
        private Label uiSecurityLabel;
        private TextBox uiPassword;
        private System.Windows.Forms.Label uiPasswordLabel;
        private System.Windows.Forms.Button uiSetBackupPath;
        private System.Windows.Forms.TextBox uiBackupPath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private Label uiBackupPathLabel;
        private Label label3;
        private Panel uxPanelHospitalInformations;
        private Panel panel1;
        private FlowLayoutPanel flowLayoutPanel1;
        private Button uxChangeBackupPassword;
        private Button uxChangeApplicationPwd;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox uiBackupFilePrefix;
        private Panel panel2;
        private Label label4;
        private Label uxSettingsPwdLabel;
        private TextBox uxSettingsPwd;
        private Button uxChangeSettingsPwd;

        /// <summary>
        /// Taken from the SettingsControler singleton when the control is built; OnLoad reads from
        /// this object and Save writes back to it.
        /// </summary>
        private Setting _settingsControler = SettingsControler.Instance.Settings;
        #endregion
        #region constructor
        /// <summary>
        /// _talm is kept for translation and is passed on to every ChangePasswordForm.
        /// </summary>
        public SecurityOptionControl(CTALManager talm)
        {
            _talm = talm;
            InitializeComponent();
        }
        #endregion
        #region public methods
        #region translate
        protected override void translate()
        {
            base.translate();

            label3.Text = getText("Backup");
            label2.Text = getText("PrefixBackupdatei");
            label1.Text = getText("BackupPasswort");
            uxChangeBackupPassword.Text = getText("PasswortAendern");
            uxChangeApplicationPwd.Text = getText("PasswortAendern");
            uxChangeSettingsPwd.Text = getText("PasswortAendern");
            uiBackupPathLabel.Text = getText("Options", "BackupDirectory");
            uiSecurityLabel.Text = getText("ProgrammPasswort");
            uiPasswordLabel.Text = getText("Password");
            uxSettingsPwdLabel.Text = getText("Password");
		}
        #endregion
        /// <summary>
        /// resetForm runs first, so the backup password box is empty whenever no backup password is
        /// stored.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            resetForm();

            if (!string.IsNullOrEmpty(_settingsControler.BackupPwd))
            {
                uxPwdBackup.Text = SettingsControler.Instance.DecodeSettingValue(_settingsControler.BackupPwd);
            }

            // ExistPassword only reports whether an application password exists. The box then gets
            // a fixed masked string, and the stored password is never read into the form.
            if (new Authentication(SAVE_DIR_APP_PWD).ExistPassword(false))
            {
                uiPassword.Text = "0123456789";
            }
            else
            {
                uiPassword.Text = string.Empty;
            }

            // The same check with true covers the separate settings password.
            if (new Authentication(SAVE_DIR_APP_PWD).ExistPassword(true))
            {
                uxSettingsPwd.Text = "0123456789";
            }
            else
            {
                uxSettingsPwd.Text = string.Empty;
            }

            uiBackupPath.Text = _settingsControler.BackupPath;
            uiBackupFilePrefix.Text = _settingsControler.BackupFilePrefix;
        }
        /// <summary>
        /// Save throws BelvaLorException for a missing backup directory before anything is written.
        /// If a later SetPassword fails, BackupPwd is already updated but BackupPath and
        /// BackupFilePrefix are not.
        /// </summary>
        public void Save()
        {
            if (!Directory.Exists(uiBackupPath.Text))
            {
                throw new BelvaLorException(getText("BackupVerzeichnisExistiertNicht"));
            }

            // The value is cleared first, so a blank or whitespace-only box removes the stored
            // backup password instead of keeping the old one.
            _settingsControler.BackupPwd = "";
            if (!string.IsNullOrEmpty(uxPwdBackup.Text.Trim()))
            {
                _settingsControler.BackupPwd = SettingsControler.Instance.EncodeSettingValue(uxPwdBackup.Text.Trim());
            }

            // One instance serves both password kinds; the bool argument picks the application
            // (false) or settings (true) password.
            Authentication authentication = new Authentication(SAVE_DIR_APP_PWD);    
            if (_isPasswordChanged)
            {                
                if (!string.IsNullOrEmpty(uiPassword.Text))
                {
                    if (!authentication.SetPassword(uiPassword.Text, false))
                    {
                        throw new BelvaLorException(getText("AnwendungskennwortKonnteNichtGesetztWerden"));
                    }
                }
                else
                {
                    // A changed but empty password removes the password file instead of storing an
                    // empty password.
                    authentication.DeletePasswordFile(false);
                }

                // Resetting the flag stops a second Save from writing the same password again.
                _isPasswordChanged = false;
            }

            if (_isSettingsPasswordChanged)
            {
                if (!string.IsNullOrEmpty(uxSettingsPwd.Text))
                {
                    if (!authentication.SetPassword(uxSettingsPwd.Text, true))
                    {
                        throw new BelvaLorException(getText("AnwendungskennwortKonnteNichtGesetztWerden"));
                    }
                }
                else
                {
                    authentication.DeletePasswordFile(true);
                }

                _isSettingsPasswordChanged = false;
            }

            _settingsControler.BackupPath = uiBackupPath.Text;
            // The prefix is trimmed, but the path is stored exactly as typed after the existence
            // check.
            _settingsControler.BackupFilePrefix = uiBackupFilePrefix.Text.Trim();
        }

        #endregion
        #region Eventhandler
        #region private mehtods
        private void resetForm()
        {
            uxPwdBackup.Text = "";
        }
        #endregion
        #endregion
        #region EventHandler
        #region private methods
        /// <summary>
        /// Starts the dialog at the saved backup path if it still exists, otherwise at the
        /// application-wide backup path. The choice only fills the text box; Save persists it.
        /// </summary>
        private void uiSetBackupPath_Click(object sender, EventArgs e)
        {
            Setting s = SettingsControler.Instance.Settings;

            if (Directory.Exists(s.BackupPath))
            {
                folderBrowserDialog1.SelectedPath = s.BackupPath;
            }
            else
            {
                folderBrowserDialog1.SelectedPath = ApplicationControler.ApplicationSettings.BackupPath;
            }

            folderBrowserDialog1.Description = getText("Options", "SelectBackupPath");
            if (DialogResult.OK == folderBrowserDialog1.ShowDialog())
            {
                uiBackupPath.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void uiChangeBackupPassword_Click(object sender, EventArgs e)
        {
            changeBackupPassword();
        }

        private void uxPwdBackup_Click(object sender, EventArgs e)
        {
            changeBackupPassword();
        }

        /// <summary>
        /// The decoded stored value is passed as the old password and no validator is given. The
        /// new backup password must have length 12 and allows no umlauts. No change flag is set,
        /// because Save re-encodes the box text on every call.
        /// </summary>
        private void changeBackupPassword()
        {
            string pwd = "";
            if (!string.IsNullOrEmpty(_settingsControler.BackupPwd))
            {
                pwd = SettingsControler.Instance.DecodeSettingValue(_settingsControler.BackupPwd);
            }

            string input = string.Empty;
            if (changePasswordForm(null, false, pwd, uxPwdBackup, 12, false, ref input))
            {
                uxPwdBackup.Text = input;
            }
        }

        private void uxChangeApplicationPwd_Click(object sender, EventArgs e)
        {
            string password = string.Empty;
            // Checks the old password through isApplicationPwdCorrect with false. The new password
            // has length 4 and allows umlauts.
            if (changePasswordForm(isApplicationPwdCorrect, 
                false,
                "", 
                uiPassword, 
                4,
                true, 
                ref password))
            {
                _isPasswordChanged = true;
                uiPassword.Text = password;
            }
        }

        /// <summary>
        /// Clicking the read-only box does the same as the change button.
        /// </summary>
        private void uiPassword_Click(object sender, EventArgs e)
        {
            string password = string.Empty;
            if (changePasswordForm(isApplicationPwdCorrect,
                false,
                "",
                uiPassword,
                4,
                true,
                ref password))
            {
                _isPasswordChanged = true;
                uiPassword.Text = password;
            }
        }

        /// <summary>
        /// Returns true only when the dialog closes with OK; only then is NewPassword copied into
        /// password. On cancel the ref value stays as it was. The using block disposes the form in
        /// both cases.
        /// </summary>
        private bool changePasswordForm(Func<string, bool, bool> validateOldPwd, bool isPasswordForSettings, string oldPassword, TextBox pwdTextBox, int passwordLength, bool useUmlaute, ref string password)
        {
            using (ChangePasswordForm pwdChangeForm = new ChangePasswordForm(_talm))
            {
                pwdChangeForm.UseUmlaute = useUmlaute;
                pwdChangeForm.PasswordLength = passwordLength;
                pwdChangeForm.ValidateOldPwd = validateOldPwd;
                pwdChangeForm.OldPassword = oldPassword;
                pwdChangeForm.IsPasswordForSettings = isPasswordForSettings;
                if (pwdChangeForm.ShowDialog() == DialogResult.OK)
                {
                    password = pwdChangeForm.NewPassword;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Handed to ChangePasswordForm as ValidateOldPwd, so the form checks the old password
        /// against the stored one; a new Authentication is built for each check.
        /// </summary>
        private bool isApplicationPwdCorrect(string input, bool isPasswordForSettings)
        {
            Authentication authentication = new Authentication(SAVE_DIR_APP_PWD);
            return authentication.CheckPassword(input, isPasswordForSettings);
        }

        /// <summary>
        /// Same flow as the application password, but with true, so the settings password file is
        /// checked and later written.
        /// </summary>
        private void uxChangeSettingsPwd_Click(object sender, EventArgs e)
        {
            string password = string.Empty;
            if (changePasswordForm(isApplicationPwdCorrect,
                true,
                "",
                uxSettingsPwd,
                4,
                true,
                ref password))
            {
                _isSettingsPasswordChanged = true;
                uxSettingsPwd.Text = password;
            }
        }
        #endregion
        #endregion

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// panel2, which holds the settings password controls, starts hidden. Unlike uiPassword,
        /// the read-only uxSettingsPwd box has no Click handler, so only uxChangeSettingsPwd
        /// changes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.uxPwdBackup = new System.Windows.Forms.TextBox();
            this.uiSecurityLabel = new System.Windows.Forms.Label();
            this.uiPassword = new System.Windows.Forms.TextBox();
            this.uiPasswordLabel = new System.Windows.Forms.Label();
            this.uiSetBackupPath = new System.Windows.Forms.Button();
            this.uiBackupPath = new System.Windows.Forms.TextBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.uiBackupPathLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.uxPanelHospitalInformations = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.uiBackupFilePrefix = new System.Windows.Forms.TextBox();
            this.uxChangeBackupPassword = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.uxChangeApplicationPwd = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.uxSettingsPwdLabel = new System.Windows.Forms.Label();
            this.uxSettingsPwd = new System.Windows.Forms.TextBox();
            this.uxChangeSettingsPwd = new System.Windows.Forms.Button();
            this.uxPanelHospitalInformations.SuspendLayout();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 118);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Password Backup";
            // 
            // uxPwdBackup
            // 
            this.uxPwdBackup.BackColor = System.Drawing.Color.White;
            this.uxPwdBackup.Location = new System.Drawing.Point(16, 134);
            this.uxPwdBackup.Name = "uxPwdBackup";
            this.uxPwdBackup.PasswordChar = '●';
            this.uxPwdBackup.ReadOnly = true;
            this.uxPwdBackup.Size = new System.Drawing.Size(290, 20);
            this.uxPwdBackup.TabIndex = 1;
            this.uxPwdBackup.Click += new System.EventHandler(this.uxPwdBackup_Click);
            // 
            // uiSecurityLabel
            // 
            this.uiSecurityLabel.AutoSize = true;
            this.uiSecurityLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.uiSecurityLabel.Location = new System.Drawing.Point(0, 0);
            this.uiSecurityLabel.Name = "uiSecurityLabel";
            this.uiSecurityLabel.Size = new System.Drawing.Size(67, 13);
            this.uiSecurityLabel.TabIndex = 10;
            this.uiSecurityLabel.Text = "[SECURITY]";
            // 
            // uiPassword
            // 
            this.uiPassword.BackColor = System.Drawing.Color.White;
            this.uiPassword.Location = new System.Drawing.Point(16, 40);
            this.uiPassword.Name = "uiPassword";
            this.uiPassword.PasswordChar = '●';
            this.uiPassword.ReadOnly = true;
            this.uiPassword.Size = new System.Drawing.Size(290, 20);
            this.uiPassword.TabIndex = 8;
            this.uiPassword.Click += new System.EventHandler(this.uiPassword_Click);
            // 
            // uiPasswordLabel
            // 
            this.uiPasswordLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uiPasswordLabel.Location = new System.Drawing.Point(13, 24);
            this.uiPasswordLabel.Name = "uiPasswordLabel";
            this.uiPasswordLabel.Size = new System.Drawing.Size(100, 13);
            this.uiPasswordLabel.TabIndex = 7;
            this.uiPasswordLabel.Text = "[PASSWORD]";
            // 
            // uiSetBackupPath
            // 
            this.uiSetBackupPath.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uiSetBackupPath.Location = new System.Drawing.Point(312, 39);
            this.uiSetBackupPath.Name = "uiSetBackupPath";
            this.uiSetBackupPath.Size = new System.Drawing.Size(136, 23);
            this.uiSetBackupPath.TabIndex = 24;
            this.uiSetBackupPath.Text = "...";
            this.uiSetBackupPath.Click += new System.EventHandler(this.uiSetBackupPath_Click);
            // 
            // uiBackupPath
            // 
            this.uiBackupPath.BackColor = System.Drawing.Color.White;
            this.uiBackupPath.Location = new System.Drawing.Point(16, 40);
            this.uiBackupPath.Name = "uiBackupPath";
            this.uiBackupPath.Size = new System.Drawing.Size(290, 20);
            this.uiBackupPath.TabIndex = 23;
            // 
            // uiBackupPathLabel
            // 
            this.uiBackupPathLabel.AutoSize = true;
            this.uiBackupPathLabel.Location = new System.Drawing.Point(13, 24);
            this.uiBackupPathLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.uiBackupPathLabel.Name = "uiBackupPathLabel";
            this.uiBackupPathLabel.Size = new System.Drawing.Size(71, 13);
            this.uiBackupPathLabel.TabIndex = 0;
            this.uiBackupPathLabel.Text = "Backup Verz.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Backup";
            // 
            // uxPanelHospitalInformations
            // 
            this.uxPanelHospitalInformations.Controls.Add(this.label2);
            this.uxPanelHospitalInformations.Controls.Add(this.uiBackupFilePrefix);
            this.uxPanelHospitalInformations.Controls.Add(this.label3);
            this.uxPanelHospitalInformations.Controls.Add(this.label1);
            this.uxPanelHospitalInformations.Controls.Add(this.uiBackupPathLabel);
            this.uxPanelHospitalInformations.Controls.Add(this.uxChangeBackupPassword);
            this.uxPanelHospitalInformations.Controls.Add(this.uiSetBackupPath);
            this.uxPanelHospitalInformations.Controls.Add(this.uxPwdBackup);
            this.uxPanelHospitalInformations.Controls.Add(this.uiBackupPath);
            this.uxPanelHospitalInformations.Location = new System.Drawing.Point(3, 3);
            this.uxPanelHospitalInformations.Name = "uxPanelHospitalInformations";
            this.uxPanelHospitalInformations.Size = new System.Drawing.Size(459, 174);
            this.uxPanelHospitalInformations.TabIndex = 111;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 71);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 13);
            this.label2.TabIndex = 26;
            this.label2.Text = "Prefix für Backupdatei (z.B. für ein Namenskürzel)";
            // 
            // uiBackupFilePrefix
            // 
            this.uiBackupFilePrefix.BackColor = System.Drawing.Color.White;
            this.uiBackupFilePrefix.Location = new System.Drawing.Point(16, 87);
            this.uiBackupFilePrefix.Name = "uiBackupFilePrefix";
            this.uiBackupFilePrefix.Size = new System.Drawing.Size(290, 20);
            this.uiBackupFilePrefix.TabIndex = 27;
            // 
            // uxChangeBackupPassword
            // 
            this.uxChangeBackupPassword.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxChangeBackupPassword.Location = new System.Drawing.Point(312, 133);
            this.uxChangeBackupPassword.Name = "uxChangeBackupPassword";
            this.uxChangeBackupPassword.Size = new System.Drawing.Size(136, 23);
            this.uxChangeBackupPassword.TabIndex = 24;
            this.uxChangeBackupPassword.Text = "Kennwort ändern";
            this.uxChangeBackupPassword.Click += new System.EventHandler(this.uiChangeBackupPassword_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.uiSecurityLabel);
            this.panel1.Controls.Add(this.uiPasswordLabel);
            this.panel1.Controls.Add(this.uiPassword);
            this.panel1.Controls.Add(this.uxChangeApplicationPwd);
            this.panel1.Location = new System.Drawing.Point(3, 183);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(459, 83);
            this.panel1.TabIndex = 112;
            // 
            // uxChangeApplicationPwd
            // 
            this.uxChangeApplicationPwd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxChangeApplicationPwd.Location = new System.Drawing.Point(312, 39);
            this.uxChangeApplicationPwd.Name = "uxChangeApplicationPwd";
            this.uxChangeApplicationPwd.Size = new System.Drawing.Size(136, 23);
            this.uxChangeApplicationPwd.TabIndex = 24;
            this.uxChangeApplicationPwd.Text = "Kennwort ändern";
            this.uxChangeApplicationPwd.Click += new System.EventHandler(this.uxChangeApplicationPwd_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.uxPanelHospitalInformations);
            this.flowLayoutPanel1.Controls.Add(this.panel1);
            this.flowLayoutPanel1.Controls.Add(this.panel2);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(456, 553);
            this.flowLayoutPanel1.TabIndex = 114;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.uxSettingsPwdLabel);
            this.panel2.Controls.Add(this.uxSettingsPwd);
            this.panel2.Controls.Add(this.uxChangeSettingsPwd);
            this.panel2.Location = new System.Drawing.Point(3, 272);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(459, 112);
            this.panel2.TabIndex = 113;
            this.panel2.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(255)))));
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(157, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Einstellungen-Zugangspasswort";
            // 
            // uxSettingsPwdLabel
            // 
            this.uxSettingsPwdLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.uxSettingsPwdLabel.Location = new System.Drawing.Point(13, 24);
            this.uxSettingsPwdLabel.Name = "uxSettingsPwdLabel";
            this.uxSettingsPwdLabel.Size = new System.Drawing.Size(100, 13);
            this.uxSettingsPwdLabel.TabIndex = 7;
            this.uxSettingsPwdLabel.Text = "[PASSWORD]";
            // 
            // uxSettingsPwd
            // 
            this.uxSettingsPwd.BackColor = System.Drawing.Color.White;
            this.uxSettingsPwd.Location = new System.Drawing.Point(16, 40);
            this.uxSettingsPwd.Name = "uxSettingsPwd";
            this.uxSettingsPwd.PasswordChar = '●';
            this.uxSettingsPwd.ReadOnly = true;
            this.uxSettingsPwd.Size = new System.Drawing.Size(290, 20);
            this.uxSettingsPwd.TabIndex = 8;
            // 
            // uxChangeSettingsPwd
            // 
            this.uxChangeSettingsPwd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxChangeSettingsPwd.Location = new System.Drawing.Point(312, 39);
            this.uxChangeSettingsPwd.Name = "uxChangeSettingsPwd";
            this.uxChangeSettingsPwd.Size = new System.Drawing.Size(136, 23);
            this.uxChangeSettingsPwd.TabIndex = 24;
            this.uxChangeSettingsPwd.Text = "Kennwort ändern";
            this.uxChangeSettingsPwd.Click += new System.EventHandler(this.uxChangeSettingsPwd_Click);
            // 
            // SecurityOptionControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "SecurityOptionControl";
            this.Size = new System.Drawing.Size(459, 556);
            this.uxPanelHospitalInformations.ResumeLayout(false);
            this.uxPanelHospitalInformations.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
