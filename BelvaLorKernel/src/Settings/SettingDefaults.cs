using System;
using System.Windows.Forms;
using System.Text;
using System.Drawing;

using BelvaLor.Core;
using BelvaLor.Devices;
using BelvaLor.Licensing;

using BelvaLor.Info;

namespace BelvaLor.Kernel.Settings
{
  /// <summary>
  /// Summary description for SettingDefaults.
  /// </summary>
  public static class SettingDefaults
  {
    /// <summary>
    /// Return default owner info depend on license file
    /// </summary>
    public static OwnerInfo GetDefaultOwner()
    {
      // Any failure while reading the licence, not only a missing one, falls back to the CRD owner
      // defaults so the caller always gets an owner.
      try
      {
        if (LicenseController.Licenser.LicenseData == null)
          return getOwnerDefaults(ApplicationTypeEnum.CRD);
      }
      catch (Exception) { return getOwnerDefaults(ApplicationTypeEnum.CRD); }

      // Reached only when the licence data was readable and non-null inside the try block above.
      return getOwnerDefaults(LicenseController.Licenser.LicenseData.ApplicationType);
    }

    /// <summary>
    /// Return default representator info depend on license file
    /// </summary>
    public static OwnerInfo GetDefaultRepresentator()
    {
      // Always an empty OwnerInfo, whatever the licence says.
      OwnerInfo representatorInfo = new OwnerInfo();
      return representatorInfo;
    }

    /// <summary>
    /// Get default owner information depending on the application type
    /// </summary>
    private static OwnerInfo getOwnerDefaults(ApplicationTypeEnum applicationType)
    {
      // These values are the result for any application type the switch does not list, so an
      // unlisted type gets the CRD owner.
      string name = "Example Vendor AG";
      string address = @"Musterstr. 1";
      string postCodeCity = @"D-12345 Musterstadt";
      string www = @"www.vendor-one.example";

      try
      {
        switch (applicationType)
        {
          case ApplicationTypeEnum.CRD:
            name = "Example Vendor AG";
            address = @"Musterstr. 1";
            postCodeCity = "D-12345 Musterstadt";
            www = "www.vendor-one.example";
            break;

          case ApplicationTypeEnum.CRD_DACH:
          case ApplicationTypeEnum.SEG:
            name = "Sample Partner AG";
            address = @"Musterstr. 1";
            postCodeCity = @"D-12345 Musterstadt";
            www = "www.vendor-two.example";
            break;

          case ApplicationTypeEnum.MySuite:
            name = "Demo Distributor";
            address = @"Beispielgasse 3";
            postCodeCity = @"A-1000 Beispielstadt";
            www = @"";
            break;
            
          case ApplicationTypeEnum.MyLine:
            name = "Demo Nutrition Partner";
            address = @"Beispielweg 4, A-8000 Beispielort";
            postCodeCity = "Tel.: 0000/00 00 00-0";
            www = "Email: office@distributor-four.example";
            break;
        }
      }
      catch { }

      // The last three arguments are always two empty strings and false.
      return new OwnerInfo(name, address, postCodeCity, www, String.Empty, String.Empty, false);
    }

    #region Flags
    /// <summary>
    /// Indicate whether remind birthdays or not
    /// </summary>
    public static bool DoRemindBirthdays
    {
      get
      {
        // Without licence data no birthday reminders are given.
        if (LicenseController.Licenser?.LicenseData == null)
          return false;

        // Every application type except CRD and MyFit gets reminders.
        bool rtn = true;
        // not for CRD and MyFit
        if (LicenseController.Licenser.LicenseData.ApplicationType == ApplicationTypeEnum.CRD
          || ApplicationTypeEnum.MyFit == LicenseController.Licenser.LicenseData.ApplicationType)
        {
          rtn = false;
        }

        return rtn;
      }
    }

    /// <summary>
    /// Countryname
    /// </summary>
    public static string Country
    {
      get
      {
        // Without licence data the country falls back to "D"; otherwise the licence value is
        // upper-cased, so callers can compare it in upper case.
        if (LicenseController.Licenser?.LicenseData == null)
          return "D";

        return LicenseController.Licenser.LicenseData.DefaultCountry.ToUpper();
      }
    }

    /// <summary>
    /// Allways true
    /// </summary>
    public static bool DoShowSmilie()
    {
      return true;
    }
    #endregion

