/*
 * Lets the user choose the active analysis database: the default file in the base directory, an
 * existing file, or a newly created one. On load, the custom choice is preselected when the stored
 * path differs from the default. The radio buttons enable or disable the path box and the browse
 * button. Browsing only fills the path; the finish button or creating a new database switches
 * through CRDAnalysisControler, stores the path in the settings and sets DialogResult to OK. When
 * a chosen file fails, the form falls back to the default database and rewrites it from an
 * embedded copy if it cannot be opened.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.Controler;
using BelvaLor.Core;
using BelvaLor.Core.Logging;
using BelvaLor.Helpers;
using BelvaLor.Kernel.Settings;
using TALManager;

#endregion

namespace BelvaLor.Forms.AnalysisDb
{
    public class ChooseAnalysisDbForm : BaseForm
    {
        #region Constants

        /// <summary>
        /// Joined with Env.BASE_DIRECTORY, this gives the default path that init compares against
        /// the settings and that switchToDefaultDB opens or recreates.
        /// </summary>
        private const string DEFAULT_FILENAME = "analysis.dat";

        #endregion

        #region Designer Fields

        private Label label1;
        private Button uxCancel;
        private Button uxNext;
        private Panel panel1;
        private TextBox uxDbPath;
        private RadioButton uxDefaultDb;
        private RadioButton uxAnalysisDB;
        private Button uxDbPathChoose;
        private Label label2;
        private OpenFileDialog openFileDialog1;
        private Button uxDbNew;
        private SaveFileDialog saveFileDialog1;
        private Container components;

        #endregion

        public ChooseAnalysisDbForm(CTALManager talm) : base(talm)
        {
            InitializeComponent();
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.Resources.ResourceManager(typeof (ChooseAnalysisDbForm));
            uxDbPath = new TextBox();
            uxDbPathChoose = new Button();
            label1 = new Label();
            uxCancel = new Button();
            uxNext = new Button();
            panel1 = new Panel();
            label2 = new Label();
            uxAnalysisDB = new RadioButton();
            uxDefaultDb = new RadioButton();
            openFileDialog1 = new OpenFileDialog();
            uxDbNew = new Button();
            saveFileDialog1 = new SaveFileDialog();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // uxDbPath
            // 
            uxDbPath.Enabled = false;
            uxDbPath.Location = new System.Drawing.Point(48, 112);
            uxDbPath.Name = "uxDbPath";
            uxDbPath.Size = new System.Drawing.Size(192, 20);
            uxDbPath.TabIndex = 0;
            uxDbPath.Text = "";
            // 
            // uxDbPathChoose
            // 
            uxDbPathChoose.Enabled = false;
            uxDbPathChoose.FlatStyle = FlatStyle.System;
            uxDbPathChoose.Location = new System.Drawing.Point(245, 112);
            uxDbPathChoose.Name = "uxDbPathChoose";
            uxDbPathChoose.Size = new System.Drawing.Size(32, 23);
            uxDbPathChoose.TabIndex = 1;
            uxDbPathChoose.Text = "...";
            uxDbPathChoose.Click += new System.EventHandler(uxDbPathChoose_Click);
            // 
            // label1
            // 
            label1.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right);
            label1.BorderStyle = BorderStyle.Fixed3D;
            label1.Location = new System.Drawing.Point(8, 212);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(400, 2);
            label1.TabIndex = 2;
            // 
            // uxCancel
            // 
            uxCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            uxCancel.DialogResult = DialogResult.Cancel;
            uxCancel.FlatStyle = FlatStyle.System;
            uxCancel.Location = new System.Drawing.Point(328, 228);
            uxCancel.Name = "uxCancel";
            uxCancel.TabIndex = 3;
            uxCancel.Text = "Abbrechen";
            // 
            // uxNext
            // 
            uxNext.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            uxNext.FlatStyle = FlatStyle.System;
            uxNext.Location = new System.Drawing.Point(240, 228);
            uxNext.Name = "uxNext";
            uxNext.TabIndex = 4;
            uxNext.Text = "Fertigstellen";
            uxNext.Click += new System.EventHandler(uxNext_Click);
            // 
            // panel1
            // 
            panel1.BackColor = System.Drawing.Color.White;
            panel1.Controls.Add(label2);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(416, 64);
            panel1.TabIndex = 5;
            // 
            // label2
            // 
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            label2.Location = new System.Drawing.Point(24, 8);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(376, 48);
            label2.TabIndex = 0;
            label2.Text = "Wählen Sie die Analyse-Datenbank, mit deren Hilfe die " +
                          "Analysen erstellt werden sollen.";
            // 
            // uxAnalysisDB
            // 
            uxAnalysisDB.FlatStyle = FlatStyle.System;
            uxAnalysisDB.Location = new System.Drawing.Point(24, 88);
            uxAnalysisDB.Name = "uxAnalysisDB";
            uxAnalysisDB.Size = new System.Drawing.Size(120, 24);
            uxAnalysisDB.TabIndex = 6;
            uxAnalysisDB.Text = "Analyse-Datenbank";
            uxAnalysisDB.CheckedChanged += new System.EventHandler(uxAnalysisDB_CheckedChanged);
            // 
            // uxDefaultDb
            // 
            uxDefaultDb.Checked = true;
            uxDefaultDb.FlatStyle = FlatStyle.System;
            uxDefaultDb.Location = new System.Drawing.Point(24, 160);
            uxDefaultDb.Name = "uxDefaultDb";
            uxDefaultDb.Size = new System.Drawing.Size(264, 24);
            uxDefaultDb.TabIndex = 7;
            uxDefaultDb.TabStop = true;
            uxDefaultDb.Text = "Standard-Analyse-Datenbank";
            // 
            // openFileDialog1
            // 
            openFileDialog1.Filter = "Analysis Database (*.mdb)|*.mdb|Analysis Database (*.dat)|*.dat";
            // 
            // uxDbNew
            // 
            uxDbNew.FlatStyle = FlatStyle.System;
            uxDbNew.Location = new System.Drawing.Point(288, 112);
            uxDbNew.Name = "uxDbNew";
            uxDbNew.Size = new System.Drawing.Size(96, 23);
            uxDbNew.TabIndex = 1;
            uxDbNew.Text = "neue DB anlegen";
            uxDbNew.Click += new System.EventHandler(uxDbNew_Click);
            // 
            // saveFileDialog1
            // 
            saveFileDialog1.DefaultExt = "mdb";
            saveFileDialog1.Filter = "Analysis Database (*.mdb)|*.mdb";
            // 
            // ChooseAnalysisDbForm
            // 
            AcceptButton = uxNext;
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            CancelButton = uxCancel;
            ClientSize = new System.Drawing.Size(416, 270);
            Controls.Add(uxDefaultDb);
            Controls.Add(uxAnalysisDB);
            Controls.Add(panel1);
            Controls.Add(uxNext);
            Controls.Add(uxCancel);
            Controls.Add(label1);
            Controls.Add(uxDbPathChoose);
            Controls.Add(uxDbPath);
            Controls.Add(uxDbNew);
            Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
            Name = "ChooseAnalysisDbForm";
            Text = "ChooseAnalysisDbForm";
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Runs init after the base load work, so the controls show the stored database path when
        /// the form appears.
        /// </summary>
        protected override void OnLoad(Object sender, EventArgs e)
        {
            base.OnLoad(sender, e);
            init();
        }

        /// <summary>
        /// Replaces the designer's German captions with looked-up texts; Next and Cancel use shared
        /// keys with no form section.
        /// </summary>
        public override void Translate()
        {
            base.Translate();
            Text = getText("ChooseAnalysisDbForm", "Title");
            label2.Text = getText("ChooseAnalysisDbForm", "Message");
            uxAnalysisDB.Text = getText("ChooseAnalysisDbForm", "CRDEDB");
            uxDefaultDb.Text = getText("ChooseAnalysisDbForm", "DefaultDB");
            uxDbNew.Text = getText("ChooseAnalysisDbForm", "NewDB");
            uxNext.Text = getText("Next");
            uxCancel.Text = getText("Cancel");
        }

        private void init()
        {
            String streamNameDefaultDB = System.IO.Path.Combine(Env.BASE_DIRECTORY, DEFAULT_FILENAME);
            String filePathInSettings = SettingsControler.Instance.Settings.AnalysisDbPathName;

            uxDbPath.Text = String.Empty;
            // A missing setting is null and so also differs from the default path, which checks
            // the custom radio and leaves the box blank.
            if (!streamNameDefaultDB.Equals(filePathInSettings))
            {
                uxDbPath.Text = filePathInSettings;
                // Checking this radio raises CheckedChanged, which enables the path box and the
                // browse button through switchItems.
                uxAnalysisDB.Checked = true;
            }
        }

        /// <summary>
        /// The path box and browse button are usable only while the custom radio is checked; the
        /// new-database button stays enabled either way.
        /// </summary>
        private void switchItems()
        {
            if (uxAnalysisDB.Checked)
            {
                uxDbPath.Enabled = true;
                uxDbPathChoose.Enabled = true;
            }
            else
            {
                uxDbPath.Enabled = false;
                uxDbPathChoose.Enabled = false;
            }
        }

        private void createAnalysisDB()
        {
            // This is checked before the save dialog, so the path controls are enabled and the
            // custom choice is shown even if the user cancels.
            uxAnalysisDB.Checked = true;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                String fullName = saveFileDialog1.FileName;

                uxDbPath.Text = fullName;

                // The dialog closes only when creation and switching succeed. On failure it stays
                // open, with the new path shown.
                if (CRDAnalysisControler.CreateAnalysisDB(fullName) &&
                    CRDAnalysisControler.SwitchToChoosenDB(fullName))
                {
                    saveFileNameInSettings(fullName);
                    DialogResult = DialogResult.OK;
                }
            }
        }

        /// <summary>
        /// Only fills the path box; the file is not checked or switched to until the finish button
        /// runs switchToChoosenDB.
        /// </summary>
        private void openAnalysisDB()
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                String fullName = openFileDialog1.FileName;

                uxDbPath.Text = fullName;
            }
        }

        /// <summary>
        /// Tries the user's path only when the custom radio is checked and the box is non-empty;
        /// otherwise it uses the default database. A path of only spaces passes the length check,
        /// trims to an empty string and fails File.Exists, so it reports an invalid path and falls
        /// back. switchToDefaultDB either returns true or throws, so every fallback that returns
        /// sets DialogResult to OK.
        /// </summary>
        private void switchToChoosenDB()
        {
            if (uxAnalysisDB.Checked &&
                uxDbPath.Text != null &&
                0 < uxDbPath.Text.Length)
            {
                String fullName = uxDbPath.Text.Trim();

                if (System.IO.File.Exists(fullName))
                {
                    if (CRDAnalysisControler.SwitchToChoosenDB(fullName))
                    {
                        saveFileNameInSettings(fullName);
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        FormHelper.ShowError("Die gewählte Datenbank ist ungültig.\n" +
                                   "Es wird zur Standard-Analysedatenbank umgeschaltet.");

                        if (switchToDefaultDB())
                        {
                            DialogResult = DialogResult.OK;
                        }
                    }
                }
                else
                {
                    FormHelper.ShowError("DB-Path ungültig");

                    if (switchToDefaultDB())
                    {
                        DialogResult = DialogResult.OK;
                    }
                }
            }
            else
            {
                if (switchToDefaultDB())
                    DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Opens the default database and stores its path on success. If opening fails, the
        /// embedded copy is written to that path, and write errors are only logged. One more switch
        /// is then tried, and a second failure throws instead of returning false.
        /// </summary>
        private bool switchToDefaultDB()
        {
            String streamNameDefaultDB = System.IO.Path.Combine(Env.BASE_DIRECTORY, DEFAULT_FILENAME);
            bool ok = CRDAnalysisControler.SwitchToChoosenDB(streamNameDefaultDB);

            if (ok)
            {
                saveFileNameInSettings(streamNameDefaultDB);
                return ok;
            }

            FormHelper.ShowError("Analyse-Datenbank ungültig! Es wird wieder die Standard-AnalyseDantenbank hergestellt.");

            try
            {
                System.IO.Directory.SetCurrentDirectory(Env.BASE_DIRECTORY);

                Logger.Instance.Write("AnalysisDB\tCreating default database: "+streamNameDefaultDB);

                BelvaLor.Utils.SerializationHelper.WriteEmbeddedFile(ChooseAnalysisDbForm.DEFAULT_FILENAME, streamNameDefaultDB);

                Logger.Instance.Write("> Ok.");

            } catch(Exception ex)
            {
                Logger.Instance.Write("> Error, can't copy default-db to targetpath." +
                    System.Environment.NewLine + ex.Message);
            }

            ok = CRDAnalysisControler.SwitchToChoosenDB(streamNameDefaultDB);

            if (ok)
            {
                saveFileNameInSettings(streamNameDefaultDB);
                return ok;
            }

            throw new Exception("Fehler beim Erstellen der Standard-Analyse-Datenbank!");
        }

        /// <summary>
        /// Updates the shared settings object, which init reads on the next load to preselect the
        /// choice.
        /// </summary>
        private void saveFileNameInSettings(
            String fileName)
        {
            SettingsControler.Instance.Settings.AnalysisDbPathName = fileName;
        }

        #region Event Handlers

        private void uxAnalysisDB_CheckedChanged(Object sender, EventArgs e)
        {
            switchItems();
        }

        private void uxDbNew_Click(Object sender, EventArgs e)
        {
            createAnalysisDB();
        }

        private void uxDbPathChoose_Click(Object sender, EventArgs e)
        {
            openAnalysisDB();
        }

        private void uxNext_Click(Object sender, EventArgs e)
        {
            switchToChoosenDB();
        }


        #endregion Event Handlers
    }
}
