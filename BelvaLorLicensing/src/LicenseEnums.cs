namespace BelvaLor.Licensing
{
	/// <summary>
	/// The edition a licence is for.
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
		VelsaNoSolo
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