    #region Measurements
    /// <summary>
    /// Zeigt die für diese Produktsversion sichtbaren Spalten im Messgrid
    /// </summary>
    public static string[] MeasureGridDefaultCols
    {
      get
      {
        // The trailing trim keeps Split from producing an empty last entry, for example "A,B,"
        // would give three entries without it.
        return GetReportDefaultMeasureList().TrimEnd(new char[] { ',', ' ' }).Split(new char[] { ',' });
      }
    }
 
    /// <summary>
    /// Liste aller Spalten im Messgrid
    /// </summary>
    public static string[] MeasureGridAllCols(bool withBellylength)
    {
      // The trim matters here because the non-segmental path ends every field with a comma.
      return reportMeasureList(withBellylength).TrimEnd(new char[] { ',', ' ' }).Split(new char[] { ',' });
    }

    /// <summary>
    /// Default reportliste zusammen bauen
    /// </summary>
    public static string GetReportDefaultMeasureList()
    {
      StringBuilder builder = new StringBuilder();
      builder.Append("SITZUNG_NR,ORDNR,DATUM,GROESSE,GEWICHT,");
      builder.Append("MeasuringPerson,");
      // Segmental licences get the left/right segment resistance, reactance and phase-angle
      // columns; others get only whole-body RZ, XC and PA.
      if (LicenseController.Licenser.IsSegmental)
      {
        builder.Append("RZ,XC,RzLARA,XcLARA,FFRZ,FFXC,RzLALB,XcLALB,");
        builder.Append("PA,PaLARA,PaLBRB,PaLALB,");
      }
      else
      {
        builder.Append("RZ,XC,PA,");
      }
      // No trailing comma here, but callers still trim in case one is added.
      builder.Append("BCM,ECWPERCENT,FM,AGE");

      return builder.ToString();
    }

    /// <summary>
    /// Dicts in reportverwendung
    /// </summary>
    public static int GetReportMeasureListPrintCount()
    {
      // The default print count is 1; it drops to 0 only for MyLine, and a missing licenser keeps
      // 1.
      int toOpen = 1;

      if (LicenseController.Licenser == null)
        return toOpen;

      if (LicenseController.Licenser.IsMyLine)
        toOpen = 0;

      return toOpen;
    }


