namespace BelvaLor.Kernel.Settings
{
  #region Hl7
  /// <summary>
  /// Hl7 Exporttype
  /// </summary>
  public enum Hl7Exporttype
  {
    /// <summary>
    /// The HL7 export types MDM, MDM with external documents, and ORU.
    /// </summary>
    MDM,
    MDM_EXTERNAL_DOCUMENTS,
    ORU,
  }

  /// <summary>
  /// HL7 filencoding
  /// </summary>
  public enum Hl7FileEncoding
  {
    /// <summary>
    /// The text encoding used for HL7 files, either ANSI or UTF-8.
    /// </summary>
    ANSI,
    UTF8,
  }
  #endregion // Hl7
}
