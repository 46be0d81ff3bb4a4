using BelvaLor.Controler;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	public static class IssuerController
	{
		/// <summary>
		/// Makes the default user the user of the running program.
		/// </summary>
		public static void ChangeToDefaultIssuer()
		{
			foreach (IssuerInfo issuer in new IssuerManager().List())
				if (1 == issuer.Isdefault)
					ApplicationControler.ApplicationSettings.Issuer = issuer;
		}
	}
}
