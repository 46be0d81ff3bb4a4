/*
 * Maps a column name to one field of a MeasureInfo record and returns it in three forms: formatted
 * display text, the raw boxed value, and the runtime Type of that value. Each of the three public
 * methods upper-cases the name and runs it through its own switch, so matching is case-insensitive
 * and unmatched names fall through to a default result. Several columns (FM, FFM, FFMPERCENT,
 * FMPERCENT, DFFM, DFFFM, DLFM, DLFFM, FFM_FM, BCMI) read a corrected field when the licence's
 * Correction flag is set and the matching standard field otherwise, and all three methods make the
 * same choice. The case lists are not identical: DIALYISSTATUS, MEASURINGPERSON, RZRALB, XCRALB,
 * RZLARB, XCLARB, PARALB and PALARB exist only in the string method, and ORDNR is absent from the
 * type method. Text for some display cases comes from the translation manager through getText,
 * which falls back to the bracketed key.
 */
namespace BelvaLor.Classes
{
  using System;
  using BelvaLor.Info;
  using BelvaLor.Licensing;
  
  /// <summary>
  /// Helper to read measurement values by their column name
  /// </summary>
  public sealed class TableHelper
  {

    /// <summary>
    /// returns the corresponding language string from the language controller for the parameter
    /// </summary>
    /// <param name="talm">Translationmanager</param>
    /// <param name="text">The identifier</param>
    /// <returns>String value for the identifier</returns>
    private static string getText(TALManager.CTALManager talm, string formname, string text)
    {
      // Builds a dotted key from the form name and the identifier, e.g. formname "PatientCalc" and
      // text "NoValue" give "PatientCalc.NoValue", then passes it to the two-argument overload.
      return getText(talm, string.Format("{0}.{1}", formname, text));
    }

    /// <summary>
    /// Looks a key up in the translation manager and always returns a non-empty string: exceptions
    /// from the lookup are swallowed, and a null or empty result is replaced with the key in square
    /// brackets.
    /// </summary>
    private static string getText(TALManager.CTALManager talm, string text)
    {
      // Starts empty so the fallback in the finally block also covers a null manager and a lookup
      // that throws before assigning.
      string s = string.Empty;
      try
      {
        // With no translation manager, the bracketed key is returned, e.g. "[VelsaNo.Vegan]" for
        // formname "VelsaNo" and text "Vegan".
        if (talm != null)
        {
          // The indexer result may be null or empty; both cases are handled in the finally block
          // rather than here.
          s = talm[text];
        }
      }
      catch { }
      finally
      {
        // The finally block runs on the normal path and after a swallowed exception alike, so the
        // bracketed fallback applies in every case where no usable text was found.
        if (s == null || s.Length == 0)
          s = string.Format("[{0}]", text);
      }
      // The value is at least the bracketed key, e.g. "[PatientCalc.NoValue]", so callers can
      // display it without a null check.
      return s;
    }