    /// <summary>
    /// reportliste von seitens disziplinen
    /// </summary>
    private static string reportMeasureList(bool withBellylength)
    {
      StringBuilder sb = new StringBuilder();
      // This reads LicenseData without a null check, unlike the flags above, so it needs licence
      // data to be loaded.
      switch (LicenseController.Licenser.LicenseData.ApplicationType)
      {
        case ApplicationTypeEnum.SEG:
        case ApplicationTypeEnum.CRD_DACH:
          sb.Append("SITZUNG_NR,ORDNR,DATUM,GEWICHT,");
          sb.Append("RZ,XC,RzLARA,XcLARA,FFRZ,FFXC,RzLALB,XcLALB,PA,PaLARA,PaLBRB,PaLALB,");
          sb.Append("MeasuringPerson,");
          sb.Append("BCM,ECWPERCENT,FM,FM_STD,FFMPERCENT,FFMPERCENT_STD,ZELLANTEIL,ECMDIVBCM,BMI,BCMI,BCMPERCENT,BMR,DFBCM,DFECM,DFECW,DFFFM,DFFFM_STD,DFFM,DFFM_STD,DFGEWICHT,DFTAGE,DFTBW,DLBCM,DLECM,DLECW,DLFFM,DLFFM_STD,AGE,");
          // Only this type lists FFM_FM and FOODTYPE; BELLY_LENGTH is always included here,
          // whatever withBellylength says.
          sb.Append("DLFM,DLFM_STD,DLGEWICHT,DLTAGE,DLTBW,ECM,ECMPERCENT,ECW,FFM,FFM_STD,FMPERCENT,FMPERCENT_STD,ICW,ICWPERCENT,RDNA,TBW,TBWPERCENT,GROESSE,FFM_FM,FFM_FM_STD,BELLY_LENGTH,FOODTYPE,SMM,SMM_PERCENT");
          break;
          
        case ApplicationTypeEnum.MySuite:
          sb.Append("SITZUNG_NR,ORDNR,DATUM,GEWICHT,");
          sb.Append("RZ,XC,RzLARA,XcLARA,FFRZ,FFXC,RzLALB,XcLALB,PA,PaLARA,PaLBRB,PaLALB,");
          sb.Append("MeasuringPerson,");
          sb.Append("BCM,ECWPERCENT,FM,FM_STD,FFMPERCENT,FFMPERCENT_STD,ZELLANTEIL,ECMDIVBCM,BMI,BCMI,BCMPERCENT,BMR,DFBCM,DFECM,DFECW,DFFFM,DFFFM_STD,DFFM,DFFM_STD,DFGEWICHT,DFTAGE,DFTBW,DLBCM,DLECM,DLECW,DLFFM,DLFFM_STD,AGE,");
          // MySuite always includes BELLY_LENGTH and adds FFM_HYDRATION.
          sb.Append("DLFM,DLFM_STD,DLGEWICHT,DLTAGE,DLTBW,ECM,ECMPERCENT,ECW,FFM,FFM_STD,FMPERCENT,FMPERCENT_STD,ICW,ICWPERCENT,RDNA,TBW,TBWPERCENT,GROESSE,BELLY_LENGTH,FFM_HYDRATION,SMM,SMM_PERCENT");
          break;

        default:
          sb.Append("SITZUNG_NR,ORDNR,DATUM,GEWICHT,");
          sb.Append("RZ,XC,RzLARA,XcLARA,FFRZ,FFXC,RzLALB,XcLALB,PA,PaLARA,PaLBRB,PaLALB,");
          sb.Append("MeasuringPerson,");
          sb.Append("BCM,ECWPERCENT,FM,FM_STD,FFMPERCENT,FFMPERCENT_STD,ZELLANTEIL,ECMDIVBCM,BMI,BCMI,BCMPERCENT,BMR,DFBCM,DFECM,DFECW,DFFFM,DFFFM_STD,DFFM,DFFM_STD,DFGEWICHT,DFTAGE,DFTBW,DLBCM,DLECM,DLECW,DLFFM,DLFFM_STD,AGE,");
          sb.Append("DLFM,DLFM_STD,DLGEWICHT,DLTAGE,DLTBW,ECM,ECMPERCENT,ECW,FFM,FFM_STD,FMPERCENT,FMPERCENT_STD,ICW,ICWPERCENT,RDNA,TBW,TBWPERCENT,GROESSE,SMM,SMM_PERCENT");
          // Only the default types honour withBellylength, and the IndexOf check keeps
          // BELLY_LENGTH from being appended twice.
          if (withBellylength)
            if (sb.ToString().IndexOf("BELLY_LENGTH") == -1)
              sb.Append(",BELLY_LENGTH");
                    break;
      }

      StringBuilder segments = new StringBuilder();
      segments.Append("RzLARA,XcLARA,FFRZ,FFXC,RzLALB,XcLALB,");
      segments.Append("PaLARA,PaLBRB,PaLALB");
      // These are the segment-only columns that are removed for non-segmental licences, while the
      // whole-body RZ, XC and PA stay.
      string[] segmentFields = segments.ToString().Split(new char[] { ',' });

      string[] fields = sb.ToString().TrimEnd(new char[] { ',' }).Split(new char[] { ',' });
      // For segmental licences the builder is returned unchanged, without a trailing comma;
      // otherwise every kept field is followed by a comma.
      if (!LicenseController.Licenser.IsSegmental)
      {
        StringBuilder tmpExcludeSe = new StringBuilder();
        foreach (string field in fields)
        {
          if (!isFieldInList(field, segmentFields))
            tmpExcludeSe.AppendFormat("{0},", field);
        }
        sb = tmpExcludeSe;
      }

      return sb.ToString();
    }

    /// <summary>
    /// Checken ob searchField in fields enthalten ist.
    /// </summary>
    /// <param name="searchField">Zu suchendes Feld</param>
    /// <param name="fields">Liste der Felder</param>
    /// <returns>
    /// true .. wenn in Liste gefunden
    /// false .. sonst
    /// </returns>
    private static bool isFieldInList(string searchField, string[] fields)
    {
      bool returns = false;
      foreach (string field in fields)
      {
        // The comparison ignores case, so "rzlara" also matches "RzLARA".
        if (searchField.ToLower().Equals(field.ToLower()))
        {
          returns = true;
          break;
        }
      }
      return returns;
    }
    #endregion // Measurements

    #region File Paths
    /// <summary>
    /// Holdes the temporary file path
    /// </summary>
    public static string TemporaryPath { get; private set; } = System.IO.Path.Combine(Env.WorkingDirectory, "Temp");

