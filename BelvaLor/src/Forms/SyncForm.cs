/*
 * Runs a database synchronisation against a user-chosen server and shows its progress. On first
 * show, checkLastSyncDate asks how to handle a missing last-sync date and may cancel the dialog.
 * Both sync buttons write a start date into the shared settings, build a SyncControler, hook its
 * count and message events into the log text box, and run DoSync on the UI thread. On success they
 * store the current time as LastSync and close with OK. Closing the form saves the server address
 * and closes the AccessDB connection.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.ServiceModel;
using System.Globalization;
using System.IO;
using System.Xml;

using BelvaLor.BaseForms;
using BelvaLor.Controler.Sync;
using BelvaLor.Helpers;
using BelvaLor.Kernel.Settings;
using BelvaLor.Core.Logging;
using BelvaLor.Utils;
using BelvaLor.Classes;
using BelvaLor.Definitions;

namespace BelvaLor.Forms
{
	/// <summary>
	/// Provides a sync form.
	/// </summary>
	public partial class SyncForm : BaseForm
  {
    #region members
    /// <summary>
    /// Running total of records reported by OnRecordsCountedEvent; it is never reset, so it keeps
    /// adding up across repeated sync runs in one form instance.
    /// </summary>
    int _totalCount = 0;
    private System.ComponentModel.IContainer components=null;
    #region controls
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button uxSync;
    private System.Windows.Forms.Button uxCompleteSync;
    private System.Windows.Forms.Button uxCancel;
    private System.Windows.Forms.Button uxDefault;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.ComboBox uxServerAddress;
    private System.Windows.Forms.TextBox textBox1;
    private System.Windows.Forms.RadioButton uxReceive;
    private System.Windows.Forms.RadioButton uxSendReceive;
    private System.Windows.Forms.RadioButton uxSend;
    private System.Windows.Forms.DateTimePicker uxLastSync;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button uxLoadConflictFile;
    #endregion
    /// <summary>
    /// Read only by the record-count message; nothing in this form assigns it, so it stays
    /// Bidirectional.
    /// </summary>
    public FileSyncDirectionEnum FileSyncDirection { get; private set; } = FileSyncDirectionEnum.Bidirectional;

    public string ServerAddress
    {
      get { return uxServerAddress.Text.Trim(); }
    }

    /// <summary>
    /// Replaced by the controller's list after each successful sync; SyncFailures returns this same
    /// list object.
    /// </summary>
    List<SyncFailure> _syncFailures = new List<SyncFailure>();
    public List<SyncFailure> SyncFailures
    {
      get { return _syncFailures; }
    }
    #endregion

    #region construction
    /// <summary>
    /// Initialisiert eine neue Instanz der Klasse SyncForm.
    /// </summary>
    public SyncForm(TALManager.CTALManager talm)
      : base(talm)
    {
      InitializeComponent();
      // Overrides the designer's fixed German format with the current culture's short date plus
      // long time pattern, so en-US shows for example "M/d/yyyy h:mm:ss tt".
      uxLastSync.CustomFormat = string.Format("{0} {1}", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern);
      // Placeholder only; OnShown replaces it with the stored LastSync via checkLastSyncDate.
      uxLastSync.Value = DateTime.Now;
    }
    #endregion

    #region methods
    public override void Translate()
    {
      base.Translate();
      this.Text = getText("Synchronisieren");
      label1.Text = getText("Server");
      uxDefault.Text = getText("Standardeinstellung");
      uxCompleteSync.Text = getText("KomplettSynchronisieren");
      uxSync.Text = getText("ÄnderungenSynchronisieren");
      uxCancel.Text = getText("Close");
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      loadSettingsToForm();
      enableLoadConflictsFile();
    }

    protected override void OnShown(EventArgs e)
    {
      base.OnShown(e);
      // Cancelling the first-sync question sets DialogResult, which closes the modal dialog right
      // after it appears.
      if (!checkLastSyncDate())
      {        
        DialogResult = DialogResult.Cancel;
        return;
      }
    }

    /// <summary>
    /// Returns false only when there is no stored sync date and the user picks Cancel. Yes stores 1
    /// Jan 1980 so every record counts as changed. No stores the current time. In both cases the
    /// picker then shows the stored date.
    /// </summary>
    private bool checkLastSyncDate()
    {
      // Zero ticks means no sync date has ever been stored.
      long ticks = SettingsControler.Instance.Settings.LastSync;
      if (ticks == 0)
      {
        string text = string.Format(@"Dies ist die erste Synchronisierung.{0}{0}Wenn Ihre Daten mit dem Server bereits übereinstimmen, wählen Sie 'Nein'!{0}Möchten Sie komplett synchronisieren?", Environment.NewLine);
        DialogResult result = FormHelper.ShowQuestion(this, text, FormHelper.C_APP_NAME, MessageBoxButtons.YesNoCancel);
        DateTime lastSyncDate= DateTime.Now;
        if (DialogResult.No != result)
        {
          if(DialogResult.Yes == result)
            lastSyncDate = new DateTime(1980, 1, 1);
          else
            return false;
        }
        SettingsControler.Instance.Settings.LastSync = lastSyncDate.Ticks;
        ticks = lastSyncDate.Ticks;
      }
      uxLastSync.Value = new DateTime(ticks);    
      return true;
    }

    /// <summary>
    /// The trimmed server address is saved even when the dialog was cancelled.
    /// </summary>
    protected override void OnClosed(EventArgs e)
    {   
			base.OnClosed(e);
      SettingsControler.Instance.Settings.SyncServer = uxServerAddress.Text.Trim();
      AccessDB.CloseConnection();
    }

    private void enableLoadConflictsFile()
    {
      // The button is only ever enabled here, never disabled; the designer also keeps it hidden.
      if (File.Exists(SyncConflictsForm.CONFLICTS_FILE_NAME))
        uxLoadConflictFile.Enabled = true;
    }

    private void loadSettingsToForm()
    {
      uxServerAddress.Items.Clear();
      uxServerAddress.Items.Add(SettingsControler.Instance.Settings.MruSyncServer.File1);
      uxServerAddress.Items.Add(SettingsControler.Instance.Settings.MruSyncServer.File2);
      uxServerAddress.Items.Add(SettingsControler.Instance.Settings.MruSyncServer.File3);
      uxServerAddress.Items.Add(SettingsControler.Instance.Settings.MruSyncServer.File4);
      uxServerAddress.Text = SettingsControler.Instance.Settings.SyncServer;	
      string lastSyncDirection = SettingsControler.Instance.Settings.LastSyncDirection;
      FileSyncDirectionEnum direction = FileSyncDirectionEnum.Bidirectional;
      // An empty stored direction keeps Bidirectional; any parsed value that matches no case falls
      // to the default branch.
      if (!string.IsNullOrEmpty(lastSyncDirection))
      {
        direction = (FileSyncDirectionEnum)EnumUtil.ToEnum<FileSyncDirectionEnum>(lastSyncDirection);
      }

      switch (direction)
      {
        case FileSyncDirectionEnum.Send:
          uxSend.Checked = true;
          break;
        case FileSyncDirectionEnum.Receive:
          uxReceive.Checked = true;
          break;
        case FileSyncDirectionEnum.Bidirectional:
        default:
          uxSendReceive.Checked = true;
          break;
      }
    }

    private void uxSync_Click(object sender, EventArgs e)
    {
      Cursor = Cursors.WaitCursor;
      try
      {
        // The picker's date is stored before DoSync, so a changed date takes effect for this run.
        // If the sync fails, this date stays in the settings.
        SettingsControler.Instance.Settings.LastSync = uxLastSync.Value.Ticks;
        FileSyncDirectionEnum direction = getSyncDirection();
        SyncControler controler = new SyncControler(ServerAddress, direction);
        controler.OnRecordsCountedEvent += SyncControler_OnRecordsCountedEvent;
        controler.OnMessageEvent += SyncControler_OnMessageEvent;
        controler.DoSync();
        _syncFailures = controler.SyncFailures;
        // Only reached when DoSync returns without throwing, so a failed run never advances
        // LastSync to now.
        SettingsControler.Instance.Settings.LastSync = DateTime.Now.Ticks;        
        FormHelper.ShowInfo(this, getText("READY"));
        DialogResult = DialogResult.OK;
        return;
      }
      catch (FaultException ex)
      {
        // A server fault carries its text in an XML detail element when present; the log gets that
        // text, while the user sees a fixed German message.
        System.ServiceModel.Channels.MessageFault fault = ex.CreateMessageFault();
        string text = fault.HasDetail ? fault.GetDetail<XmlElement>().InnerText : ex.Message;
        Logger.Instance.Write(text);
        FormHelper.ShowError(this, "Synchronisierungsfehler auf Server aufgetreten.");
        return;
      }
      catch (Exception ex)
      {
        Logger.Instance.Write("Synchronisierungsfehler", ex);
        FormHelper.ShowError(this, ex.Message);
        return;
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    private void SyncControler_OnMessageEvent(object sender, EventArgs e)
    {
      // The controller passes the message text as the sender; a non-string or empty sender is
      // ignored.
      string msg = sender as string;
      if(!string.IsNullOrEmpty(msg))
        showMessage(msg);
    }

    private void uxCompleteSync_Click(object sender, EventArgs e)
    {
      if (FormHelper.ShowQuestion(string.Format(getText("SyncProzessKannLangeDauernFortsetzen"), Environment.NewLine)) == DialogResult.No)
        return;

      Cursor = Cursors.WaitCursor;
      try
      {
        // Resetting the start date to 1980 makes this a full sync. It is written to settings
        // before DoSync and stays there if the run throws.
        DateTime lastSync = new DateTime(1980, 1, 1);
        SettingsControler.Instance.Settings.LastSync = lastSync.Ticks;
        FileSyncDirectionEnum direction = getSyncDirection();
        SyncControler controler = new SyncControler(uxServerAddress.Text.Trim(), direction);
        controler.OnRecordsCountedEvent += SyncControler_OnRecordsCountedEvent;
        controler.OnMessageEvent += SyncControler_OnMessageEvent;
        controler.DoSync();
        _syncFailures = controler.SyncFailures;
        SettingsControler.Instance.Settings.LastSync = DateTime.Now.Ticks;        
        FormHelper.ShowInfo(this, getText("READY"));
        DialogResult = DialogResult.OK;
        return;
      }
      catch (Exception ex)
      {
        // Unlike the changes-only sync, errors here are not logged and no fault detail is read;
        // the innermost exception's message is shown.
        FormHelper.ShowError(this, ex.GetBaseException().Message);
        return;
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    /// <summary>
    /// Always Bidirectional, whatever radio button loadSettingsToForm checked.
    /// </summary>
    private FileSyncDirectionEnum getSyncDirection()
    {
      FileSyncDirectionEnum direction = FileSyncDirectionEnum.Bidirectional;
      return direction;
    }

    private void SyncControler_OnRecordsCountedEvent(object sender, EventArgs e)
    {
      // The sender carries the count. Events of 120 and then 30 accumulate to 150 and print "150
      // Datensätze zum Senden/Empfangen", with N0 adding culture group separators, for example
      // 1.234 in German.
      _totalCount += sender.ToInt();
      string txt = "Senden/Empfangen";
      if (FileSyncDirectionEnum.Send == FileSyncDirection)
      {
        txt = "Senden";
      }
      else if (FileSyncDirectionEnum.Bidirectional == FileSyncDirection)
      {
        txt = "Senden/Empfangen";
      }
      else if (FileSyncDirectionEnum.Receive == FileSyncDirection)
      {
        txt = "Empfangen";
      }
      showMessage(string.Format("{0:N0} Datensätze zum {1}", _totalCount, txt));
    }

    private void uxDefault_Click(object sender, EventArgs e)
    {
      // Fills in a fixed local endpoint; it is persisted only when the form closes.
      uxServerAddress.Text = "net.tcp://localhost:28000/CALNEVIASync";
    }

    private void clearMessages()
    {
      textBox1.Threadsafe(p => { p.Text = ""; });
      Application.DoEvents();
      return;            
    }

    private void showMessage(string msg)
    {
      // New lines are prepended, so the newest message is on top. DoEvents lets the box repaint
      // while DoSync blocks the UI thread.
      textBox1.Threadsafe(p => {
        p.Text = msg + Environment.NewLine + p.Text;
        Application.DoEvents();
      });
      return;      
    }

    private void uxLoadConflictFile_Click(object sender, EventArgs e)
    {
      loadConflictsFile();
    }

    private void loadConflictsFile()
    {
      // The form is hidden while the conflicts dialog is modal, then shown and closed in finally,
      // even if loading throws.
      Visible = false;
      try
			{
				using(SyncConflictsForm form= new SyncConflictsForm(_talm))
				{
					form.LoadConflictsFile();
					form.ShowDialog();
				}
			}
      finally
      {
        Visible = true;
        Close();
      }
    }
    #endregion     

    #region private methods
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
		#endregion
	}
  #region windows form code
  partial class SyncForm
  {
    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.uxSync = new System.Windows.Forms.Button();
      this.uxCompleteSync = new System.Windows.Forms.Button();
      this.uxCancel = new System.Windows.Forms.Button();
      this.uxDefault = new System.Windows.Forms.Button();
      this.panel1 = new System.Windows.Forms.Panel();
      this.uxLastSync = new System.Windows.Forms.DateTimePicker();
      this.uxReceive = new System.Windows.Forms.RadioButton();
      this.uxSendReceive = new System.Windows.Forms.RadioButton();
      this.uxSend = new System.Windows.Forms.RadioButton();
      this.textBox1 = new System.Windows.Forms.TextBox();
      this.uxServerAddress = new System.Windows.Forms.ComboBox();
      this.label2 = new System.Windows.Forms.Label();
      this.uxLoadConflictFile = new System.Windows.Forms.Button();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(20, 29);
      this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(55, 20);
      this.label1.TabIndex = 1;
      this.label1.Text = "Server";
      // 
      // uxSync
      // 
      this.uxSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.uxSync.Location = new System.Drawing.Point(429, 209);
      this.uxSync.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.uxSync.Name = "uxSync";
      this.uxSync.Size = new System.Drawing.Size(189, 66);
      this.uxSync.TabIndex = 2;
      this.uxSync.Text = "Änderungen Synchronisieren";
      this.uxSync.UseVisualStyleBackColor = true;
      this.uxSync.Click += new System.EventHandler(this.uxSync_Click);
      // 
      // uxCompleteSync
      // 
      this.uxCompleteSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.uxCompleteSync.Location = new System.Drawing.Point(429, 134);
      this.uxCompleteSync.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.uxCompleteSync.Name = "uxCompleteSync";
      this.uxCompleteSync.Size = new System.Drawing.Size(189, 66);
      this.uxCompleteSync.TabIndex = 2;
      this.uxCompleteSync.Text = "Komplett Synchronisieren";
      this.uxCompleteSync.UseVisualStyleBackColor = true;
      this.uxCompleteSync.Click += new System.EventHandler(this.uxCompleteSync_Click);
      // 
      // uxCancel
      // 
      this.uxCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.uxCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.uxCancel.Location = new System.Drawing.Point(429, 766);
      this.uxCancel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.uxCancel.Name = "uxCancel";
      this.uxCancel.Size = new System.Drawing.Size(189, 35);
      this.uxCancel.TabIndex = 3;
      this.uxCancel.Text = "Schließen";
      this.uxCancel.UseVisualStyleBackColor = true;
      // 
      // uxDefault
      // 
      this.uxDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.uxDefault.Location = new System.Drawing.Point(429, 66);
      this.uxDefault.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.uxDefault.Name = "uxDefault";
      this.uxDefault.Size = new System.Drawing.Size(189, 35);
      this.uxDefault.TabIndex = 4;
      this.uxDefault.Text = "Standardeinstellung";
      this.uxDefault.UseVisualStyleBackColor = true;
      this.uxDefault.Click += new System.EventHandler(this.uxDefault_Click);
      // 
      // panel1
      // 
      this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.panel1.BackColor = System.Drawing.Color.White;
      this.panel1.Controls.Add(this.uxLastSync);
      this.panel1.Controls.Add(this.uxReceive);
      this.panel1.Controls.Add(this.uxSendReceive);
      this.panel1.Controls.Add(this.uxSend);
      this.panel1.Controls.Add(this.textBox1);
      this.panel1.Controls.Add(this.uxServerAddress);
      this.panel1.Controls.Add(this.uxCompleteSync);
      this.panel1.Controls.Add(this.uxDefault);
      this.panel1.Controls.Add(this.label2);
      this.panel1.Controls.Add(this.label1);
      this.panel1.Controls.Add(this.uxSync);
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(728, 757);
      this.panel1.TabIndex = 5;
      // 
      // uxLastSync
      // 
      this.uxLastSync.CustomFormat = "dd.MM.yyyy HH:mm:ss";
      this.uxLastSync.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
      this.uxLastSync.Location = new System.Drawing.Point(24, 238);
      this.uxLastSync.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.uxLastSync.Name = "uxLastSync";
      this.uxLastSync.Size = new System.Drawing.Size(382, 26);
      this.uxLastSync.TabIndex = 13;
      // 
      // uxReceive
      // 
      this.uxReceive.AutoSize = true;
      this.uxReceive.Location = new System.Drawing.Point(18, 146);
      this.uxReceive.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.uxReceive.Name = "uxReceive";
      this.uxReceive.Size = new System.Drawing.Size(117, 24);
      this.uxReceive.TabIndex = 12;
      this.uxReceive.Text = "Empfangen";
      this.uxReceive.UseVisualStyleBackColor = true;
      this.uxReceive.Visible = false;
      // 
      // uxSendReceive
      // 
      this.uxSendReceive.AutoSize = true;
      this.uxSendReceive.Checked = true;
      this.uxSendReceive.Location = new System.Drawing.Point(126, 111);
      this.uxSendReceive.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.uxSendReceive.Name = "uxSendReceive";
      this.uxSendReceive.Size = new System.Drawing.Size(208, 24);
      this.uxSendReceive.TabIndex = 11;
      this.uxSendReceive.TabStop = true;
      this.uxSendReceive.Text = "Senden und Empfangen";
      this.uxSendReceive.UseVisualStyleBackColor = true;
      this.uxSendReceive.Visible = false;
      // 
      // uxSend
      // 
      this.uxSend.AutoSize = true;
      this.uxSend.Location = new System.Drawing.Point(24, 111);
      this.uxSend.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.uxSend.Name = "uxSend";
      this.uxSend.Size = new System.Drawing.Size(90, 24);
      this.uxSend.TabIndex = 10;
      this.uxSend.Text = "Senden";
      this.uxSend.UseVisualStyleBackColor = true;
      this.uxSend.Visible = false;
      // 
      // textBox1
      // 
      this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                  | System.Windows.Forms.AnchorStyles.Left) 
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.textBox1.Enabled = false;
      this.textBox1.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.textBox1.Location = new System.Drawing.Point(22, 285);
      this.textBox1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.textBox1.Multiline = true;
      this.textBox1.Name = "textBox1";
      this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.textBox1.Size = new System.Drawing.Size(594, 447);
      this.textBox1.TabIndex = 9;
      // 
      // uxServerAddress
      // 
      this.uxServerAddress.FormattingEnabled = true;
      this.uxServerAddress.Location = new System.Drawing.Point(22, 69);
      this.uxServerAddress.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.uxServerAddress.Name = "uxServerAddress";
      this.uxServerAddress.Size = new System.Drawing.Size(384, 28);
      this.uxServerAddress.TabIndex = 5;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(20, 209);
      this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(244, 20);
      this.label2.TabIndex = 1;
      this.label2.Text = "Änderungen synchronisieren seit:";
      // 
      // uxLoadConflictFile
      // 
      this.uxLoadConflictFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.uxLoadConflictFile.Enabled = false;
      this.uxLoadConflictFile.Location = new System.Drawing.Point(22, 766);
      this.uxLoadConflictFile.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.uxLoadConflictFile.Name = "uxLoadConflictFile";
      this.uxLoadConflictFile.Size = new System.Drawing.Size(189, 35);
      this.uxLoadConflictFile.TabIndex = 6;
      this.uxLoadConflictFile.Text = "Konfliktdatei laden";
      this.uxLoadConflictFile.UseVisualStyleBackColor = true;
      this.uxLoadConflictFile.Visible = false;
      this.uxLoadConflictFile.Click += new System.EventHandler(this.uxLoadConflictFile_Click);
      // 
      // SyncForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.uxCancel;
      this.ClientSize = new System.Drawing.Size(650, 820);
      this.ControlBox = false;
      this.Controls.Add(this.uxLoadConflictFile);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.uxCancel);
      this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
      this.Name = "SyncForm";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Synchronisation";
      this.TopMost = true;
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);

    }
	}
	#endregion
}