    /// <summary>
    /// The GetValueAsStringFromName
    /// </summary>
    /// <param name="fieldname">The fieldname<see cref="string"/></param>
    /// <param name="measureInfo">The measureInfo<see cref="MeasureInfo"/></param>
    /// <param name="rowNo">The rowNo<see cref="int"/></param>
    /// <param name="talm">The talm<see cref="TALManager.CTALManager"/></param>
    /// <returns>The <see cref="string"/></returns>
    public static string GetValueAsStringFromName(string fieldname, MeasureInfo measureInfo, int rowNo,TALManager.CTALManager talm)
    {
      // Unmatched field names fall through the switch and return this empty string. A few columns
      // return null instead, meaning the column does not apply under the current licence or
      // setting, so callers can tell "no such column" (empty) from "column hidden" (null).
      string value = string.Empty;
      // ToUpper makes the match case-insensitive, e.g. "Bmi", "bmi" and "BMI" all reach the BMI
      // case; a null fieldname throws here before any case is tried.
      switch (fieldname.ToUpper())
      {
        case @"SITZUNG_NR":
          // "N0" formats with group separators and no decimals in the current culture, e.g. 1234
          // becomes "1,234" under en-US.
          value = measureInfo.Sitzung_Nr.ToString("N0");
          break;
        case @"ORDNR":
          // ORDNR is not stored in MeasureInfo; it is the row number passed in by the caller.
          value = rowNo.ToString("N0");
          break;
        case @"DATUM":
          // The date uses the default ToString, so its form follows the current culture.
          value = measureInfo.Datum.ToString();
          break;
        case @"DIALYISSTATUS":
          // Dialysis status is shown only with this licence. Before becomes "V", After becomes
          // "N", and any other status becomes "-".
          if(LicenseController.Licenser.IsCalneviaDialyse)
          {
            if (BelvaLor.Info.DialysisTypeEnum.Before == measureInfo.Dialysis_status)
              value = "V";
            else
            if (BelvaLor.Info.DialysisTypeEnum.After == measureInfo.Dialysis_status)
              value = "N";
            else
              value = "-";
          }
          else
          {
            // Returns null rather than an empty string so the column is treated as not applicable
            // when the licence is missing.
            return (null);
          }
          break;
        case @"GEWICHT":
          // A weight of exactly 0.0 is shown as "-"; any other weight gets one decimal, e.g. 72.46
          // becomes "72.5".
          if (0.0 == measureInfo.Gewicht)
            value = "-";
          else
            value = measureInfo.Gewicht.ToString("N1");
          // The raw-value method returns this weight unchanged, including 0.0.
          break;
        case @"MEASURINGPERSON":
          // Measuring person uses its own ToString, with no number format.
          value = measureInfo.MeasuringPerson.ToString();
          break;
        case @"RZ":
          // RZ and XC read the RARB fields; the other resistance and reactance columns map to
          // differently suffixed fields as shown, so the column name alone does not give the
          // field.
          value = measureInfo.RzRARB.ToString("N0");
          break;
        case @"XC":
          value = measureInfo.XcRARB.ToString("N0");
          break;
        case @"FFXC":
          // FFXC and FFRZ read the RBLB fields.
          value = measureInfo.XcRBLB.ToString("N0");
          break;
        case @"FFRZ":
          value = measureInfo.RzRBLB.ToString("N0");
          break;
        case @"RZLARA":
          value = measureInfo.RzRALA.ToString("N0");
          break;
        case @"XCLARA":
          value = measureInfo.XcRALA.ToString("N0");
          break;
        case @"RZLALB":
          value = measureInfo.RzLALB.ToString("N0");
          break;
        case @"XCLALB":
          value = measureInfo.XcLALB.ToString("N0");
          break;
        case @"RZRALB":
          value = measureInfo.RzRALB.ToString("N0");
          break;
        case @"XCRALB":
          value = measureInfo.XcRALB.ToString("N0");
          break;
        case @"RZLARB":
          // RZLARB and XCLARB read the RBLA fields, not fields named LARB.
          value = measureInfo.RzRBLA.ToString("N0");
          break;
        case @"XCLARB":
          value = measureInfo.XcRBLA.ToString("N0");
          break;
        case @"PA":
          // Phase values get one decimal ("N1"), while resistance and reactance above have none
          // ("N0").
          value = measureInfo.PaRARB.ToString("N1");
          break;
        case @"PALARA":
          value = measureInfo.PaRALA.ToString("N1");
          break;
        case @"PALALB":
          value = measureInfo.PaLALB.ToString("N1");
          break;
        case @"PALBRB":
          // PALBRB reads the RBLB phase field.
          value = measureInfo.PaRBLB.ToString("N1");
          break;
        case @"PARALB":
          value = measureInfo.PaRALB.ToString("N1");
          break;
        case @"PALARB":
          value = measureInfo.PaRBLA.ToString("N1");
          break;
        case @"SKINFAT":
          // SKINFAT is backed by the UnderSkinFat field.
          value = measureInfo.UnderSkinFat.ToString("N1");
          break;
        case @"BCM":
          value = measureInfo.Bcm.ToString("N1");
          break;
        case @"ECWPERCENT":
          value = measureInfo.EcwPercent.ToString("N1");
          break;
        case @"FM_STD":
          // The _STD columns always show the standard field, whatever the licence says.
          value = measureInfo.Fm_std.ToString("N1");
          break;
        case @"FM":
          // The Correction flag picks the corrected Fm; without it the FM column shows the same
          // number as FM_STD. The same choice is repeated for each corrected/standard pair below.
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Fm.ToString("N1");
          else
            value = measureInfo.Fm_std.ToString("N1");
          break;
        case @"FFMPERCENT_STD":
          value = measureInfo.Ffmpercent_std.ToString("N1");
          break;
        case @"FFMPERCENT":
          // With Correction off, FFMPERCENT and FFMPERCENT_STD show the same value.
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.FfmPercent.ToString("N1");
          else
            value = measureInfo.Ffmpercent_std.ToString("N1");
          break;
        case @"ZELLANTEIL":
          value = measureInfo.Zellanteil.ToString("N1");
          break;
        case @"ECMDIVBCM":
          value = measureInfo.EcmDivBcm.ToString("N1");
          break;
        case @"BMI":
          value = measureInfo.Bmi.ToString("N1");
          break;
        case @"BCMPERCENT":
          value = measureInfo.BcmPercent.ToString("N1");
          break;
        case @"BMR":
          // Basal metabolic values are shown as whole numbers.
          value = measureInfo.Bmr.ToString("N0");
          break;
        case @"DELETED":
          // Any Deleted value above 0 shows "X"; 0 or a negative value shows "-".
          if (0<measureInfo.Deleted)
            value = "X"; 
          else
            value = "-";
          break;
        case @"DFBCM":
          value = measureInfo.Dfbcm.ToString("N1");
          break;
        case @"DFECM":
          value = measureInfo.Dfecm.ToString("N1");
          break;
        case @"DFECW":
          value = measureInfo.Dfecw.ToString("N1");
          break;
        case @"DFFFM_STD":
          value = measureInfo.Dfffm_std.ToString("N1");
          break;
        case @"DFFFM":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Dfffm.ToString("N1");
          else
            value = measureInfo.Dfffm_std.ToString("N1");
          break;
        case @"DFFM_STD":
          value = measureInfo.Dffm_std.ToString("N1");
          break;
        case @"DFFM":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Dffm.ToString("N1");
          else
            value = measureInfo.Dffm_std.ToString("N1");
          break;
        case @"DFGEWICHT":
          value = measureInfo.Dfgewicht.ToString("N1");
          break;
        case @"DFTAGE":
          // Day counts (DFTAGE, DLTAGE) use "N0", unlike the other DF and DL columns, which use
          // "N1".
          value = measureInfo.Dftage.ToString("N0");
          break;
        case @"DFTBW":
          value = measureInfo.Dftbw.ToString("N1");
          break;
        case @"DLBCM":
          value = measureInfo.Dlbcm.ToString("N1");
          break;
        case @"DLECM":
          value = measureInfo.Dlecm.ToString("N1");
          break;
        case @"DLECW":
          value = measureInfo.Dlecw.ToString("N1");
          break;
        case @"DLFFM_STD":
          value = measureInfo.Dlffm_std.ToString("N1");
          break;
        case @"DLFFM":
          // The DL corrected/standard pairs follow the same Correction rule as the DF pairs above.
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Dlffm.ToString("N1");
          else
            value = measureInfo.Dlffm_std.ToString("N1");
          break;
        case @"DLFM_STD":
          value = measureInfo.Dlfm_std.ToString("N1");
          break;
        case @"DLFM":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Dlfm.ToString("N1");
          else
            value = measureInfo.Dlfm_std.ToString("N1");
          break;
        case @"DLGEWICHT":
          value = measureInfo.Dlgewicht.ToString("N1");
          break;
        case @"DLTAGE":
          value = measureInfo.Dltage.ToString("N0");
          break;
        case @"DLTBW":
          value = measureInfo.Dltbw.ToString("N1");
          break;
        case @"ECM":
          value = measureInfo.Ecm.ToString("N1");
          break;
        case @"ECMPERCENT":
          value = measureInfo.EcmPercent.ToString("N1");
          break;
        case @"ECW":
          value = measureInfo.Ecw.ToString("N1");
          break;
        case @"FFM_STD":
          value = measureInfo.Ffm_std.ToString("N1");
          break;
        case @"FFM":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Ffm.ToString("N1");
          else
            value = measureInfo.Ffm_std.ToString("N1");
          break;
        case @"FMPERCENT_STD":
          value = measureInfo.Fmpercent_std.ToString("N1");
          break;
        case @"FMPERCENT":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.FmPercent.ToString("N1");
          else
            value = measureInfo.Fmpercent_std.ToString("N1");
          break;
        case @"ICW":
          value = measureInfo.Icw.ToString("N1");
          break;
        case @"ICWPERCENT":
          value = measureInfo.IcwPercent.ToString("N1");
          break;
        case @"RDNA":
          value = measureInfo.Rdna.ToString("N1");
          break;
        case @"TBW":
          value = measureInfo.Tbw.ToString("N1");
          break;
        case @"TBWPERCENT":
          value = measureInfo.TbwPercent.ToString("N1");
          break;
        case @"GROESSE":
          // Height is formatted without decimals.
          value = measureInfo.Groesse.ToString("N0");
          break;
        case @"FFM_FM_STD":
          value = measureInfo.Ffm_fm_std.ToString("N1");
          break;
        case @"FFM_FM":
        // BCMI shares this case with FFM_FM, so both columns show the same Ffm_Fm or Ffm_fm_std
        // value.
        case @"BCMI":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Ffm_Fm.ToString("N1");
          else
            value = measureInfo.Ffm_fm_std.ToString("N1");
          break;
        case @"BELLY_LENGTH":
          // The inner else binds to the zero check and the outer else to ShowBellylength, as
          // indented. When the setting is off the method returns null. A length of 0.00 shows the
          // translated "PatientCalc.NoValue" text, or "[PatientCalc.NoValue]" without a
          // translation.
          if (BelvaLor.Controler.BarController.ShowBellylength())
            if (0.00 == measureInfo.Belly_length)
              value = getText(talm, "PatientCalc", "NoValue");
            else
              value = measureInfo.Belly_length.ToString("N1");
          else
            return (null);
          break;
        case @"FOODTYPE":
          // The food type is shown as translated text keyed by the enum's name under "VelsaNo",
          // e.g. "VelsaNo.<name>". Without the VelsaNo licence the column returns null.
          if (LicenseController.Licenser.IsVelsaNo)
            value = getText(talm, "VelsaNo", measureInfo.FoodType.ToString());
          else
            return (null);
          break;
        case @"FFM_HYDRATION":
          // Hydration is shown with one decimal like the other percentages and masses.
          value = measureInfo.Ffm_hydration.ToString("N1");
          break;
        case @"AGE":
          // Age is shown as a whole number.
          value = measureInfo.Age.ToString("N0");
          break;
      }
      // Reached for every matched case that did not return null, and for unmatched names, where
      // the value is still the empty string.
      return value;
    }