    /// <summary>
    /// Holdes the backup file pathname
    /// </summary>
    public static string BackupPath { get; private set; } = System.IO.Path.Combine(Env.WorkingDirectory, "Backup");

    /// <summary>
    /// Holdes the export file pathname
    /// </summary>
    public static string ExportPath { get; private set; } = System.IO.Path.Combine(Env.WorkingDirectory, "Export");

    /// <summary>
    /// Holdes the import file pathname
    /// </summary>
    public static string ImportPath { get; private set; } = System.IO.Path.Combine(Env.WorkingDirectory, "Import");

    /// <summary>
    /// Holdes the GDT file pathname
    /// </summary>
    public static string GdtPath { get; private set; } = System.IO.Path.Combine(Env.WorkingDirectory, "Gdt");

    /// <summary>
    /// Holdes the path for documents for patient import by GDT
    /// </summary>
    public static string GdtDocumentsPath { get; private set; } = System.IO.Path.Combine(Env.WorkingDirectory, "Gdt-Doc");

    /// <summary>
    /// Holdes the path for documents for patient import by HL7
    /// </summary>
    public static string Hl7PathIn { get; private set; } = System.IO.Path.Combine(Env.WorkingDirectory, "HL7\\In");

    /// <summary>
    /// Holdes the path for documents for patient export by HL7
    /// </summary>
    public static string Hl7PathOut { get; private set; } = System.IO.Path.Combine(Env.WorkingDirectory, "HL7\\Out");

    /// <summary>
    /// Holdes the path for HL7 documents
    /// </summary>
    public static string Hl7DocumentsPath { get; private set; } = System.IO.Path.Combine(Env.WorkingDirectory, "HL7\\Doc");

    /// <summary>
    /// Holdes the PDF file pathname
    /// </summary>
    public static string PdfPath { get; private set; } = System.IO.Path.Combine(Env.WorkingDirectory, "Pdf");

    /// <summary>
    /// Holdes the app import file pathname
    /// </summary>
    public static string AppImportPath { get; private set; } = System.IO.Path.Combine(Env.WorkingDirectory, "App-Import");
    #endregion // File Paths

    #region GUI Colors
    /// <summary>
    /// Color of a bellylength bar in a chart - "low" section
    /// </summary>
    public static Color BellylengthBarLowColor { get; } = Color.LightGreen;

    /// <summary>
    /// Color of a bellylength bar in a chart - "normal" section
    /// </summary>
    public static Color BellylengthBarNormalColor { get; } = Color.Yellow;

    /// <summary>
    /// Color of a bellylength bar in a chart - "high" section
    /// </summary>
    public static Color BellylengthBarHighColor { get; } = Color.Red;

    /// <summary>
    /// Color of a weight bar in a chart - start Color
    /// </summary>
    public static Color WeightBarFromColor { get; } = Color.Aqua;

    /// <summary>
    /// Color of a weight bar in a chart - end Color
    /// </summary>
    public static Color WeightBarToColor { get; } = Color.White;

    /// <summary>
    /// Color of a FM bar in a chart - start Color
    /// </summary>
    public static Color FmBarColorFrom { get; } = Color.FromArgb(255, 255, 128);

    /// <summary>
    /// Color of a FM bar in a chart - end Color
    /// </summary>
    public static Color FmBarColorTo { get; } = Color.White;

    /// <summary>
    /// Color of a BCM bar in a chart - start Color
    /// </summary>
    public static Color BcmBarFromColor { get; } = Color.Red;

    /// <summary>
    /// Color of a BCM bar in a chart - end Color
    /// </summary>
    public static Color BcmBarToColor { get; } = Color.White;

    /// <summary>
    /// Color of a PA bar in a chart - start Color
    /// </summary>
    public static Color PaBarFromColor { get; } = Color.Red;

    /// <summary>
    /// Color of a PA bar in a chart - end Color
    /// </summary>
    public static Color PaBarToColor { get; } = Color.White;

    /// <summary>
    /// Color of a FFMI bar in a chart - start Color
    /// </summary>
    public static Color FfmiBarFromColor { get; } = Color.OrangeRed;

    /// <summary>
    /// Color of a FFMI bar in a chart - end Color
    /// </summary>
    public static Color FfmiBarToColor { get; } = Color.White;

    /// <summary>
    /// Color of a cell share bar in a chart - start Color
    /// </summary>
    public static Color CellshareBarFromColor { get; } = Color.Red;

