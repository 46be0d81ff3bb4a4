using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	/// <summary>
	/// The users (issuers) of the program.
	/// </summary>
	public class IssuerManager
	{
		private readonly IssuerDataProvider _provider = new IssuerDataProvider();

		public IssuerCollection List()
		{
			return _provider.List();
		}

		public uint Create(IssuerInfo issuer)
		{
			return _provider.Create(issuer);
		}

		public bool Update(IssuerInfo issuer)
		{
			return _provider.Update(issuer);
		}

		/// <summary>
		/// The active user with this name and password; null when there is none.
		/// </summary>
		public IssuerInfo Login(string name, string password)
		{
			return _provider.Login(name, password);
		}

		/// <summary>
		/// Deactivates the users and activates the default user.
		/// </summary>
		public bool DisableIssuerManagement()
		{
			return _provider.DisableIssuerManagement();
		}

		/// <summary>
		/// How many measurements the user has taken.
		/// </summary>
		public int GetMeasureCount(IssuerInfo issuer)
		{
			return new MeasurementDataProvider().GetMeasureCount(issuer);
		}
	}
}