    /// <summary>
    /// Gets a value from the measureinfo by its name
    /// </summary>
    /// <param name="fieldname">Name of the field</param>
    /// <param name="measureInfo">measureinfo</param>
    /// <returns>the value as object</returns>
    public static object GetValueFromName(string fieldname, MeasureInfo measureInfo, int rowNo)
    {
      // The default is an empty string boxed as object, so for unmatched names callers get a
      // string, not null. Each matched case returns the field's own value, with no formatting.
      object value = string.Empty;
      // Matching is case-insensitive in the same way as in the string method, and a null fieldname
      // throws here.
      switch (fieldname.ToUpper())
      {
        case @"SITZUNG_NR":
          value = measureInfo.Sitzung_Nr;
          break;
        case @"ORDNR":
          // ORDNR returns the caller's row number, boxed.
          value = rowNo;
          break;
        case @"DATUM":
          // The date is returned as stored, not as text.
          value = measureInfo.Datum;
          break;
        case @"GEWICHT":
          // Unlike the display method, a weight of 0.0 is returned as 0.0 rather than "-".
          value = measureInfo.Gewicht;
          break;
        case @"RZ":
          value = measureInfo.RzRARB;
          break;
        case @"XC":
          value = measureInfo.XcRARB;
          break;
        case @"FFXC":
          // Same column-to-field mapping as the display method: FFXC reads XcRBLB and FFRZ reads
          // RzRBLB.
          value = measureInfo.XcRBLB;
          break;
        case @"FFRZ":
          value = measureInfo.RzRBLB;
          break;
        case @"RZLARA":
          value = measureInfo.RzRALA;
          break;
        case @"XCLARA":
          value = measureInfo.XcRALA;
          break;
        case @"RZLALB":
          value = measureInfo.RzLALB;
          break;
        case @"XCLALB":
          value = measureInfo.XcLALB;
          break;
        case @"PA":
          value = measureInfo.PaRARB;
          break;
        case @"PALARA":
          value = measureInfo.PaRALA;
          break;
        case @"PALALB":
          value = measureInfo.PaLALB;
          break;
        case @"PALBRB":
          value = measureInfo.PaRBLB;
          break;
        case @"SKINFAT":
          value = measureInfo.UnderSkinFat;
          break;
        case @"BCM":
          value = measureInfo.Bcm;
          break;
        case @"ECWPERCENT":
          value = measureInfo.EcwPercent;
          break;
        case @"FM_STD":
          value = measureInfo.Fm_std;
          break;
        case @"FM":
          // Same Correction choice as the display method, so the raw value and its displayed text
          // come from the same field.
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Fm;
          else
            value = measureInfo.Fm_std;
          break;
        case @"FFMPERCENT_STD":
          value = measureInfo.Ffmpercent_std;
          break;
        case @"FFMPERCENT":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.FfmPercent;
          else
            value = measureInfo.Ffmpercent_std;
          break;
        case @"ZELLANTEIL":
          value = measureInfo.Zellanteil;
          break;
        case @"ECMDIVBCM":
          value = measureInfo.EcmDivBcm;
          break;
        case @"BMI":
          value = measureInfo.Bmi;
          break;
        case @"BCMPERCENT":
          value = measureInfo.BcmPercent;
          break;
        case @"BMR":
          value = measureInfo.Bmr;
          break;
        case @"DELETED":
          // DELETED returns the display strings "X" or "-" here, not the stored number, so this
          // column yields a string even though GetTypeFromName reports the Deleted field's type.
          if (0<measureInfo.Deleted)
            value = "X";
          else
            value = "-";
          break;
        case @"DFBCM":
          value = measureInfo.Dfbcm;
          break;
        case @"DFECM":
          value = measureInfo.Dfecm;
          break;
        case @"DFECW":
          value = measureInfo.Dfecw;
          break;
        case @"DFFFM_STD":
          value = measureInfo.Dfffm_std;
          break;
        case @"DFFFM":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Dfffm;
          else
            value = measureInfo.Dfffm_std;
          break;
        case @"DFFM_STD":
          value = measureInfo.Dffm_std;
          break;
        case @"DFFM":
          // The DF and DL corrected/standard pairs follow the same Correction rule as FM.
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Dffm;
          else
            value = measureInfo.Dffm_std;
          break;
        case @"DFGEWICHT":
          value = measureInfo.Dfgewicht;
          break;
        case @"DFTAGE":
          value = measureInfo.Dftage;
          break;
        case @"DFTBW":
          value = measureInfo.Dftbw;
          break;
        case @"DLBCM":
          value = measureInfo.Dlbcm;
          break;
        case @"DLECM":
          value = measureInfo.Dlecm;
          break;
        case @"DLECW":
          value = measureInfo.Dlecw;
          break;
        case @"DLFFM_STD":
          value = measureInfo.Dlffm_std;
          break;
        case @"DLFFM":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Dlffm;
          else
            value = measureInfo.Dlffm_std;
          break;
        case @"DLFM_STD":
          value = measureInfo.Dlfm_std;
          break;
        case @"DLFM":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Dlfm;
          else
            value = measureInfo.Dlfm_std;
          break;
        case @"DLGEWICHT":
          value = measureInfo.Dlgewicht;
          break;
        case @"DLTAGE":
          value = measureInfo.Dltage;
          break;
        case @"DLTBW":
          value = measureInfo.Dltbw;
          break;
        case @"ECM":
          value = measureInfo.Ecm;
          break;
        case @"ECMPERCENT":
          value = measureInfo.EcmPercent;
          break;
        case @"ECW":
          value = measureInfo.Ecw;
          break;
        case @"FFM_STD":
          value = measureInfo.Ffm_std;
          break;
        case @"FFM":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Ffm;
          else
            value = measureInfo.Ffm_std;
          break;
        case @"FMPERCENT_STD":
          value = measureInfo.Fmpercent_std;
          break;
        case @"FMPERCENT":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.FmPercent;
          else
            value = measureInfo.Fmpercent_std;
          break;
        case @"ICW":
          value = measureInfo.Icw;
          break;
        case @"ICWPERCENT":
          value = measureInfo.IcwPercent;
          break;
        case @"RDNA":
          value = measureInfo.Rdna;
          break;
        case @"TBW":
          value = measureInfo.Tbw;
          break;
        case @"TBWPERCENT":
          value = measureInfo.TbwPercent;
          break;
        case @"GROESSE":
          value = measureInfo.Groesse;
          break;
        case @"FFM_FM_STD":
          value = measureInfo.Ffm_fm_std;
          break;
        case @"FFM_FM":
        // BCMI shares FFM_FM's case here too.
        case @"BCMI":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Ffm_Fm;
          else
            value = measureInfo.Ffm_fm_std;
          break;
        case @"BELLY_LENGTH":
          // Belly length is returned whether or not ShowBellylength is on, and 0.00 is returned as
          // is.
          value = measureInfo.Belly_length;
          break;
        case @"FOODTYPE":
          // The food type is returned as the stored value without the VelsaNo licence check or any
          // translation.
          value = measureInfo.FoodType;
          break;
        case @"FFM_HYDRATION":
          value = measureInfo.Ffm_hydration;
          break;
        case @"AGE":
          // Age is returned unformatted.
          value = measureInfo.Age;
          break;
      }
      // For unmatched names this is still the boxed empty string from the start of the method.
      return value;
    }