    /// <summary>
    /// Color of a cell share bar in a chart - end Color
    /// </summary>
    public static Color CellshareBarToColor { get; } = Color.White;

    /// <summary>
    /// Color of a Ecw bar in a chart - start Color
    /// </summary>
    public static Color EcwBarFromColor { get; } = Color.Aqua;

    /// <summary>
    /// Color of a Ecw bar in a chart - end Color
    /// </summary>
    public static Color EcwBarToColor { get; } = Color.White;

    /// <summary>
    /// Color of a Tbw bar in a chart - start Color
    /// </summary>
    public static Color TbwBarFromColor { get; } = Color.Aqua;

    /// <summary>
    /// Color of a Tbw bar in a chart - end Color
    /// </summary>
    public static Color TbwBarToColor { get; } = Color.White;

    /// <summary>
    /// Color of a rectangel in a chart Icw / Sgm "low" area
    /// </summary>
    public static Color SmiBarLowColor { get; } = Color.Red;

    /// <summary>
    /// Color of a rectangel in a chart Icw / Sgm "normal" area
    /// </summary>
    public static Color SmiBarNormalColor { get; } = Color.Orange;

    /// <summary>
    /// Color of a rectangel in a chart Icw / Sgm "high" area
    /// </summary>
    public static Color SmiBarHighColor { get; } = Color.White;

    /// <summary>
    /// Color of a SMI Bar in a chart - start Color
    /// </summary>
    public static Color AsmiBarFromColor { get; } = Color.OrangeRed;

    /// <summary>
    /// Color of a SMI Bar in a chart - end Color
    /// </summary>
    public static Color AsmiBarToColor { get; } = Color.White;
    #endregion // GUI Colors
  } // class defaults

  /// <summary>
  /// Diese Klasse beinhaltet die Einstellungsparameter
  /// </summary>
  public class SettingsControler
  {
    private static SettingsControler _settingsControler = null;
    /// <summary>
    /// The lock makes creation and the first load happen exactly once, even when several threads
    /// ask for the instance at the same time.
    /// </summary>
    public static SettingsControler Instance
    {
      get
      {
        lock (sm_lockObject)
        {
          if (_settingsControler == null)
          {
            _settingsControler = new SettingsControler();
            // If the load fails or there is no file, Settings keeps the fresh defaults from the
            // constructor.
            _settingsControler.loadSettings();
          }
          return _settingsControler;
        }
      }
    }

    public Setting Settings { get; private set; }

    private string _settingsPathname = System.IO.Path.Combine(Env.WorkingDirectory, "BelvaLorosition.exe.Settings");
    private SettingsControler() 
    { Settings = new Setting(); }

    /// <summary>
    /// Save Settings
    /// </summary>
    public bool SaveSettings()
    {
      XML.ObjectXMLSerializer ser = new XML.ObjectXMLSerializer();
      return ser.Save(Settings, this._settingsPathname);
    }

    /// <summary>
    /// Encode Setting by logic
    /// </summary>
    /// <param name="value"></param>
    public string EncodeSettingValue(string value)
    {
      // A null key is passed, so EncryptionHelper decides which key to use; decoding must pass the
      // same null to match.
      return Core.Security.EncryptionHelper.EncryptAES(value, null);
    }

    /// <summary>
    /// Decode Setting by logic
    /// </summary>
    /// <param name="value"></param>
    public string DecodeSettingValue(string value)
    {
      return Core.Security.EncryptionHelper.DecryptAES(value, null);
    }

    /// <summary>
    /// Load Settings from disc
    /// </summary>
    bool loadSettings()
    {
      bool returns = false;

      if (System.IO.File.Exists(_settingsPathname))
      {
        XML.ObjectXMLSerializer ser = new XML.ObjectXMLSerializer();
        try
        {
          // The current Settings object is passed in, so defaults are present for the loader to
          // work with.
          Settings = (Setting)ser.Load(Settings, this._settingsPathname);
          returns = true;
        }
        catch (Exception ex)
        {
          Core.Logging.Logger.Instance.Write("Settingsfile ist invalid, now delete it.", ex);
          // A settings file that cannot be read is deleted, so the next start and the next save
          // begin again from the defaults.
          System.IO.File.Delete(this._settingsPathname);
        }
      }

      return returns;
    }

    /// <summary>
    /// Static readonly and set before Instance can run, because static field initializers run
    /// before the first access to the class.
    /// </summary>
    private static readonly object sm_lockObject = new object();
  }
}
