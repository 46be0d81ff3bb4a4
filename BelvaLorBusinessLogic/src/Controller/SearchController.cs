namespace BelvaLor.BusinessLogic.Controller
{
	/// <summary>
	/// The patient search: at most MAX_HITS results are listed; past that the list ends with the
	/// entry TO_MANY_RESULTS_TEXT, which the list shows as the text "MehrAlsXTreffer".
	/// </summary>
	public static class SearchController
	{
		public const int MAX_HITS = 100;

		public const string TO_MANY_RESULTS_TEXT = "@tomanyresults@";
	}
}
