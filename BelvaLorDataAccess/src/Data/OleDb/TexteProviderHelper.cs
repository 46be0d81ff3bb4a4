using System.Configuration;
using System.Data.OleDb;

using BelvaLor.DataAccess;

namespace BelvaLor.Data.OleDb
{
	/// <summary>
	/// Provides methods for Texte data. 
	/// </summary>
	public sealed class TexteProviderHelper
	{
		#region Class Properties
		/// <summary>
		/// Gets or sets the connection string.
		/// </summary>
		/// <value>The connection string.</value>
		public static string ConnectionString { get; set; }
		#endregion

		#region Class Constructors
		/// <summary>
		/// This runs once before first use. ConnectionString is null when the appSettings key is
		/// missing, and the setter can replace it later.
		/// </summary>
		static TexteProviderHelper()
		{
			// dynamically load connection string
			ConnectionString = ConfigurationSettings.AppSettings["ConnectionString"];
		}
		#endregion


    }
}
