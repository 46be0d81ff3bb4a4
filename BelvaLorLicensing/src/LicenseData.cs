namespace BelvaLor.Licensing
{
	/// <summary>
	/// What a licence grants. Without a valid key it is the demo's: no feature, 20 patients.
	/// </summary>
	public class LicenseData
	{
		public ApplicationTypeEnum ApplicationType { get; private set; } = ApplicationTypeEnum.CRD;
		public LicenseTypeEnum LicenseType { get; private set; } = LicenseTypeEnum.None;
		public string ApplicationName { get; private set; } = "BelvaLorosition";
		public string Anbieter { get; private set; } = string.Empty;
		public string CustomerNo { get; private set; } = string.Empty;
		public string LicenseID { get; private set; } = string.Empty;
		public string DefaultCountry { get; private set; } = "DE";
		public bool IsDemo { get; private set; } = true;
		public int RemainingDays { get; private set; }
		public bool Correction { get; private set; }
	}
}
