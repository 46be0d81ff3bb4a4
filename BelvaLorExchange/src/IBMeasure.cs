/*
 * Turns one source measurement row into typed fields and serves both the regular measure table and
 * the STA measure table. The id column present in the row decides which table the row came from.
 * That choice sets how the session number, weight, BCM and Ecw_Percent are filled.
 */
using System;
using System.Data;
using BelvaLor.Info;

namespace BelvaLor.Exchange
{
  internal class IBMeasure : Info.Model
  {
    #region Member
    public int ID;
    public int PATIENT_ID;
    public DateTime DATUM;
    public double GEWICHT;
    public int GROESSE;
    public short XC;
    public short RZ;
    public int SITZUNG_NR;
    public double BCM;
    public double Ecw_Percent;

    public bool IsManualStaMeasure;
    #endregion

    #region Konstruktor
    /// <summary>
    /// Creates a new instance of the BelvaLor.Exchange.IBMeasure class
    /// </summary>
    /// <param name="row">Source data row.</param>
    public IBMeasure(DataRow row)
    {
      bool isSegmentalMeasure = false;

      this.IsManualStaMeasure = false;

      this.PATIENT_ID = Int32.Parse(row["patient_id"].ToString());      
      this.DATUM = base.getDateTime(row["datum"]);

      // Reading a column the row lacks throws ArgumentException, so a row without MESSUNG_ID is
      // read as an STA row via MESSTA_ID. A non-numeric id throws FormatException, which is not
      // caught.
      try
      {
        this.ID = Int32.Parse(row["MESSUNG_ID"].ToString());
      }
      catch (ArgumentException)
      {
        this.ID = Int32.Parse(row["MESSTA_ID"].ToString());
        
        // The arguments are placed by index, so the patient id appears first in the logged text.
        string mes = string.Format("importing STA-measure: Patient: {1} - Measure: {0}", this.ID, this.PATIENT_ID);
        BelvaLor.Core.Logging.Logger.Instance.Write(mes);
        isSegmentalMeasure = true;
        this.IsManualStaMeasure = true;
      }
     
      this.GROESSE = (int)base.getDouble(row["groesse"]);
      this.XC = base.getShort(row["xc"]);
      this.RZ = base.getShort(row["rz"]);

      if (isSegmentalMeasure)
      {
        // STA rows get session 1 and weight 0, plus their own bcm and ecwpercent. Regular rows
        // carry their session and weight and leave BCM and Ecw_Percent at 0.
        this.SITZUNG_NR = 1;
        this.GEWICHT = 0;
        this.BCM = base.getDouble(row["bcm"]);
        this.Ecw_Percent = base.getDouble(row["ecwpercent"]);
      }
      else
      {
        this.SITZUNG_NR = base.getInt(row["SITZUNG_NR"]);
        this.GEWICHT = base.getDouble(row["gewicht"]);
        this.BCM = 0;
        this.Ecw_Percent = 0;
      }
    }
    #endregion
  }
}
