/*
 * Shows the request files that ImportRequestController lists, spread over five tabs, and lets the
 * user import them, set them aside, or put them back for processing. OnLoad, RefreshRequests and
 * the Refresh button all call readRequestsIntoForm, which rebuilds every list from the controller.
 * Each row's Tag holds the file's full path. On the requests tab the first column holds the
 * RequestFileType name, and handleRequestFile parses it back to choose which import event to
 * raise. The single uxLater button acts on the selected tab, and each move it starts is followed
 * by a full reload.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using BelvaLor.Controler;
using BelvaLor.Helpers;
using BelvaLor.Definitions;
using BelvaLor.Info;
using BelvaLor.Utils;

namespace BelvaLor.Forms
{
    public partial class HandleRequestFilesForm : Form
    {
        #region enum RequestFileType

        /// <summary>
        /// Member names are written into the Typ column by ToString and read back by
        /// getSelectedRequestFileType, so the column text and these names are the same strings.
        /// </summary>
        private enum RequestFileType
        {
            Hl7,
            Gdt,
            App,
            Xml,
        }

        #endregion

        #region ImportFileEvent

        /// <summary>
        /// handleRequestFile passes one args object to whichever handler it invokes, then reads
        /// e.IsError; if it is false, the form closes.
        /// </summary>
        public delegate void ImportFileEvent(string fullFilename, ImportFileEventArgs e);

        public event ImportFileEvent OnImportHl7File;
        public event ImportFileEvent OnImportGdtFile;
        public event ImportFileEvent OnImportAppFile;
        public event ImportFileEvent OnImportXmlFile;


        #endregion

        #region CTOR

        public HandleRequestFilesForm()
        {
            InitializeComponent();
        }

        #endregion

        #region form-events

        /// <summary>
        /// The lists are filled once the form loads, so they reflect the files present when it is
        /// shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            initTabPages();
            readRequestsIntoForm();
        }

        /// <summary>
        /// Lets code outside the form reload all five lists, for example after files change on
        /// disk.
        /// </summary>
        public void RefreshRequests()
        {
            readRequestsIntoForm();
        }

        #endregion

        #region read request-files into the form


        private void initTabPages()
        {
        }

        /// <summary>
        /// Only the requests list is cleared here, because the typed overload appends; up to four
        /// loads are added to it in order: HL7, GDT, App, then XML.
        /// </summary>
        private void readRequestsIntoForm()
        {
            this.uxListViewRequestFiles.Items.Clear();

            if (Licensing.LicenseController.Licenser.IsHL7)
            {
                //read HL7 files into form
                List<ImportRequestController.FileContentInfo> hl7Files = ImportRequestController.ListHl7Files();
                loadFileDetailsIntoForm(RequestFileType.Hl7, this.uxListViewRequestFiles, hl7Files);
            }

            if (Licensing.LicenseController.Licenser.IsGdt)
            {
                //read GDT files into form
                List<ImportRequestController.FileContentInfo> gdtFiles = ImportRequestController.ListGdtFiles();
                loadFileDetailsIntoForm(RequestFileType.Gdt, this.uxListViewRequestFiles, gdtFiles);
            }

            // The App licence flag controls both the App and the XML listings.
            if (Licensing.LicenseController.Licenser.IsAppImport)
            {
                //read App files into form
                List<ImportRequestController.FileContentInfo> appFiles = ImportRequestController.ListAppFiles();
                loadFileDetailsIntoForm(RequestFileType.App, this.uxListViewRequestFiles, appFiles);

                //read XML files into form
                List<ImportRequestController.FileContentInfo> xmlFiles = ImportRequestController.ListXmlFiles();
                loadFileDetailsIntoForm(RequestFileType.Xml, this.uxListViewRequestFiles, xmlFiles);
            }

            // These four lists are loaded whatever the licence flags are, and the overload clears
            // each one before refilling it.
            List<String> later = ImportRequestController.ListLaterFiles();
            loadFileDetailsIntoForm(this.uxListViewRequestFiles4Later, later);

            List<String> errors = ImportRequestController.ListErrorFiles();
            loadFileDetailsIntoForm(this.uxListViewErrors, errors);

            List<String> archive = ImportRequestController.ListArchiveFiles();
            loadFileDetailsIntoForm(this.uxListViewArchiveFiles, archive);

            List<String> puffer = ImportRequestController.ListPufferdFiles();
            loadFileDetailsIntoForm(this.uxListViewPufferedFiles, puffer);
        }

        /// <summary>
        /// Adds one six-column row per file, in the designer's column order: type, date, name,
        /// birthday, sex, file name. Paths whose file no longer exists are skipped without notice.
        /// The list is not cleared here.
        /// </summary>
        private void loadFileDetailsIntoForm(RequestFileType fileType, ListView view, IEnumerable<ImportRequestController.FileContentInfo> files)
        {
            // The finally block makes sure ResumeLayout runs even if reading a file or adding a
            // row throws.
            view.SuspendLayout();
            try
            {
                foreach (ImportRequestController.FileContentInfo fileInfo in files)
                {
                    FileInfo file = new FileInfo(fileInfo.FullFilename);
                    if (file.Exists)
                    {
                        // The date shown under "Erstellt am" is the file's last write time.
                        String sCreationTime = TimeHelper.ToShortDateTimeString(file.LastWriteTime);
                        ListViewItem item =
                            new ListViewItem(fileType.ToString())
                                {
                                    Tag = fileInfo.FullFilename
                                };
                        item.SubItems.Add(sCreationTime);
                        // A birthday of DateTime.MinValue is taken as having no patient data.
                        // Three blank cells keep the file name in the sixth column.
                        if (fileInfo.Birthday == DateTime.MinValue)
                        {
                            item.SubItems.Add("");
                            item.SubItems.Add("");
                            item.SubItems.Add("");
                        }
                        else
                        {
                            item.SubItems.Add(fileInfo.PatientName);
                            item.SubItems.Add(fileInfo.Birthday.ToShortDateString());
                            // Every value other than SexEnum.Male is shown as "W".
                            item.SubItems.Add(fileInfo.Sex == SexEnum.Male ? "M" : "W");
                        }
                        item.SubItems.Add(file.Name);
                        view.Items.Add(item);
                    }
                }
            }
            finally
            {
                view.ResumeLayout();
            }
        }


        /// <summary>
        /// Builds the two-column rows (date, file name) used by the later, error, archive and
        /// buffered tabs. With doClear left at true, each call replaces the list's contents.
        /// </summary>
        private void loadFileDetailsIntoForm(ListView view, IEnumerable<string> files, bool doClear = true)
        {
            if (doClear)
            {
                view.Items.Clear();
            }

            view.SuspendLayout();
            try
            {
                foreach (String fi in files)
                {
                    FileInfo file = new FileInfo(fi);
                    if (file.Exists)
                    {
                        String sCreationTime = TimeHelper.ToShortDateTimeString(file.LastWriteTime);
                        ListViewItem item =
                            new ListViewItem(sCreationTime)
                                {
                                    Tag = fi
                                };
                        item.SubItems.Add(file.Name);
                        view.Items.Add(item);
                    }
                }
            }
            finally
            {
                view.ResumeLayout();
            }
        }

        #endregion

        #region get selected file

        private void uxListViewHl7Import_DoubleClick(object sender, EventArgs e)
        {
            handleRequestFile();
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is selected. With no selection it returns an
        /// empty string, which callers reject through IsNullOrEmpty or File.Exists.
        /// </summary>
        private String getSelectedFilename(ListView view)
        {
            if (view.SelectedItems.Count > 0)
            {
                return view.SelectedItems[0].Tag as String;
            }
            return String.Empty;
        }

        #endregion

        #region handle error files

        /// <summary>
        /// Double-clicking an error row offers to return that file to processing.
        /// </summary>
        private void listView2_DoubleClick(object sender, EventArgs e)
        {
            moveErrorFileBack();
        }

        /// <summary>
        /// After the user confirms, ImportRequestController.MoveErrorFileBack moves the file and
        /// every list is reloaded, so the file leaves the error tab.
        /// </summary>
        private void moveErrorFileBack()
        {
            String file = getSelectedFilename(this.uxListViewErrors);
            if (String.IsNullOrEmpty(file))
                return;

            if (DialogResult.Yes == FormHelper.ShowQuestion("Wollen Sie die Datei '" + file + "' erneut der Bearbeitung bereitstellen?"))
            {
                ImportRequestController.MoveErrorFileBack(file);
                readRequestsIntoForm();
            }
        }
        #endregion

        #region handle later files

        /// <summary>
        /// Reached only through uxLater while the "Zurückgestellt" tab is selected; the list itself
        /// has no double-click handler.
        /// </summary>
        private void moveLaterFileBack()
        {
            String file = getSelectedFilename(this.uxListViewRequestFiles4Later);
            if (String.IsNullOrEmpty(file))
                return;

            if (DialogResult.Yes == FormHelper.ShowQuestion("Wollen Sie die Datei '" + file + "' erneut der Bearbeitung bereitstellen?"))
            {
                ImportRequestController.MoveLaterToFile(file);
                readRequestsIntoForm();
            }
        }

        #endregion

        #region handle archive files

        /// <summary>
        /// Reached only through uxLater on the archive tab; same confirm, move and reload pattern
        /// as the other tabs.
        /// </summary>
        private void moveArchiveFileBack()
        {
            String file = getSelectedFilename(this.uxListViewArchiveFiles);
            if (String.IsNullOrEmpty(file))
                return;

            if (DialogResult.Yes == FormHelper.ShowQuestion("Wollen Sie die Datei '" + file + "' erneut der Bearbeitung bereitstellen?"))
            {
                ImportRequestController.MoveArchiveToFile(file);
                readRequestsIntoForm();
            }
        }

        #endregion

        #region handle pufffered files

        /// <summary>
        /// Works on all buffered files at once, not on the selected row. It returns without asking
        /// if the controller lists none.
        /// </summary>
        private void movePufferdFilesToDestination()
        {
            if (ImportRequestController.ListPufferdFiles().Count == 0)
                return;
            if (DialogResult.Yes == FormHelper.ShowQuestion("Wollen Sie die zwischengespeicherte Dateien in das Zielverzeichnis verschieben?"))
            {
                // A false result means not every file could be moved. The lists are reloaded
                // anyway, so the files that did move disappear from the tab.
                if (!ImportRequestController.MovePufferdFilesToDestination())
                {
                    FormHelper.ShowError("Nicht alle zwischengespeicherte Dateien konnten verschoben werden.\r\nEvtl. steht das Zielverzeichnis nicht zur Verfügung.");
                }
                readRequestsIntoForm();
            }
        }

        #endregion

        #region handle request file

        private void uxImport_Click(object sender, EventArgs e)
        {
            handleRequestFile();
        }


        /// <summary>
        /// File.Exists returns false for the empty string, so having no selection ends here. The
        /// controller's ExistImportFile check must also pass before any event is raised.
        /// </summary>
        private void handleRequestFile()
        {
            String file = getSelectedFilename(this.uxListViewRequestFiles);
            if (!File.Exists(file))
                return;

            if (!ImportRequestController.ExistImportFile(file))
                return;

            RequestFileType? fileType = getSelectedRequestFileType(this.uxListViewRequestFiles);
            ImportFileEventArgs e = new ImportFileEventArgs();
            if (fileType != null)
            {
                // Only the event that matches the row's type fires, and a type with no subscriber
                // does nothing.
                switch (fileType.GetValueOrDefault())
                {
                    case RequestFileType.Hl7:
                        OnImportHl7File?.Invoke(file, e);
                        break;
                    case RequestFileType.Gdt:
                        OnImportGdtFile?.Invoke(file, e);
                        break;
                    case RequestFileType.App:
                        OnImportAppFile?.Invoke(file, e);
                        break;
                    case RequestFileType.Xml:
                        OnImportXmlFile?.Invoke(file, e);
                        break;
                }
            }

            // The form stays open only if a handler set IsError, so the user can pick another
            // file.
            if (!e.IsError)
                Close();
        }

        /// <summary>
        /// Parses the first column's text, which loadFileDetailsIntoForm set from
        /// RequestFileType.ToString. Returns null when nothing is selected.
        /// </summary>
        private RequestFileType? getSelectedRequestFileType(ListView view)
        {
            if (view.SelectedItems.Count > 0)
            {
                return view.SelectedItems[0].Text.ToEnum<RequestFileType>();
            }
            return null;
        }

        #endregion


        /// <summary>
        /// One button serves every tab. On the requests tab it sets a file aside, and on the other
        /// tabs it brings files back; its caption is switched in tabControl1_SelectedIndexChanged.
        /// </summary>
        private void uxLater_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == uxPageRequests)
            {
                moveToLaterOrBack();
            }
            else if (tabControl1.SelectedTab == uxPageLater)
            {
                moveLaterFileBack();
            }
            else if (tabControl1.SelectedTab == uxPageError)
            {
                moveErrorFileBack();
            }
            else if (tabControl1.SelectedTab == uxPageArchive)
            {
                moveArchiveFileBack();
            }
            else if (tabControl1.SelectedTab == uxPagePufferd)
            {
                movePufferdFilesToDestination();
            }
        }

        /// <summary>
        /// Uses the same existence checks as handleRequestFile, then asks for confirmation before
        /// ImportRequestController.MoveFileToLater. The reload then shows the file on the later
        /// tab.
        /// </summary>
        private void moveToLaterOrBack()
        {
            String file = getSelectedFilename(this.uxListViewRequestFiles);
            if (!File.Exists(file))
                return;

            if (!ImportRequestController.ExistImportFile(file))
                return;

            if (DialogResult.Yes == FormHelper.ShowQuestion("Wollen Sie die Datei '" + file + "' wirklich zurückstellen?"))
            {
                ImportRequestController.MoveFileToLater(file);
                readRequestsIntoForm();
            }
        }

        /// <summary>
        /// Import only makes sense for request files, so it is disabled on every other tab. The
        /// designer's starting state (tab 0, Import enabled, "Zurückstellen") matches what this
        /// handler sets for the requests tab.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == uxPageRequests)
            {
                uxImport.Enabled = true;
                uxLater.Text = "Zurückstellen";
            }
            else
            {
                uxImport.Enabled = false;
                uxLater.Text = "Bereitstellen";
            }
        }

        /// <summary>
        /// Re-reads every list so files added or removed by other processes show up.
        /// </summary>
        private void uxRefresh_Click(object sender, EventArgs e)
        {
            readRequestsIntoForm();
        }
    }
}
