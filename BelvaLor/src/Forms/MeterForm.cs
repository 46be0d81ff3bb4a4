/*
 * Shows a small dialog that animates a progress bar while reading one impedance measurement from
 * the configured meter, then exposes the result through Rz and Xc. OnLoad starts two worker
 * threads: doCount cycles the bar, and checkMeter picks the device from settings and measures. For
 * the Galleria devices, checkMeter closes the form itself. The BIAImpSpektrum path instead opens a
 * DataInput and waits for its OnMeasured event to store the values and close. OnClosing closes the
 * DataInput and aborts both threads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BelvaLor.Galleria;
using BelvaLor.BaseForms;
using BelvaLor.Classes;
using BelvaLor.Devices.Definitions;
using BelvaLor.Helpers;
using BelvaLor.Kernel.Settings;
using BelvaLor.Utils;
using TALManager;
using Thread = System.Threading.Thread;
using ThreadStart = System.Threading.ThreadStart;
using ThreadAbortException = System.Threading.ThreadAbortException;

namespace BelvaLor.Forms
{
  /// <summary>
  /// Summary description for MeterForm.
  /// </summary>
  public class MeterForm : BaseForm
  {
    private Thread _thread = null;
    private Thread _measureThread = null;
    /// <summary>
    /// Set only on the BIAImpSpektrum path, and kept in a field so OnClosing and a later checkMeter
    /// call can close it.
    /// </summary>
    private DataInput _dataInput = null;
    /// <summary>
    /// Both values stay 0 until a measurement succeeds; callers read Rz and Xc after the dialog
    /// closes, and a cancelled or unsuccessful run leaves them at 0.
    /// </summary>
    private int _rz;
    private int _xc;
    private ProgressBar uiProgress;
    private System.ComponentModel.Container components = null;
    private Button uiCancel;

    public int Rz
    {
      get { return _rz; }
    }

    public int Xc
    {
      get { return _xc; }
    }

    public MeterForm(CTALManager talm)
      : base(talm)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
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
      this.uiProgress = new System.Windows.Forms.ProgressBar();
      this.uiCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // uiProgress
      // 
      this.uiProgress.Location = new System.Drawing.Point(8, 48);
      this.uiProgress.Maximum = 10;
      this.uiProgress.Name = "uiProgress";
      this.uiProgress.Size = new System.Drawing.Size(296, 16);
      this.uiProgress.Step = 1;
      this.uiProgress.TabIndex = 0;
      // 
      // uiCancel
      // 
      this.uiCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.uiCancel.Location = new System.Drawing.Point(118, 80);
      this.uiCancel.Name = "uiCancel";
      this.uiCancel.Size = new System.Drawing.Size(75, 24);
      this.uiCancel.TabIndex = 1;
      this.uiCancel.Text = "Abbrechen";
      this.uiCancel.Click += new System.EventHandler(this.uiCancel_Click);
      // 
      // MeterForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(312, 117);
      this.ControlBox = false;
      this.Controls.Add(this.uiCancel);
      this.Controls.Add(this.uiProgress);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MeterForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "MeterForm";
      this.ResumeLayout(false);
    }
    #endregion

    public override void Translate()
    {
      base.Translate();

      this.Text = getText("MeterForm", "Title");
      this.uiCancel.Text = getText("Cancel");
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // Progressbar starten
      ThreadStart start = new ThreadStart(doCount);
      _thread = new Thread(start);
      _thread.Start();

      // Messvorgang starten
      ThreadStart mstart = new ThreadStart(checkMeter);
      // The measurement runs off the UI thread, so the dialog keeps repainting while StartMeasure
      // waits for the device.
      _measureThread = new Thread(mstart);
      _measureThread.Start();
    }

    protected override void OnClosing(CancelEventArgs e)
    {
      base.OnClosing(e);

      // Any exception from closing or aborting is swallowed, so the form still goes on closing.
      try
      {
        if (null != _dataInput)
          _dataInput.Close();

        if (null != _thread)
          _thread.Abort();

        if (null != _measureThread)
          _measureThread.Abort();
      }
      catch
      {
      }
    }

    private void doCount()
    {
      try
      {
        while (true)
        {
          // With Maximum 10 and Step 1, the bar climbs one step every 100 ms. After it reaches 10
          // (about one second), the next pass drops it back to 0, and this repeats until the
          // thread is aborted.
          if (uiProgress.Value == uiProgress.Maximum)
          {
            uiProgress.Threadsafe(a => a.Value = 0);
          }
          else
          {
            uiProgress.Threadsafe(a => a.PerformStep());
          }

          Thread.Sleep(100);
        }
      }
      catch (ThreadAbortException)
      {
      }
    }

    private void checkMeter()
    {
      try
      {
        // Controls stay locked while the device is read and are unlocked before the result is
        // stored and the form is closed.
        lockControls(true);

        DevicesEnum dev = getConfiguredDevice();
        string comPort = SettingsControler.Instance.Settings.ComPort;

        int iRetVal = 0;
        int iRz = 0;
        int iXc = 0;
        bool setProps = true;

        // The Galleria devices measure synchronously and report success with 1. BIAImpSpektrum
        // reports later through OnMeasured, so setProps stays false and the form stays open.
        switch (dev)
        {
          case DevicesEnum.Galleria1200:
            Galleria1200 galleria1200 = new Galleria1200(comPort);
            iRetVal = galleria1200.StartMeasure();
            if (1 == iRetVal)
            {
              iRz = galleria1200.Rz;
              iXc = galleria1200.Xc;
            }
            break;
          case DevicesEnum.BIAImpSpektrum:
            setProps = false;
            if (_dataInput != null)
              _dataInput.Close();

            try
            {
              // Drops the first three characters of the port setting, so a value such as COM4
              // yields port 4. A setting shorter than three characters throws and lands in the
              // catch below, which reports the error and closes the form.
              int port = Converter.ToInt(comPort.Substring(3));
              _dataInput = new DataInput(port);
              _dataInput.OnMeasured += new MeasureEventHandler(dataInput_OnMeasured);
            }
            catch
            {
              FormHelper.ShowError(getText("MeterForm", "ErrorOnConnecting"));
              BeginInvoke(new MethodInvoker(Close));
            }
            break;
          // Any unmatched device value, including the parse fallback, measures with Galleria300.
          case DevicesEnum.Galleria300:
          default:
            Galleria300 galleria300 = new Galleria300(comPort);
            iRetVal = galleria300.StartMeasure();
            if (1 == iRetVal)
            {
              iRz = galleria300.Rz;
              iXc = galleria300.Xc;
            }
            break;
        }

        lockControls(false);

        if (setProps)
        {
          _rz = iRz;
          _xc = iXc;
          // BeginInvoke queues Close on the UI thread, because this method runs on the measure
          // thread.
          BeginInvoke(new MethodInvoker(Close));
        }
      }
      catch (ThreadAbortException)
      {
      }
    }

    private DevicesEnum getConfiguredDevice()
    {
      // Parsing ignores case, and an unparsable setting falls back to the enum's default value.
      if (!Enum.TryParse<DevicesEnum>(SettingsControler.Instance.Settings.MeterType, true, out DevicesEnum dev))
      {
        dev = default(DevicesEnum);
      }
      return dev;
    }

    private void dataInput_OnMeasured(Object sender, BelvaLor.Galleria.Definitions.MeasureEventArgs e)
    {
      _rz = e.Rz;
      _xc = e.Xc;
      // Close is queued through BeginInvoke, so it runs on the UI thread whichever thread raises
      // OnMeasured.
      BeginInvoke(new MethodInvoker(Close));
    }

    private void uiCancel_Click(object sender, System.EventArgs e)
    {
      Close();
    }
  }
}
