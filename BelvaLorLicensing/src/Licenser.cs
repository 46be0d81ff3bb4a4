namespace BelvaLor.Licensing
{
	/// <summary>
	/// The licence in force: its key, its data and the features it turns on. No key scheme is known
	/// to this build, so every feature stays off.
	/// </summary>
	public class Licenser
	{
		public Licenser(string licenseKey, LicenseData licenseData)
		{
			LicenseKey = licenseKey;
			LicenseData = licenseData;
		}

		public string LicenseKey { get; private set; }
		public LicenseData LicenseData { get; private set; }

		public bool IsAppImport { get { return false; } }
		public bool IsCalnevia { get { return false; } }
		public bool IsCalneviaDialyse { get { return false; } }
		public bool IsChildren { get { return false; } }
		public bool IsGdt { get { return false; } }
		public bool IsGeriatric { get { return false; } }
		public bool IsHL7 { get { return false; } }
		public bool IsMyLine { get { return false; } }
		public bool IsNutrabionik { get { return false; } }
		public bool IsObteLor { get { return false; } }
		public bool IsPdf { get { return false; } }
		public bool IsPflege { get { return false; } }
		public bool IsQrCode { get { return false; } }
		public bool IsSegmental { get { return false; } }
		public bool IsVelsaNo { get { return false; } }
		public bool IsVelsaNo2 { get { return false; } }
	}
}
