/*
 * Hosts one measurement-entry control, chosen by settings and licence and docked to fill the
 * dialog, and turns its OK and Cancel events into the dialog result. The constructor builds the
 * control before initUI sizes the window. The public members only forward to that control, so they
 * can be used at any time after construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.Controls.NewMeasureControls;
using BelvaLor.Info;
using BelvaLor.Kernel.Settings;
using BelvaLor.Licensing;
using TALManager;

namespace BelvaLor.Forms
{
  public class NewMeasureForm : BaseSimpleForm
  {
    private BaseNewMeasureControl measureControl;
    private System.ComponentModel.Container components = null;

    public NewMeasureForm(CTALManager talm)
      : base(talm)
    {
      InitializeComponent();

      // draw corresponding control
      if (SettingsControler.Instance.Settings.IsSta)
      {
        measureControl = new NewStaMeasureControl(_talm);
      }
      else if (LicenseController.Licenser.IsCalneviaDialyse)
      {
        measureControl = new NewDialyseMeasureControl(_talm);
      }
      else
      {
        measureControl = new NewBiaMeasureControl(_talm);
      }
      // Dock Fill sizes the control to the form's client area, which initUI sets later.
      measureControl.Dock = DockStyle.Fill;
      measureControl.Location = new Point(0, 0);
      measureControl.Name = "measureControl";
      measureControl.Size = new Size(480, 422);
      measureControl.TabIndex = 0;
      Controls.Add(measureControl);
      measureControl.OnCancelEvent += new EventHandler(measureControl_OnCancelEvent);
      measureControl.OkClickEvent += new EventHandler(measureControl_OnOkEvent);

      initUI();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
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
      this.SuspendLayout();
      // 
      // NewMeasureForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(524, 687);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "NewMeasureForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "BelvaLorosition";
      this.ResumeLayout(false);

    }
    #endregion

    #region Eigenschaften

    private void initUI()
    {
      // Replaces the designer's client size: the width starts at 900 and each licence adds room,
      // so with both Nutrabionik and Pflege the form is 900 + 260 + 467 = 1627 wide, while the
      // height stays at 663.
      int wWidth = 900;

      Height = 663;
      Width = wWidth;
      if (LicenseController.Licenser.IsNutrabionik)
      {
        Width = Width + 260;
      }
      if (LicenseController.Licenser.IsPflege)
      {
        Width = (Width + 467);
      }
    }

    public void LoadPatient(PatientInfo patientInfo)
    {
      measureControl.LoadPatient(patientInfo);
    }

    public void LoadMeasure(MeasureInfo mesureInfo, bool doHideSaveAndPrint = false)
    {
      measureControl.LoadMeasure(mesureInfo, doHideSaveAndPrint);
    }

    public int ActualSession
    {
      get { return measureControl.ActualSession; }
    }

    public bool PrintReports
    {
      get { return measureControl.PrintReports; }
    }

    public bool DoExportHl7Measures
    {
      get { return measureControl.DoExportHl7Measures; }
    }

    /// <summary>
    /// Write-only: the value goes straight to the control and is not kept on the form.
    /// </summary>
    public double GewichtKg
    {
      set { measureControl.GewichtKg = value; }
    }

    public string AttendingDoctor
    {
      set { measureControl.AttendingDoctor = value; }
    }

    #endregion


    /// <summary>
    /// Setting DialogResult on a form shown with ShowDialog closes it and returns this value to the
    /// caller.
    /// </summary>
    private void measureControl_OnCancelEvent(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
    }

    private void measureControl_OnOkEvent(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.OK;
    }
  }
}
