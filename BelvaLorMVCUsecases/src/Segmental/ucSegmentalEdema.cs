/*
 * Shows an edema image for one measurement and opens it in a maximized FullEdemaForm on
 * double-click or the V key. LoadPatient checks license, data and age, then shows either a sample
 * image or the edema image from the image controller and runs EdemaCheck.Check. clearMemory
 * disposes the picture control's images before each load and on Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BelvaLor.BusinessLogic.Edema;
using BelvaLor.BusinessLogic.Segmental;
using BelvaLor.BusinessLogic.Controller;
using BelvaLor.Info;
using BelvaLor.Kernel;
using ControlLibrary;
using BelvaLor.Licensing;
using TALManager;

namespace BelvaLor.MVC.Usecases.Segmental
{
	/// <summary>
	/// Summary description for ucSegmentalEdema.
	/// </summary>
	public partial class ucSegmentalEdema : UserControl
	{
        protected CTALManager _talm;
        private readonly SegmentalImageController _segmentalImageController = new SegmentalImageController();

      /// <summary>
      /// _talm only feeds getText; the designer code does not use it.
      /// </summary>
      public ucSegmentalEdema(CTALManager talm)
      {
        _talm = talm;

        InitializeComponent();
      }

      public ucSegmentalEdema() : this(null)
      {
			}

      protected override void Dispose( bool disposing )
      {
        if( disposing )
        {
          clearMemory();
          _segmentalImageController.Dispose();

          if (components != null) 
          {
            components.Dispose();
          }
        }

        base.Dispose( disposing );
      }

      protected virtual string getText(string formname, string text)
      {
        return this.getText(formname + "." + text);
      }

      /// <summary>
      /// Returns the translation, or the text in brackets when there is no manager, the lookup
      /// throws or yields null or empty. Example: getText("Edema","Title") looks up "Edema.Title"
      /// and may return "[Edema.Title]".
      /// </summary>
      protected virtual string getText(string text)
      {
        string value = string.Empty;

        try
        {
          if (_talm != null)
          {
            value = _talm[text];
          }
        }
        catch
        {
        }
        finally
        {
          if (string.IsNullOrEmpty(value))
          {
            value = "[" + text + "]";
          }
        }

        return value;
      }

      /// <summary>
      ///  possible to show segmental?
      /// </summary>
      /// <param name="patientInfo"></param>
      /// <param name="measureInfo"></param>
      /// <returns></returns>
      private bool showSegmental(PatientInfo patientInfo, MeasureInfo measureInfo)
      {
        bool showSegmental = true;

        // Unlike ucSegmental, no measured values are checked here, only the license, both infos
        // and age of at least 18.
        if (!LicenseController.Licenser.IsSegmental || patientInfo == null || measureInfo == null || 18 > measureInfo.Age)
          showSegmental = false;

        return showSegmental;
      }


      public void Clear()
			{
			}

			public void LoadPatient(PatientInfo patientInfo, MeasureInfo measureInfo)
			{
        if (!showSegmental(patientInfo, measureInfo))
        {
          // show sample segmental
          try
          {
            clearMemory();
            this.pictureControl1.BackgroundImage = _segmentalImageController.GetSampleImage();
          }
          catch (Exception exc)
          {
            System.Diagnostics.Trace.WriteLine(exc.Message, "FATAL");
          }
          return;
        }

        try
        {
          clearMemory();
          // The returned image becomes the foreground, so clearMemory disposes it on the next load
          // or on Dispose.
          this.pictureControl1.ForegroundImage = this._segmentalImageController.SetOedemImage(measureInfo);
          this.pictureControl1.BackColor = Color.Black;
          EdemaCheck.Check(patientInfo, measureInfo);
          // SegmentalValue stays null, so the control shows the image without segmental values.
          this.pictureControl1.SegmentalValue = null;
        }
        catch (Exception exc)
        {
          System.Diagnostics.Trace.WriteLine(exc.Message, "FATAL");
        }
			}

      private void clearMemory()
      {
        if (this.pictureControl1 != null)
        {
          this.pictureControl1.SegmentalValue = null;
        }
        if (this.pictureControl1 != null && this.pictureControl1.ForegroundImage != null)
        {
          this.pictureControl1.ForegroundImage.Dispose();
          this.pictureControl1.ForegroundImage = null;
        }
        if (this.pictureControl1 != null && this.pictureControl1.BackgroundImage != null)
        {
          this.pictureControl1.BackgroundImage.Dispose();
          this.pictureControl1.BackgroundImage = null;
        }
      }

      void pictureControl1_DoubleClick(object sender, EventArgs e)
      {
        this.showInFullscreen();
      }

      private void showInFullscreen()
      {
        // The form shows the same image instance the picture control holds; using disposes the
        // form after the modal dialog closes. With no foreground image, LoadImage leaves the
        // form's picture empty.
        using(FullEdemaForm efs = new FullEdemaForm())
        {
          efs.LoadImage(this.pictureControl1.ForegroundImage);
          // show details form
          efs.ShowDialog();
        }
      }

      protected override bool ProcessDialogChar(char charCode)
      {
        // V in either case opens the full screen view; the character still goes to
        // base.ProcessDialogChar afterwards.
        if (charCode == 'v' || charCode == 'V')
        {
          this.showInFullscreen();
        }

        return base.ProcessDialogChar(charCode);
      }
	}
}
