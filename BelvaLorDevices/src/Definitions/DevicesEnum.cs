namespace BelvaLor.Devices.Definitions
{
	/// <summary>
	/// The meters the program talks to; the settings keep the name (MeterType).
	/// </summary>
	public enum DevicesEnum
	{
		None,
		Unknown,
		BsmBdf,
		Bsm,
		BiacorpusRX4000,
		Smartmeter3,
		Bod560,
		BiaVektor,
		BIAImpSpektrum,
		Galleria300,
		Galleria1200
	}
}
