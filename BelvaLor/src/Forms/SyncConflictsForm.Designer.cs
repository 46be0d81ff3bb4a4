namespace BelvaLor.Forms
{
	partial class SyncConflictsForm
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncConflictsForm));
			this.panel1 = new System.Windows.Forms.Panel();
			this.uxLastSyncDirection = new System.Windows.Forms.TextBox();
			this.uxLastSyncDate = new System.Windows.Forms.TextBox();
			this.uxLastSyncDB = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.uxMesssage = new System.Windows.Forms.Label();
			this.uxPatients = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.uxCancel = new System.Windows.Forms.Button();
			this.uxSync = new System.Windows.Forms.Button();
			this.uxSaveAndClose = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.uxLastSyncDirection);
			this.panel1.Controls.Add(this.uxLastSyncDate);
			this.panel1.Controls.Add(this.uxLastSyncDB);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.uxMesssage);
			this.panel1.Controls.Add(this.uxPatients);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(590, 413);
			this.panel1.TabIndex = 7;
			// 
			// uxLastSyncDirection
			// 
			this.uxLastSyncDirection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.uxLastSyncDirection.Location = new System.Drawing.Point(170, 58);
			this.uxLastSyncDirection.Name = "uxLastSyncDirection";
			this.uxLastSyncDirection.ReadOnly = true;
			this.uxLastSyncDirection.Size = new System.Drawing.Size(408, 20);
			this.uxLastSyncDirection.TabIndex = 14;
			// 
			// uxLastSyncDate
			// 
			this.uxLastSyncDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.uxLastSyncDate.Location = new System.Drawing.Point(170, 6);
			this.uxLastSyncDate.Name = "uxLastSyncDate";
			this.uxLastSyncDate.ReadOnly = true;
			this.uxLastSyncDate.Size = new System.Drawing.Size(408, 20);
			this.uxLastSyncDate.TabIndex = 14;
			// 
			// uxLastSyncDB
			// 
			this.uxLastSyncDB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.uxLastSyncDB.Location = new System.Drawing.Point(170, 32);
			this.uxLastSyncDB.Name = "uxLastSyncDB";
			this.uxLastSyncDB.ReadOnly = true;
			this.uxLastSyncDB.Size = new System.Drawing.Size(408, 20);
			this.uxLastSyncDB.TabIndex = 14;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(13, 61);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(134, 13);
			this.label2.TabIndex = 13;
			this.label2.Text = "Synchronisierungsrichtung:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(13, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(126, 13);
			this.label3.TabIndex = 12;
			this.label3.Text = "Letzte Sync-Bearbeitung:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 35);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(145, 13);
			this.label1.TabIndex = 12;
			this.label1.Text = "Pfad zur Remote-Datenbank:";
			// 
			// uxMesssage
			// 
			this.uxMesssage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.uxMesssage.Location = new System.Drawing.Point(13, 90);
			this.uxMesssage.Name = "uxMesssage";
			this.uxMesssage.Size = new System.Drawing.Size(556, 30);
			this.uxMesssage.TabIndex = 11;
			this.uxMesssage.Text = "Folgende Patienten konnten nicht synchronisiert werden. \r\nPatient bitte \"doppelklicken\", um den Konflikt zu lösen!";
			// 
			// uxPatients
			// 
			this.uxPatients.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.uxPatients.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2,
			this.columnHeader3});
			this.uxPatients.FullRowSelect = true;
			this.uxPatients.Location = new System.Drawing.Point(12, 130);
			this.uxPatients.Name = "uxPatients";
			this.uxPatients.Size = new System.Drawing.Size(557, 267);
			this.uxPatients.TabIndex = 0;
			this.uxPatients.UseCompatibleStateImageBehavior = false;
			this.uxPatients.View = System.Windows.Forms.View.Details;
			this.uxPatients.DoubleClick += new System.EventHandler(this.uxPatients_DoubleClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "#";
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Name";
			this.columnHeader2.Width = 250;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Status";
			this.columnHeader3.Width = 200;
			// 
			// uxCancel
			// 
			this.uxCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uxCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uxCancel.Location = new System.Drawing.Point(144, 419);
			this.uxCancel.Name = "uxCancel";
			this.uxCancel.Size = new System.Drawing.Size(126, 23);
			this.uxCancel.TabIndex = 8;
			this.uxCancel.Text = "Abbrechen";
			this.uxCancel.UseVisualStyleBackColor = true;
			// 
			// uxSync
			// 
			this.uxSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uxSync.Location = new System.Drawing.Point(443, 419);
			this.uxSync.Name = "uxSync";
			this.uxSync.Size = new System.Drawing.Size(126, 23);
			this.uxSync.TabIndex = 9;
			this.uxSync.Text = "Synchronisieren";
			this.uxSync.UseVisualStyleBackColor = true;
			this.uxSync.Click += new System.EventHandler(this.uxSync_Click);
			// 
			// uxSaveAndClose
			// 
			this.uxSaveAndClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uxSaveAndClose.Location = new System.Drawing.Point(276, 419);
			this.uxSaveAndClose.Name = "uxSaveAndClose";
			this.uxSaveAndClose.Size = new System.Drawing.Size(161, 23);
			this.uxSaveAndClose.TabIndex = 9;
			this.uxSaveAndClose.Text = "Speichern und Schliessen";
			this.uxSaveAndClose.UseVisualStyleBackColor = true;
			this.uxSaveAndClose.Click += new System.EventHandler(this.uxSaveAndClose_Click);
			// 
			// SyncConflictsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(590, 454);
			this.ControlBox = false;
			this.Controls.Add(this.uxSaveAndClose);
			this.Controls.Add(this.uxSync);
			this.Controls.Add(this.uxCancel);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "SyncConflictsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Sync-Konflikte";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SyncConflictsForm_FormClosing);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button uxCancel;
		private System.Windows.Forms.ListView uxPatients;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Label uxMesssage;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.Button uxSync;
		private System.Windows.Forms.Button uxSaveAndClose;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox uxLastSyncDirection;
		private System.Windows.Forms.TextBox uxLastSyncDB;
		private System.Windows.Forms.TextBox uxLastSyncDate;
		private System.Windows.Forms.Label label3;
	}
}
