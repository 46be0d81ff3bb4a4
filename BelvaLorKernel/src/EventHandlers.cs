using System.Windows.Forms;

namespace BelvaLor.Kernel
{
  #region Application
  #region Patient
  /// <summary>
  /// Represents the method that will handle a patient event
  /// </summary>
  public delegate void PatientEventHandler(Info.PatientInfo patientInfo, PatientEventArgs e);

  /// <summary>
  /// Represents the method that will handle a saved patient together with its previous age
  /// </summary>
  public delegate void PatientSavedEventHandler(Info.PatientInfo patientInfo, int oldAge, System.EventArgs e);

  /// <summary>
  /// Represents the method that will handle an age plausibility error
  /// of a patient and a measurement
  /// </summary>
  public delegate void AgePlausibilityErrorEventHandler(Info.PatientInfo patientInfo, Info.MeasureInfo measureInfo, System.EventArgs e);

  /// <summary>
  /// Represents the method that will handle a plausibility error
  /// of a patient and a measurement
  /// </summary>
  public delegate void PlausibilityErrorEventHandler(Info.PatientInfo patientInfo, Info.MeasureInfo measureInfo, System.EventArgs e);
  #endregion // Patient

  #region BelvaLorosition
  #region MeasuringDataMetabolic
  /// <summary>
  /// Represents the method that will handle printing of metabolic data
  /// </summary>
  public delegate void PrintMetabolicEventHandler(Info.MetabolicInfo metabolicInfo, System.EventArgs e);
  #endregion // MeasuringDataMetabolic

  #region MeasuringDataAnalysis
  /// <summary>
  /// Represents the method that will handle printing of an analysis measure list
  /// </summary>
  public delegate void PrintCRDEventHandler(Info.AnalysisMeasureCollection analysisMeasureList, PrintCRDEventArgs e);
  #endregion // MeasuringDataAnalysis
  #endregion // BelvaLorosition
  #endregion

  #region BiaBall
  /// <summary>
  /// Delegate for mouse events of the BIA ball control, carrying BiaMouseEventArgs.
  /// </summary>
  public delegate void BiaMouseEventHandler(object sender, BiaMouseEventArgs e);
  #endregion

  #region StatusBar
  /// <summary>
  /// Delegate for mouse events on the status bar, carrying StatusBarMouseEventArgs.
  /// </summary>
  public delegate void StatusBarMouseEventHandler(object sender, StatusBarMouseEventArgs e);
  #endregion
}
