namespace BelvaLor.Controler
{
  using System;
  using System.Drawing.Imaging;
  using System.Drawing.Printing;
  using System.Windows.Forms;

  using BelvaLor.Core;
  using BelvaLor.Core.Logging;
  using BelvaLor.DataAccess;
  using BelvaLor.Helpers;
  using BelvaLor.Info;
  using BelvaLor.Kernel.Settings;
  using BelvaLor.Licensing;
  using BelvaLor.MVC;
  using BelvaLor.MVC.Usecases;
  using BelvaLor.Utils;

  /// <summary>
  ///   PdfController
  /// </summary>
  public class PdfController
  {
    /// <summary>
    ///   Do not prompt for a file name.
    /// </summary>
    private const int SNoPrompt = 1;

    /// <summary>
    ///   Append the output to an existing PDF file.
    /// </summary>
    private const int Concat = 4;

    /// <summary>
    ///   Export the text in rich text format.
    /// </summary>
    private const int LExportToRtf = 134217728;

    /// <summary>
    ///   bdycomp pdf printer
    /// </summary>
    public const string PdfPrinter = "RalreTix PDF Export";

    /// <summary>
    ///   Activation Code
    /// </summary>
    private const string StrActivationCode = "YOUR-ACTIVATION-CODE";

    /// <summary>
    ///   License To
    /// </summary>
    private const string StrLicenseTo = "YOUR-LICENSEE-NAME";

    /// <summary>
    ///   Use the given file name instead of the document's internal name.
    /// </summary>
    private const int SUseFileName = 2;

    /// <summary>
    /// determines if the belvalor pdf printer is the current selected printer
    /// </summary>
    /// <returns></returns>
    public static bool IsBelvalorPrinterSelected()
    {
      // The selected printer name comes from the application settings, so a printer picked only in
      // a print dialog is not taken into account here.
      return IsBelvalorPrinterSelected(SettingsControler.Instance.Settings.PrinterName);
    }

    /// <summary>
    /// determines if the belvalor pdf printer is the current selected printer
    /// </summary>
    /// <param name="printerName"></param>
    /// <returns></returns>
    public static bool IsBelvalorPrinterSelected(string printerName)
    {
      bool result = false;
      // Exact, case-sensitive comparison with the PdfPrinter name; a null or differently cased
      // name gives false.
      if (printerName == PdfPrinter)
      {
        result = true;
      }

      return result;
    }

    /// <summary>
    /// gets the full pdf-filename
    /// </summary>
    /// <param name="patientInfo"></param>
    /// <param name="measureInfo"></param>
    /// <param name="documentName"></param>
    /// <returns></returns>
    public static string GetFullFilenameForPdf(PatientInfo patientInfo, MeasureInfo measureInfo, string documentName = "")
    {
      if (patientInfo == null)
      {
        throw new BelvaLorException("Kein Patient uebergeben.");
      }

      if (string.IsNullOrEmpty(documentName))
      {
        // The default name is stamped to the minute, so two default-named reports within the same
        // minute get the same file name.
        documentName = string.Format("BIAREPORT-print{0:yyyy-MM-dd-HH-mm}", DateTime.Now);
      }

      // Pattern is measurement time, "--", surname, first name and document name joined by "-".
      // The measurement time is formatted to the minute like the default document name.
      string filename = string.Format(
              "{0:yyyy-MM-dd-HH-mm}--{1}-{2}-{3}.pdf",
              measureInfo.Datum,
              patientInfo.NAME,
              patientInfo.VORNAME,
              documentName);
      string result = System.IO.Path.Combine(SettingsControler.Instance.Settings.PdfPath, filename);

      return result;
    }

    /// <summary>
    /// deletes the pdf-file
    /// </summary>
    /// <param name="fullFilename"></param>
    /// <returns></returns>
    public static bool DeleteFile(string fullFilename)
    {
      try
      {
        // A file that does not exist counts as success; only a failed delete returns false.
        if (System.IO.File.Exists(fullFilename))
        {
          System.IO.File.Delete(fullFilename);
        }
      }
      catch (Exception)
      {
        string message = "Fehler beim Erstellen der PDF-Datei.";

        // The file name you are trying to print to already exists. 
        // Please check to see the file is not locked by another application. 

        // PDF 문서 파일이 해당 패스하에 이미 존재하는지 먼저 확인하고 메시지를 출력하도록 한다.
        if (System.IO.File.Exists(fullFilename))
        {
          // The file name is put in the message only when the file is still there after the failed
          // delete, which points to it being open in another program.
          message =
            "PDF-Datei '" + fullFilename + "' kann nicht überschrieben werden. " + Environment.NewLine
            + "Die Datei ist evtl. bereits geöffnet!";
        }

        // The error is shown to the user here, so callers only need to check the returned flag.
        FormHelper.ShowError(message);
        return false;
      }

      return true;
    }

    /// <summary>
    /// print document
    /// </summary>
    /// <param name="printDocument"></param>
    /// <param name="fullfilename"></param>
    /// <param name="append"></param>
    public static void Print(PrintDocument printDocument, string fullfilename, bool append)
    {
      // The license is checked before the driver is created, so an unlicensed call throws without
      // touching any printer setting.
      if (!LicenseController.Licenser.IsPdf)
      {
        throw new LicenseException("PDF License needed");
      }

      // Instantiate the API
      CDIntfEx.CDIntfEx cdIntf = new CDIntfEx.CDIntfEx();

      // Initialize the driver
      cdIntf.DriverInit(
                PdfController.PdfPrinter);

      // Set defaults
      cdIntf.DefaultFileName = fullfilename;
      cdIntf.PaperSize = 1; // A4
      cdIntf.Orientation = 1; // portrait
      cdIntf.HorizontalMargin = 0;
      cdIntf.VerticalMargin = 0;
      cdIntf.Resolution = 300;
      cdIntf.ImageOptions = 1; // 24 bit color
      cdIntf.SetDefaultConfigEx();

      // convert filename(internal name) into setting value
      cdIntf.FileNameOptionsEx = SNoPrompt | SUseFileName;
      // The flags combine bitwise: 1 | 2 = 3 without append, and 3 | 4 = 7 with append.
      if (append)
      {
        cdIntf.FileNameOptionsEx = cdIntf.FileNameOptionsEx | Concat;
      }

      // The document's own printer is saved here so the finally block can put it back even when
      // printing fails.
      string currentPrinterName = printDocument.PrinterSettings.PrinterName;

      try
      {
        // The document must target the PDF printer before Print(), or the output goes to the
        // printer it had before.
        printDocument.PrinterSettings.PrinterName = PdfPrinter;
        cdIntf.EnablePrinter(StrLicenseTo, StrActivationCode);

        printDocument.Print();
      }
      catch (Exception ex)
      {
        // Print errors are logged and passed on to the caller.
        Logger.Instance.DebugWrite("Error: " + ex.Message);
        throw;
      }
      finally
      {
        // DriverEnd runs last because the restore calls before it still go through cdIntf.
        cdIntf.FileNameOptions = 0;
        printDocument.PrinterSettings.PrinterName = currentPrinterName;

        cdIntf.RestoreDefaultPrinter();
        cdIntf.DriverEnd();
        cdIntf = null;
      }
    }
  }
}
