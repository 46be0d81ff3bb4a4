namespace BelvaLor.Core
{
	/// <summary>
	/// The demo licence allows no more patients.
	/// </summary>
	public class DemoException : BelvaLorException
	{
		public DemoException(int maxPatientCount)
			: base(string.Format("The demo allows at most {0} patients.", maxPatientCount))
		{
			MaxPatientCount = maxPatientCount;
		}

		public int MaxPatientCount { get; private set; }
	}
}
