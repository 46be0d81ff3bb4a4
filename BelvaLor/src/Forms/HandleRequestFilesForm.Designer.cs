namespace BelvaLor.Forms
{
    partial class HandleRequestFilesForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uxCancel = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.uxPageRequests = new System.Windows.Forms.TabPage();
            this.uxListViewRequestFiles = new System.Windows.Forms.ListView();
            this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader10 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader11 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader9 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.uxPageError = new System.Windows.Forms.TabPage();
            this.uxListViewErrors = new System.Windows.Forms.ListView();
            this.columnHeader3 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader4 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.uxPageLater = new System.Windows.Forms.TabPage();
            this.uxListViewRequestFiles4Later = new System.Windows.Forms.ListView();
            this.columnHeader5 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader6 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.uxPageArchive = new System.Windows.Forms.TabPage();
            this.uxListViewArchiveFiles = new System.Windows.Forms.ListView();
            this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader12 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.uxImport = new System.Windows.Forms.Button();
            this.uxLater = new System.Windows.Forms.Button();
            this.uxRefresh = new System.Windows.Forms.Button();
            this.uxPagePufferd = new System.Windows.Forms.TabPage();
            this.uxListViewPufferedFiles = new System.Windows.Forms.ListView();
            this.columnHeader13 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader14 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.tabControl1.SuspendLayout();
            this.uxPageRequests.SuspendLayout();
            this.uxPageError.SuspendLayout();
            this.uxPageLater.SuspendLayout();
            this.uxPageArchive.SuspendLayout();
            this.uxPagePufferd.SuspendLayout();
            this.SuspendLayout();
            // 
            // uxCancel
            // 
            this.uxCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uxCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.uxCancel.Location = new System.Drawing.Point(693, 523);
            this.uxCancel.Name = "uxCancel";
            this.uxCancel.Size = new System.Drawing.Size(75, 23);
            this.uxCancel.TabIndex = 0;
            this.uxCancel.Text = "Schließen";
            this.uxCancel.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.uxPageRequests);
            this.tabControl1.Controls.Add(this.uxPageError);
            this.tabControl1.Controls.Add(this.uxPageLater);
            this.tabControl1.Controls.Add(this.uxPageArchive);
            this.tabControl1.Controls.Add(this.uxPagePufferd);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(760, 467);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // uxPageRequests
            // 
            this.uxPageRequests.Controls.Add(this.uxListViewRequestFiles);
            this.uxPageRequests.Location = new System.Drawing.Point(4, 22);
            this.uxPageRequests.Name = "uxPageRequests";
            this.uxPageRequests.Padding = new System.Windows.Forms.Padding(3);
            this.uxPageRequests.Size = new System.Drawing.Size(752, 441);
            this.uxPageRequests.TabIndex = 0;
            this.uxPageRequests.Text = "Anfragen";
            this.uxPageRequests.UseVisualStyleBackColor = true;
            // 
            // uxListViewRequestFiles
            // 
            this.uxListViewRequestFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader10,
            this.columnHeader11,
            this.columnHeader9});
            this.uxListViewRequestFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxListViewRequestFiles.FullRowSelect = true;
            this.uxListViewRequestFiles.HideSelection = false;
            this.uxListViewRequestFiles.Location = new System.Drawing.Point(3, 3);
            this.uxListViewRequestFiles.MultiSelect = false;
            this.uxListViewRequestFiles.Name = "uxListViewRequestFiles";
            this.uxListViewRequestFiles.Size = new System.Drawing.Size(746, 435);
            this.uxListViewRequestFiles.TabIndex = 0;
            this.uxListViewRequestFiles.UseCompatibleStateImageBehavior = false;
            this.uxListViewRequestFiles.View = System.Windows.Forms.View.Details;
            this.uxListViewRequestFiles.DoubleClick += new System.EventHandler(this.uxListViewHl7Import_DoubleClick);
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Typ";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Erstellt am";
            this.columnHeader1.Width = 110;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Name";
            this.columnHeader2.Width = 200;
            // 
            // columnHeader10
            // 
            this.columnHeader10.Text = "Geb.-Datum";
            this.columnHeader10.Width = 80;
            // 
            // columnHeader11
            // 
            this.columnHeader11.Text = "Geschlecht";
            this.columnHeader11.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeader11.Width = 40;
            // 
            // columnHeader9
            // 
            this.columnHeader9.Text = "Dateiname";
            this.columnHeader9.Width = 240;
            // 
            // uxPageError
            // 
            this.uxPageError.Controls.Add(this.uxListViewErrors);
            this.uxPageError.Location = new System.Drawing.Point(4, 22);
            this.uxPageError.Name = "uxPageError";
            this.uxPageError.Padding = new System.Windows.Forms.Padding(3);
            this.uxPageError.Size = new System.Drawing.Size(752, 441);
            this.uxPageError.TabIndex = 1;
            this.uxPageError.Text = "Fehlerdateien";
            this.uxPageError.UseVisualStyleBackColor = true;
            // 
            // uxListViewErrors
            // 
            this.uxListViewErrors.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.uxListViewErrors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxListViewErrors.FullRowSelect = true;
            this.uxListViewErrors.HideSelection = false;
            this.uxListViewErrors.Location = new System.Drawing.Point(3, 3);
            this.uxListViewErrors.MultiSelect = false;
            this.uxListViewErrors.Name = "uxListViewErrors";
            this.uxListViewErrors.Size = new System.Drawing.Size(746, 435);
            this.uxListViewErrors.TabIndex = 1;
            this.uxListViewErrors.UseCompatibleStateImageBehavior = false;
            this.uxListViewErrors.View = System.Windows.Forms.View.Details;
            this.uxListViewErrors.DoubleClick += new System.EventHandler(this.listView2_DoubleClick);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Erstellt am";
            this.columnHeader3.Width = 110;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Dateiname";
            this.columnHeader4.Width = 300;
            // 
            // uxPageLater
            // 
            this.uxPageLater.Controls.Add(this.uxListViewRequestFiles4Later);
            this.uxPageLater.Location = new System.Drawing.Point(4, 22);
            this.uxPageLater.Name = "uxPageLater";
            this.uxPageLater.Padding = new System.Windows.Forms.Padding(3);
            this.uxPageLater.Size = new System.Drawing.Size(752, 441);
            this.uxPageLater.TabIndex = 2;
            this.uxPageLater.Text = "Zurückgestellt";
            this.uxPageLater.UseVisualStyleBackColor = true;
            // 
            // uxListViewRequestFiles4Later
            // 
            this.uxListViewRequestFiles4Later.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader5,
            this.columnHeader6});
            this.uxListViewRequestFiles4Later.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxListViewRequestFiles4Later.FullRowSelect = true;
            this.uxListViewRequestFiles4Later.HideSelection = false;
            this.uxListViewRequestFiles4Later.Location = new System.Drawing.Point(3, 3);
            this.uxListViewRequestFiles4Later.MultiSelect = false;
            this.uxListViewRequestFiles4Later.Name = "uxListViewRequestFiles4Later";
            this.uxListViewRequestFiles4Later.Size = new System.Drawing.Size(746, 435);
            this.uxListViewRequestFiles4Later.TabIndex = 2;
            this.uxListViewRequestFiles4Later.UseCompatibleStateImageBehavior = false;
            this.uxListViewRequestFiles4Later.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Erstellt am";
            this.columnHeader5.Width = 110;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Dateiname";
            this.columnHeader6.Width = 300;
            // 
            // uxPageArchive
            // 
            this.uxPageArchive.Controls.Add(this.uxListViewArchiveFiles);
            this.uxPageArchive.Location = new System.Drawing.Point(4, 22);
            this.uxPageArchive.Name = "uxPageArchive";
            this.uxPageArchive.Padding = new System.Windows.Forms.Padding(3);
            this.uxPageArchive.Size = new System.Drawing.Size(752, 441);
            this.uxPageArchive.TabIndex = 3;
            this.uxPageArchive.Text = "Archiv";
            this.uxPageArchive.UseVisualStyleBackColor = true;
            // 
            // uxListViewArchiveFiles
            // 
            this.uxListViewArchiveFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader8,
            this.columnHeader12});
            this.uxListViewArchiveFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxListViewArchiveFiles.FullRowSelect = true;
            this.uxListViewArchiveFiles.HideSelection = false;
            this.uxListViewArchiveFiles.Location = new System.Drawing.Point(3, 3);
            this.uxListViewArchiveFiles.MultiSelect = false;
            this.uxListViewArchiveFiles.Name = "uxListViewArchiveFiles";
            this.uxListViewArchiveFiles.Size = new System.Drawing.Size(746, 435);
            this.uxListViewArchiveFiles.TabIndex = 3;
            this.uxListViewArchiveFiles.UseCompatibleStateImageBehavior = false;
            this.uxListViewArchiveFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Erstellt am";
            this.columnHeader8.Width = 110;
            // 
            // columnHeader12
            // 
            this.columnHeader12.Text = "Dateiname";
            this.columnHeader12.Width = 300;
            // 
            // uxImport
            // 
            this.uxImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uxImport.Location = new System.Drawing.Point(612, 523);
            this.uxImport.Name = "uxImport";
            this.uxImport.Size = new System.Drawing.Size(75, 23);
            this.uxImport.TabIndex = 0;
            this.uxImport.Text = "Importieren";
            this.uxImport.UseVisualStyleBackColor = true;
            this.uxImport.Click += new System.EventHandler(this.uxImport_Click);
            // 
            // uxLater
            // 
            this.uxLater.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uxLater.Location = new System.Drawing.Point(512, 523);
            this.uxLater.Name = "uxLater";
            this.uxLater.Size = new System.Drawing.Size(94, 23);
            this.uxLater.TabIndex = 0;
            this.uxLater.Text = "Zurückstellen";
            this.uxLater.UseVisualStyleBackColor = true;
            this.uxLater.Click += new System.EventHandler(this.uxLater_Click);
            // 
            // uxRefresh
            // 
            this.uxRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.uxRefresh.Location = new System.Drawing.Point(19, 523);
            this.uxRefresh.Name = "uxRefresh";
            this.uxRefresh.Size = new System.Drawing.Size(94, 23);
            this.uxRefresh.TabIndex = 0;
            this.uxRefresh.Text = "Refresh";
            this.uxRefresh.UseVisualStyleBackColor = true;
            this.uxRefresh.Click += new System.EventHandler(this.uxRefresh_Click);
            // 
            // uxPagePufferd
            // 
            this.uxPagePufferd.Controls.Add(this.uxListViewPufferedFiles);
            this.uxPagePufferd.Location = new System.Drawing.Point(4, 22);
            this.uxPagePufferd.Name = "uxPagePufferd";
            this.uxPagePufferd.Padding = new System.Windows.Forms.Padding(3);
            this.uxPagePufferd.Size = new System.Drawing.Size(752, 441);
            this.uxPagePufferd.TabIndex = 4;
            this.uxPagePufferd.Text = "Zwischengespeichert";
            this.uxPagePufferd.UseVisualStyleBackColor = true;
            // 
            // uxListViewPufferedFiles
            // 
            this.uxListViewPufferedFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader13,
            this.columnHeader14});
            this.uxListViewPufferedFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxListViewPufferedFiles.FullRowSelect = true;
            this.uxListViewPufferedFiles.HideSelection = false;
            this.uxListViewPufferedFiles.Location = new System.Drawing.Point(3, 3);
            this.uxListViewPufferedFiles.MultiSelect = false;
            this.uxListViewPufferedFiles.Name = "uxListViewPufferedFiles";
            this.uxListViewPufferedFiles.Size = new System.Drawing.Size(746, 435);
            this.uxListViewPufferedFiles.TabIndex = 4;
            this.uxListViewPufferedFiles.UseCompatibleStateImageBehavior = false;
            this.uxListViewPufferedFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader13
            // 
            this.columnHeader13.Text = "Erstellt am";
            this.columnHeader13.Width = 110;
            // 
            // columnHeader14
            // 
            this.columnHeader14.Text = "Dateiname";
            this.columnHeader14.Width = 300;
            // 
            // HandleRequestFilesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.uxCancel;
            this.ClientSize = new System.Drawing.Size(784, 558);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.uxRefresh);
            this.Controls.Add(this.uxLater);
            this.Controls.Add(this.uxImport);
            this.Controls.Add(this.uxCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HandleRequestFilesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Anforderungsdateien";
            this.tabControl1.ResumeLayout(false);
            this.uxPageRequests.ResumeLayout(false);
            this.uxPageError.ResumeLayout(false);
            this.uxPageLater.ResumeLayout(false);
            this.uxPageArchive.ResumeLayout(false);
            this.uxPagePufferd.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button uxCancel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage uxPageRequests;
        private System.Windows.Forms.TabPage uxPageError;
        private System.Windows.Forms.ListView uxListViewRequestFiles;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ListView uxListViewErrors;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.Button uxImport;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.TabPage uxPageLater;
        private System.Windows.Forms.Button uxLater;
        private System.Windows.Forms.ListView uxListViewRequestFiles4Later;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.Button uxRefresh;
        private System.Windows.Forms.TabPage uxPageArchive;
        private System.Windows.Forms.ListView uxListViewArchiveFiles;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.TabPage uxPagePufferd;
        private System.Windows.Forms.ListView uxListViewPufferedFiles;
        private System.Windows.Forms.ColumnHeader columnHeader13;
        private System.Windows.Forms.ColumnHeader columnHeader14;

    }
}