    public static Type GetTypeFromName(string fieldname, MeasureInfo measureInfo)
    {
      // Stays null for unmatched names and for ORDNR, which has no case in this switch.
      Type value = null;
      // A null fieldname throws here, as in the other two methods.
      switch (fieldname.ToUpper())
      {
        case @"SITZUNG_NR":
          // The Type is taken from GetType on the stored value, so measureInfo must be non-null
          // for any matched name.
          value = measureInfo.Sitzung_Nr.GetType();
          break;
        case @"DATUM":
          value = measureInfo.Datum.GetType();
          break;
        case @"GEWICHT":
          value = measureInfo.Gewicht.GetType();
          break;
        case @"RZ":
          value = measureInfo.RzRARB.GetType();
          break;
        case @"XC":
          value = measureInfo.XcRARB.GetType();
          break;
        case @"FFXC":
          value = measureInfo.XcRBLB.GetType();
          break;
        case @"FFRZ":
          value = measureInfo.RzRBLB.GetType();
          break;
        case @"RZLARA":
          value = measureInfo.RzRALA.GetType();
          break;
        case @"XCLARA":
          value = measureInfo.XcRALA.GetType();
          break;
        case @"RZLALB":
          value = measureInfo.RzLALB.GetType();
          break;
        case @"XCLALB":
          value = measureInfo.XcLALB.GetType();
          break;
        case @"PA":
          value = measureInfo.PaRARB.GetType();
          break;
        case @"PALARA":
          value = measureInfo.PaRALA.GetType();
          break;
        case @"PALALB":
          value = measureInfo.PaLALB.GetType();
          break;
        case @"PALBRB":
          value = measureInfo.PaRBLB.GetType();
          break;
        case @"SKINFAT":
          value = measureInfo.UnderSkinFat.GetType();
          break;
        case @"BCM":
          value = measureInfo.Bcm.GetType();
          break;
        case @"ECWPERCENT":
          value = measureInfo.EcwPercent.GetType();
          break;
        case @"FM_STD":
          value = measureInfo.Fm_std.GetType();
          break;
        case @"FM":
          // For the Correction columns, the type comes from the same field the value methods read,
          // so the three methods agree on the source field.
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Fm.GetType();
          else
            value = measureInfo.Fm_std.GetType();
          break;
        case @"FFMPERCENT_STD":
          value = measureInfo.Ffmpercent_std.GetType();
          break;
        case @"FFMPERCENT":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.FfmPercent.GetType();
          else
            value = measureInfo.Ffmpercent_std.GetType();
          break;
        case @"ZELLANTEIL":
          value = measureInfo.Zellanteil.GetType();
          break;
        case @"ECMDIVBCM":
          value = measureInfo.EcmDivBcm.GetType();
          break;
        case @"BMI":
          value = measureInfo.Bmi.GetType();
          break;
        case @"BCMPERCENT":
          value = measureInfo.BcmPercent.GetType();
          break;
        case @"BMR":
          value = measureInfo.Bmr.GetType();
          break;
        case @"DELETED":
          // This reports the Deleted field's own type, while the value method returns "X" or "-"
          // for this column.
          value = measureInfo.Deleted.GetType();
          break;
        case @"DFBCM":
          value = measureInfo.Dfbcm.GetType();
          break;
        case @"DFECM":
          value = measureInfo.Dfecm.GetType();
          break;
        case @"DFECW":
          value = measureInfo.Dfecw.GetType();
          break;
        case @"DFFFM_STD":
          value = measureInfo.Dfffm_std.GetType();
          break;
        case @"DFFFM":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Dfffm.GetType();
          else
            value = measureInfo.Dfffm_std.GetType();
          break;
        case @"DFFM_STD":
          value = measureInfo.Dffm_std.GetType();
          break;
        case @"DFFM":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Dffm.GetType();
          else
            value = measureInfo.Dffm_std.GetType();
          // DF pairs use the same Correction switch as the value methods.
          break;
        case @"DFGEWICHT":
          value = measureInfo.Dfgewicht.GetType();
          break;
        case @"DFTAGE":
          value = measureInfo.Dftage.GetType();
          break;
        case @"DFTBW":
          value = measureInfo.Dftbw.GetType();
          break;
        case @"DLBCM":
          value = measureInfo.Dlbcm.GetType();
          break;
        case @"DLECM":
          value = measureInfo.Dlecm.GetType();
          break;
        case @"DLECW":
          value = measureInfo.Dlecw.GetType();
          break;
        case @"DLFFM_STD":
          value = measureInfo.Dlffm_std.GetType();
          break;
        case @"DLFFM":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Dlffm.GetType();
          else
            value = measureInfo.Dlffm_std.GetType();
          break;
        case @"DLFM_STD":
          value = measureInfo.Dlfm_std.GetType();
          break;
        case @"DLFM":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Dlfm.GetType();
          else
            value = measureInfo.Dlfm_std.GetType();
          // DL pairs follow the same rule.
          break;
        case @"DLGEWICHT":
          value = measureInfo.Dlgewicht.GetType();
          break;
        case @"DLTAGE":
          value = measureInfo.Dltage.GetType();
          break;
        case @"DLTBW":
          value = measureInfo.Dltbw.GetType();
          break;
        case @"ECM":
          value = measureInfo.Ecm.GetType();
          break;
        case @"ECMPERCENT":
          value = measureInfo.EcmPercent.GetType();
          break;
        case @"ECW":
          value = measureInfo.Ecw.GetType();
          break;
        case @"FFM_STD":
          value = measureInfo.Ffm_std.GetType();
          break;
        case @"FFM":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Ffm.GetType();
          else
            value = measureInfo.Ffm_std.GetType();
          break;
        case @"FMPERCENT_STD":
          value = measureInfo.Fmpercent_std.GetType();
          break;
        case @"FMPERCENT":
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.FmPercent.GetType();
          else
            value = measureInfo.Fmpercent_std.GetType();
          break;
        case @"ICW":
          value = measureInfo.Icw.GetType();
          break;
        case @"ICWPERCENT":
          value = measureInfo.IcwPercent.GetType();
          break;
        case @"RDNA":
          value = measureInfo.Rdna.GetType();
          break;
        case @"TBW":
          value = measureInfo.Tbw.GetType();
          break;
        case @"TBWPERCENT":
          value = measureInfo.TbwPercent.GetType();
          break;
        case @"GROESSE":
          value = measureInfo.Groesse.GetType();
          break;
        case @"FFM_FM_STD":
          value = measureInfo.Ffm_fm_std.GetType();
          break;
        case @"FFM_FM":
        case @"BCMI":
          // BCMI again resolves with FFM_FM.
          if (BelvaLor.Licensing.LicenseController.Licenser.LicenseData.Correction)
            value = measureInfo.Ffm_Fm.GetType();
          else
            value = measureInfo.Ffm_fm_std.GetType();
          break;
        case @"BELLY_LENGTH":
          // No ShowBellylength check here; the field's type is reported in every case.
          value = measureInfo.Belly_length.GetType();
          break;
        case @"FOODTYPE":
          // Gives the runtime type of the stored food type value, with no licence check.
          value = measureInfo.FoodType.GetType();
          break;
        case @"FFM_HYDRATION":
          value = measureInfo.Ffm_hydration.GetType();
          break;
        case @"AGE":
          value = measureInfo.Age.GetType();
          break;
      }
      // Returns null when no case matched.
      return value;
    }
  }
}
