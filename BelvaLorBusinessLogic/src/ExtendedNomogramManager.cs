using System.IO;
using BelvaLor.Core;
using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	public static class ExtendedNomogramManager
	{
		/// <summary>
		/// The extended nomogram database, beside the program.
		/// </summary>
		private static readonly string sm_fileName = Path.Combine(Env.BASE_DIRECTORY, "extendednomogram.mdb");

		/// <summary>
		/// The reference nomogram for the sex, age and height; null when none covers them.
		/// </summary>
		public static ExtendedNomogramInfo GetNomogram(SexEnum sex, int age, int height)
		{
			return new ExtendedNomogramProvider(sm_fileName).Get(sex, age, height);
		}
	}
}
