namespace BelvaLor.Licensing
{
	/// <summary>
	/// The edition a licence is for. The code names the two professional editions both ways.
	/// </summary>
	public enum LicenseTypeEnum
	{
		None,
		Professional,
		ProfessionalScientific,
		Professionell,
		Calnevia,
		CalneviaDialyse,
		DiaSens,
		VelsaNoSolo,
		LICENSE_PROFESSIONAL = Professional,
		LICENSE_PROFESSIONAL_SCIENTIFIC = ProfessionalScientific
	}

	/// <summary>
	/// The product line a licence is for; it picks defaults, splash images and texts.
	/// </summary>
	public enum ApplicationTypeEnum
	{
		CRD,
		CRD_DACH,
		SEG,
		Professional,
		BelvaLor70,
		CalneVia,
		Clinic,
		Dialysis,
		Geriatric,
		MediImpact,
		MediTrainer,
		MyFit,
		MyLine,
		MySuite,
		SilvereUnit,
		VelsaNo
	}
}
