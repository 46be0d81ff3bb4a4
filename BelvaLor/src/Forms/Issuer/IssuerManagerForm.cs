/*
 * A dialog for managing issuer accounts. When the form loads, it asks IssuerManager for all
 * issuers and fills a single-select detail list, storing each IssuerInfo in its row's Tag. The
 * buttons add an issuer through AddIssuerForm, toggle the selected issuer's active flag, change
 * its password, or switch issuer management off. Each handler creates its own IssuerManager,
 * writes through it, and then either reloads the list or shows a localized error. Flags on
 * IssuerInfo are integers, and only the value 1 counts as set.
 */
namespace BelvaLor.Forms.Issuer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using BelvaLor.Controler;
    using BelvaLor.BaseForms;
    using BelvaLor.BusinessLogic;
    using BelvaLor.Info;
    using BelvaLor.Helpers;

    /// <summary>
    /// Form zur Benutzerverwaltung.
    /// </summary>
    public class IssuerManagerForm : BaseForm
    {
        #region Member Variables
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button uxOk;
        private System.Windows.Forms.Button uxAdd;
        private System.Windows.Forms.Button uxDelete;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colIsAdmin;
        private System.Windows.Forms.ColumnHeader colActive;
        private System.Windows.Forms.ListView uxListView;
        private System.Windows.Forms.Button uxChangePwd;
        private System.Windows.Forms.Button uxDisableIssuerManagement;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public IssuerManagerForm(TALManager.CTALManager talm)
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
            this.uxListView = new System.Windows.Forms.ListView();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colIsAdmin = new System.Windows.Forms.ColumnHeader();
            this.colActive = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.uxOk = new System.Windows.Forms.Button();
            this.uxAdd = new System.Windows.Forms.Button();
            this.uxDelete = new System.Windows.Forms.Button();
            this.uxChangePwd = new System.Windows.Forms.Button();
            this.uxDisableIssuerManagement = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // uxListView
            // 
            this.uxListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colIsAdmin,
            this.colActive});
            this.uxListView.FullRowSelect = true;
            this.uxListView.HideSelection = false;
            this.uxListView.Location = new System.Drawing.Point(8, 8);
            this.uxListView.MultiSelect = false;
            this.uxListView.Name = "uxListView";
            this.uxListView.Size = new System.Drawing.Size(344, 288);
            this.uxListView.TabIndex = 0;
            this.uxListView.View = System.Windows.Forms.View.Details;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 179;
            // 
            // colIsAdmin
            // 
            this.colIsAdmin.Text = "Administrator";
            this.colIsAdmin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colIsAdmin.Width = 75;
            // 
            // colActive
            // 
            this.colActive.Text = "Aktiv";
            this.colActive.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.colActive.Width = 75;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(8, 352);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(344, 2);
            this.label1.TabIndex = 1;
            // 
            // uxOk
            // 
            this.uxOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.uxOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxOk.Location = new System.Drawing.Point(272, 368);
            this.uxOk.Name = "uxOk";
            this.uxOk.Size = new System.Drawing.Size(80, 23);
            this.uxOk.TabIndex = 2;
            this.uxOk.Text = "Schließen";
            // 
            // uxAdd
            // 
            this.uxAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxAdd.Location = new System.Drawing.Point(8, 312);
            this.uxAdd.Name = "uxAdd";
            this.uxAdd.Size = new System.Drawing.Size(104, 32);
            this.uxAdd.TabIndex = 2;
            this.uxAdd.Text = "Hinzufügen";
            this.uxAdd.Click += new System.EventHandler(this.uxAdd_Click);
            // 
            // uxDelete
            // 
            this.uxDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxDelete.Location = new System.Drawing.Point(120, 312);
            this.uxDelete.Name = "uxDelete";
            this.uxDelete.Size = new System.Drawing.Size(112, 32);
            this.uxDelete.TabIndex = 2;
            this.uxDelete.Text = "De- / Aktivieren";
            this.uxDelete.Click += new System.EventHandler(this.uxDelete_Click);
            // 
            // uxChangePwd
            // 
            this.uxChangePwd.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxChangePwd.Location = new System.Drawing.Point(240, 312);
            this.uxChangePwd.Name = "uxChangePwd";
            this.uxChangePwd.Size = new System.Drawing.Size(112, 32);
            this.uxChangePwd.TabIndex = 2;
            this.uxChangePwd.Text = "Passwort ändern";
            this.uxChangePwd.Click += new System.EventHandler(this.uxChangePwd_Click);
            // 
            // uxDisableIssuerManagement
            // 
            this.uxDisableIssuerManagement.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.uxDisableIssuerManagement.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.uxDisableIssuerManagement.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.uxDisableIssuerManagement.Location = new System.Drawing.Point(8, 368);
            this.uxDisableIssuerManagement.Name = "uxDisableIssuerManagement";
            this.uxDisableIssuerManagement.Size = new System.Drawing.Size(184, 23);
            this.uxDisableIssuerManagement.TabIndex = 2;
            this.uxDisableIssuerManagement.Text = "Benutzerverwaltung deaktivieren";
            this.uxDisableIssuerManagement.Click += new System.EventHandler(this.uxDisableIssuerManagement_Click);
            // 
            // IssuerManagerForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(362, 406);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.uxListView);
            this.Controls.Add(this.uxOk);
            this.Controls.Add(this.uxAdd);
            this.Controls.Add(this.uxDelete);
            this.Controls.Add(this.uxChangePwd);
            this.Controls.Add(this.uxDisableIssuerManagement);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "IssuerManagerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Benutzerverwaltung";
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Form laden.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad (e);

            // The list is read from the database each time the form is shown, not in the
            // constructor.
            this.loadIssuerIntoForm ();
        }

        /// <summary>
        /// Texte der Form übersetzen.
        /// </summary>
        public override void Translate()
        {
            base.Translate ();

            // Two-argument getText calls look up a key in the "Issuer" section. The one-argument
            // call for Close uses a key alone.
            this.Text = this.getText("Issuer",	            "IssuerManagement");
			this.uxAdd.Text = this.getText("Issuer",		"CreateIssuer");
			this.uxDelete.Text = this.getText("Issuer",		"DeActivate");
			this.uxChangePwd.Text = this.getText("Issuer",	"ChangePassword");
			this.uxDisableIssuerManagement.Text = this.getText("Issuer",	"DeactivateIssuerManagement");
			this.uxOk.Text = this.getText("Close");

			this.colIsAdmin.Text = this.getText("Issuer",	"Administrator");
			this.colName.Text = this.getText("Issuer",		"IssuerName");
			this.colActive.Text = this.getText("Issuer",	"Active");
        }

        /// <summary>
        /// Lädt die Benutzerdaten in die Form.
        /// </summary>
        private void loadIssuerIntoForm()
        {
            // BeginUpdate and EndUpdate sit in try/finally, so the list redraws once per reload
            // and is not left suspended if List throws.
            this.uxListView.BeginUpdate ();

            try
            {
                // Cleared first so that reloading after an add or a toggle rebuilds the rows
                // instead of duplicating them.
                this.uxListView.Items.Clear ();

                IssuerManager iMgr = new IssuerManager ();
                var issuers = iMgr.List ();
                foreach (IssuerInfo i in issuers)
                {
					ListViewItem lvi = new ListViewItem (i.Username);
					// Any flag value other than 1 is shown as No.
					lvi.SubItems.Add (1 == i.Isadmin ? this.getText ("Default", "Yes") : this.getText ("Default", "No"));
					lvi.SubItems.Add (1 == i.Isactive ? this.getText ("Default", "Yes") : this.getText ("Default", "No"));
					// Inactive issuers are drawn grey so they stand out from active ones.
					lvi.ForeColor = 1 == i.Isactive ? Color.Black : Color.Gray;
					// The handlers read this Tag back and change the same IssuerInfo object in
					// place before writing it.
					lvi.Tag = i;

					this.uxListView.Items.Add (lvi);
                }
            }
            finally
            {
                this.uxListView.EndUpdate ();
            }
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// Benutzer hinzufügen.
        /// </summary>
        private void uxAdd_Click(object sender, EventArgs e)
        {
            // AddIssuerForm only collects a name and password. The using block disposes it after
            // the dialog closes.
            using (AddIssuerForm frm = new AddIssuerForm (_talm))
            {
                // Neue Benutzertdaten einlesen ...
                if (DialogResult.OK == frm.ShowDialog ())
                {
                    // ... und in Datenbank speichern
                    IssuerInfo issuerInfo = new IssuerInfo (frm.IssuerName, frm.IssuerPassword, 0, 1, 0);
                    // The numeric constructor arguments are fixed, so every issuer added here
                    // starts with the same flag values.
                    IssuerManager iMgr = new IssuerManager ();
                    uint id = iMgr.Create (issuerInfo);
                    // Create returns the new id, and 0 is treated as failure.
                    if (0 < id)
                        this.loadIssuerIntoForm ();
                    else
                        FormHelper.ShowError (this.getText ("Issuer", "ErrorOnCreating"));
                }
            }
        }

        /// <summary>
        /// Benutzer de- / aktivieren.
        /// </summary>
        private void uxDelete_Click(object sender, EventArgs e)
        {
            // With MultiSelect off, item 0 is the only selection. If nothing is selected, the
            // click does nothing.
            if (0 < this.uxListView.SelectedItems.Count)
            {
                IssuerInfo issuerInfo = this.uxListView.SelectedItems[0].Tag as IssuerInfo;
                if (null != issuerInfo)
                {
                    // Admin-Benutzer oder aktiver Benutzer der Benutzerverwaltung kann
                    // nicht deaktiviert werden!
                    if (1 == issuerInfo.Isadmin || 1 == issuerInfo.Isdefault)
                        return;

                    // Administrators and the default issuer have already returned above. The flag
                    // flips from 1 to 0, and any other value becomes 1.
                    IssuerManager iMgr = new IssuerManager ();
                    // The old value is kept because the flag is changed on the object held in the
                    // row's Tag. Restoring it on failure keeps that object matching the database.
                    var oldActive = issuerInfo.Isactive;
                    if (1 == issuerInfo.Isactive)
                        issuerInfo.Isactive = 0;
                    else
                        issuerInfo.Isactive = 1;

                    // On success the reload replaces every row, and with it every Tag, with fresh
                    // data from List.
                    if (iMgr.Update (issuerInfo))
                        this.loadIssuerIntoForm ();
                    else
                    {
                        issuerInfo.Isactive = oldActive;
                        FormHelper.ShowError (this.getText ("Issuer", "ErrorOnUpdating"));
                    }
                }
            }
        }

        /// <summary>
        /// Benutzerpasswort ändern.
        /// </summary>
        private void uxChangePwd_Click(object sender, EventArgs e)
        {
            if (0 < this.uxListView.SelectedItems.Count)
            {
                IssuerInfo issuerInfo = this.uxListView.SelectedItems[0].Tag as IssuerInfo;
                if (null != issuerInfo)
                {
                    using (AddIssuerForm frm = new AddIssuerForm (_talm))
                    {
                        frm.LoadIssuer (issuerInfo);

                        // Neues Passwort einlesen ...
                        if (DialogResult.OK == frm.ShowDialog ())
                        {
                            // The new password is written onto the tagged object before Update.
                            // The list is not reloaded because passwords are not shown.
                            issuerInfo.Userpassword = frm.IssuerPassword;

                            // ... und in DB speichern
                            IssuerManager iMgr = new IssuerManager ();
                            if (!iMgr.Update (issuerInfo))
                                FormHelper.ShowError (this.getText ("Issuer", "ErrorOnUpdating"));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The button carries DialogResult.OK, so the dialog closes after this handler returns,
        /// whether the call succeeded or not. On success, IssuerController switches to the default
        /// issuer.
        /// </summary>
        private void uxDisableIssuerManagement_Click(object sender, EventArgs e)
        {
            IssuerManager iMgr = new IssuerManager();
            if (iMgr.DisableIssuerManagement())
                IssuerController.ChangeToDefaultIssuer();
            else
                FormHelper.ShowError("Fehler beim deaktivieren der Benutzerverwaltung!");
        }
        #endregion
    }
}
