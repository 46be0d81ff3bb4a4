/*
 * A modal login dialog. The user types a name and password, and OK (or Enter, through
 * AcceptButton) passes them to IssuerManager.Login. A non-null result is kept for the Issuer
 * property and closes the dialog with OK. A null result clears both fields and keeps the dialog
 * open for another try. Cancel closes the dialog without a login, and because every attempt
 * overwrites the stored issuer, Issuer is then null.
 */
namespace BelvaLor.Forms.Issuer
{
    using System;
    using System.ComponentModel;
	using System.Drawing;
    using System.Windows.Forms;
    using BelvaLor.Controler;
    using BelvaLor.BaseForms;
    using BelvaLor.BusinessLogic;
    using BelvaLor.Info;
	using BelvaLor.Classes;

	/// <summary>
    /// Form, um sich als Nutzer einzuloggen.
    /// </summary>
    public class LoginIssuerForm : BaseForm
    {
        #region Properties
        /// <summary>
        /// Gibt den angemeldeten Benutzer zurück.
        /// </summary>
        public IssuerInfo Issuer { get { return this._issuer; } }
        #endregion

        #region Member Variables
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label uxIssuerNameLabel;
        private System.Windows.Forms.TextBox uxIssuerName;
        private System.Windows.Forms.TextBox uxIssuerPassword;
        private System.Windows.Forms.Label uxIssuerPasswordLabel;
        private System.Windows.Forms.Button uxCancel;
        private System.Windows.Forms.Button uxLogin;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion
        #region Other Member Variables
        /// <summary>
        /// Der angemeldete Benutzer.
        /// </summary>
        private IssuerInfo _issuer;
        #endregion

        #region Constructor
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public LoginIssuerForm(TALManager.CTALManager talm)
            : base(talm)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #endregion

        #region Overriden Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose( disposing );
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Komponenten initialisieren.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LoginIssuerForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.uxIssuerNameLabel = new System.Windows.Forms.Label();
            this.uxLogin = new System.Windows.Forms.Button();
            this.uxIssuerName = new System.Windows.Forms.TextBox();
            this.uxIssuerPassword = new System.Windows.Forms.TextBox();
            this.uxIssuerPasswordLabel = new System.Windows.Forms.Label();
            this.uxCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(320, 60);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // uxIssuerNameLabel
            // 
            this.uxIssuerNameLabel.Location = new System.Drawing.Point(16, 84);
            this.uxIssuerNameLabel.Name = "uxIssuerNameLabel";
            this.uxIssuerNameLabel.TabIndex = 1;
            this.uxIssuerNameLabel.Text = "Benutzername";
            // 
            // uxLogin
            // 
            this.uxLogin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxLogin.Location = new System.Drawing.Point(148, 144);
            this.uxLogin.Name = "uxLogin";
            this.uxLogin.TabIndex = 3;
            this.uxLogin.Text = "OK";
            this.uxLogin.Click += new System.EventHandler(this.uxLogin_Click);
            // 
            // uxIssuerName
            // 
            this.uxIssuerName.Location = new System.Drawing.Point(128, 80);
            this.uxIssuerName.Name = "uxIssuerName";
            this.uxIssuerName.Size = new System.Drawing.Size(176, 20);
            this.uxIssuerName.TabIndex = 1;
            this.uxIssuerName.Text = "";
            // 
            // uxIssuerPassword
            // 
            this.uxIssuerPassword.Location = new System.Drawing.Point(128, 108);
            this.uxIssuerPassword.Name = "uxIssuerPassword";
            this.uxIssuerPassword.PasswordChar = '*';
            this.uxIssuerPassword.Size = new System.Drawing.Size(176, 20);
            this.uxIssuerPassword.TabIndex = 2;
            this.uxIssuerPassword.Text = "";
            // 
            // uxIssuerPasswordLabel
            // 
            this.uxIssuerPasswordLabel.Location = new System.Drawing.Point(16, 112);
            this.uxIssuerPasswordLabel.Name = "uxIssuerPasswordLabel";
            this.uxIssuerPasswordLabel.TabIndex = 4;
            this.uxIssuerPasswordLabel.Text = "Passwort";
            // 
            // uxCancel
            // 
            this.uxCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.uxCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxCancel.Location = new System.Drawing.Point(228, 144);
            this.uxCancel.Name = "uxCancel";
            this.uxCancel.TabIndex = 4;
            this.uxCancel.Text = "Abbruch";
            // 
            // LoginIssuerForm
            // 
            this.AcceptButton = this.uxLogin;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(320, 180);
            this.ControlBox = false;
            this.Controls.Add(this.uxIssuerPassword);
            this.Controls.Add(this.uxIssuerPasswordLabel);
            this.Controls.Add(this.uxIssuerName);
            this.Controls.Add(this.uxLogin);
            this.Controls.Add(this.uxIssuerNameLabel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.uxCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "LoginIssuerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Textübersetzung des Formulars durchführen.
        /// </summary>
        public override void Translate()
        {
            // Each caption is set through the Threadsafe helper with a lambda rather than assigned
            // directly.
            base.Translate ();

            this.uxIssuerNameLabel.Threadsafe (x => x.Text = this.getText ("Issuer", "IssuerName"));
			this.uxIssuerPasswordLabel.Threadsafe (x => x.Text = this.getText ("Issuer", "IssuerPassword"));
			this.uxLogin.Threadsafe (x => x.Text = this.getText ("OK"));
			this.uxCancel.Threadsafe (x => x.Text = this.getText ("Cancel"));
        }

        /// <summary>
        /// Einloggen.
        /// </summary>
        private void uxLogin_Click(object sender, EventArgs e)
        {
            IssuerManager iMgr = new IssuerManager ();
            // Overwritten on every attempt, so a failed attempt resets Issuer to null.
            this._issuer = iMgr.Login (this.uxIssuerName.Text, this.uxIssuerPassword.Text);
            // Setting DialogResult is what closes the modal dialog. The login button itself has no
            // DialogResult, so a failure leaves the dialog open.
            if (null != this._issuer)
                this.DialogResult = DialogResult.OK;
            else
            {
                // No message is shown on failure. The cursor goes back to the name field and both
                // entries are cleared for retyping.
                this.uxIssuerName.Focus ();
                this.uxIssuerName.Text = string.Empty;
                this.uxIssuerPassword.Text = string.Empty;
            }
        }
        #endregion
    }
}
