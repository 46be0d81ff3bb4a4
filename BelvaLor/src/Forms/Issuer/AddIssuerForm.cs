/*
 * Dialog that collects a user name and a password entered twice. It closes with OK only when the
 * trimmed name is non-empty and both trimmed password entries match. Callers either show it blank
 * to create an entry, or call LoadIssuer first to fix the name of an existing one, and then read
 * IssuerName and IssuerPassword after an OK result. Translate replaces the German designer
 * captions with texts looked up through getText.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BelvaLor.BaseForms;
using BelvaLor.Helpers;
using BelvaLor.Info;

namespace BelvaLor.Forms.Issuer
{
    public class AddIssuerForm : BaseForm
    {
        private TextBox uxIssuerName;
        private Button uxCancel;
        private Button uxAdd;
        private TextBox uxIssuerPassword1;
        private TextBox uxIssuerPassword2;
        private System.Windows.Forms.Label uxIssuerNameLabel;
        private System.Windows.Forms.Label uxIssuerPasswordLabel;
        private System.Windows.Forms.Label uxIssuerPassword2Label;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Trimmed in the same way as the check in uxAdd_Click, so leading or trailing blanks never
        /// reach the caller.
        /// </summary>
        public string IssuerName
        {
            get
            {
                return uxIssuerName.Text.Trim();
            }
        }
        /// <summary>
        /// Reads only the first entry, because uxAdd_Click has already required the second entry to
        /// be equal after trimming.
        /// </summary>
        public string IssuerPassword
        {
            get
            {
                return uxIssuerPassword1.Text.Trim();
            }
        }

        public AddIssuerForm(TALManager.CTALManager talm)
            : base(talm)
        {
            InitializeComponent();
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
            this.uxIssuerName = new System.Windows.Forms.TextBox();
            this.uxIssuerNameLabel = new System.Windows.Forms.Label();
            this.uxCancel = new System.Windows.Forms.Button();
            this.uxAdd = new System.Windows.Forms.Button();
            this.uxIssuerPassword1 = new System.Windows.Forms.TextBox();
            this.uxIssuerPasswordLabel = new System.Windows.Forms.Label();
            this.uxIssuerPassword2 = new System.Windows.Forms.TextBox();
            this.uxIssuerPassword2Label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // uxIssuerName
            // 
            this.uxIssuerName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uxIssuerName.Location = new System.Drawing.Point(158, 24);
            this.uxIssuerName.Name = "uxIssuerName";
            this.uxIssuerName.Size = new System.Drawing.Size(152, 20);
            this.uxIssuerName.TabIndex = 1;
            this.uxIssuerName.Text = "";
            // 
            // uxIssuerNameLabel
            // 
            this.uxIssuerNameLabel.Location = new System.Drawing.Point(8, 24);
            this.uxIssuerNameLabel.Name = "uxIssuerNameLabel";
            this.uxIssuerNameLabel.Size = new System.Drawing.Size(144, 23);
            this.uxIssuerNameLabel.TabIndex = 1;
            this.uxIssuerNameLabel.Text = "Benutzername";
            this.uxIssuerNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uxCancel
            // 
            this.uxCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uxCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.uxCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxCancel.Location = new System.Drawing.Point(238, 128);
            this.uxCancel.Name = "uxCancel";
            this.uxCancel.TabIndex = 4;
            this.uxCancel.Text = "Abbrechen";
            // 
            // uxAdd
            // 
            this.uxAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uxAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxAdd.Location = new System.Drawing.Point(158, 128);
            this.uxAdd.Name = "uxAdd";
            this.uxAdd.TabIndex = 3;
            this.uxAdd.Text = "Ok";
            this.uxAdd.Click += new System.EventHandler(this.uxAdd_Click);
            // 
            // uxIssuerPassword1
            // 
            this.uxIssuerPassword1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uxIssuerPassword1.Location = new System.Drawing.Point(158, 56);
            this.uxIssuerPassword1.Name = "uxIssuerPassword1";
            this.uxIssuerPassword1.PasswordChar = '*';
            this.uxIssuerPassword1.Size = new System.Drawing.Size(152, 20);
            this.uxIssuerPassword1.TabIndex = 2;
            this.uxIssuerPassword1.Text = "";
            // 
            // uxIssuerPasswordLabel
            // 
            this.uxIssuerPasswordLabel.Location = new System.Drawing.Point(8, 56);
            this.uxIssuerPasswordLabel.Name = "uxIssuerPasswordLabel";
            this.uxIssuerPasswordLabel.Size = new System.Drawing.Size(144, 23);
            this.uxIssuerPasswordLabel.TabIndex = 1;
            this.uxIssuerPasswordLabel.Text = "Passwort";
            this.uxIssuerPasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uxIssuerPassword2
            // 
            this.uxIssuerPassword2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.uxIssuerPassword2.Location = new System.Drawing.Point(158, 80);
            this.uxIssuerPassword2.Name = "uxIssuerPassword2";
            this.uxIssuerPassword2.PasswordChar = '*';
            this.uxIssuerPassword2.Size = new System.Drawing.Size(152, 20);
            this.uxIssuerPassword2.TabIndex = 2;
            this.uxIssuerPassword2.Text = "";
            // 
            // uxIssuerPassword2Label
            // 
            this.uxIssuerPassword2Label.Location = new System.Drawing.Point(8, 80);
            this.uxIssuerPassword2Label.Name = "uxIssuerPassword2Label";
            this.uxIssuerPassword2Label.Size = new System.Drawing.Size(144, 23);
            this.uxIssuerPassword2Label.TabIndex = 1;
            this.uxIssuerPassword2Label.Text = "Passwort (Wiederholung)";
            this.uxIssuerPassword2Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AddIssuerForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(322, 166);
            this.ControlBox = false;
            this.Controls.Add(this.uxCancel);
            this.Controls.Add(this.uxIssuerNameLabel);
            this.Controls.Add(this.uxIssuerName);
            this.Controls.Add(this.uxAdd);
            this.Controls.Add(this.uxIssuerPassword1);
            this.Controls.Add(this.uxIssuerPasswordLabel);
            this.Controls.Add(this.uxIssuerPassword2);
            this.Controls.Add(this.uxIssuerPassword2Label);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "AddIssuerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Benutzer anlegen";
            this.ResumeLayout(false);

        }
        #endregion

        public override void Translate()
        {
            base.Translate();

            Text = getText("Issuer", "CreateIssuer");
            uxIssuerNameLabel.Text = getText("Issuer", "IssuerName");
            uxIssuerPasswordLabel.Text = getText("Issuer", "IssuerPassword");
            uxIssuerPassword2Label.Text = getText("Issuer", "IssuerPassword2nd");

            uxAdd.Text = getText("OK");
            uxCancel.Text = getText("Cancel");
        }

        /// <summary>
        /// A null argument leaves the form in create mode with an empty, editable name. Otherwise
        /// the name is shown read-only and focus moves to the first password box.
        /// </summary>
        public void LoadIssuer(IssuerInfo issuerInfo)
        {
            if (null != issuerInfo)
            {
                uxIssuerName.Text = issuerInfo.Username;
                uxIssuerName.ReadOnly = true;
                uxIssuerPassword1.Focus();
            }
        }

        /// <summary>
        /// Sets DialogResult to OK, which closes the modal dialog, only after both checks pass. On
        /// failure the box at fault gets focus and an error is shown, and the dialog stays open.
        /// </summary>
        private void uxAdd_Click(object sender, System.EventArgs e)
        {
            string name = uxIssuerName.Text.Trim();
            string pw1 = uxIssuerPassword1.Text.Trim();
            string pw2 = uxIssuerPassword2.Text.Trim();

            if ((null != name) && (0 < name.Length))
            {
                // Compares trimmed text, so "abc " and "abc" count as equal, and two empty entries
                // also pass.
                if (pw1.Equals(pw2))
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // Passwoerter stimmen nicht ueberein.
                    uxIssuerPassword1.Focus();
                    FormHelper.ShowError(getText("Issuer", "PasswordsDontMatch"));
                }
            }
            else
            {
                uxIssuerName.Focus();
                FormHelper.ShowError(getText("Issuer", "InputName"));
            }
        }
    }
}
