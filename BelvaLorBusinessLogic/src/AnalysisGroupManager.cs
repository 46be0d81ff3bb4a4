/*
 * Hands analysis group creation, listing and name checks to a fresh AnalysisGroupDataProvider on
 * each call, keeping no state.
 */
using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	public static class AnalysisGroupManager
	{
		public static void Create(AnalysisGroupInfo group)
		{
			new AnalysisGroupDataProvider().Create(group);
		}

		/// <summary>
		/// The active analysis groups.
		/// </summary>
		public static AnalysisGroupCollection List()
		{
			return new AnalysisGroupDataProvider().List();
		}

		public static bool ExistGroupName(string name)
		{
			// A name counts as taken whenever the provider's Get returns a group rather than null.
			return new AnalysisGroupDataProvider().Get(name) != null;
		}
	}
}
