using System.Data.OleDb;
using BelvaLor.Core.Logging;
using BelvaLor.Utils;

namespace BelvaLor.DataAccess
{
	/// <summary>
	///     Provides the shared instance of OleDbHelper.
	/// </summary>
    public sealed class OleDbStaticHelper
    {
        /// <summary>
        /// Created lazily without locking, so two threads calling at the same time may each create
        /// an instance and one gets replaced.
        /// </summary>
        private static OleDbHelper _oleDbHelper;

        /// <summary>
        /// Gets the default instance of OleDbHelper
        /// </summary>
        public static OleDbHelper GetInstance()
        {
            // First call creates the shared helper; every later call returns the same one,
            // including its cached connection.
            if (_oleDbHelper == null)
            {
                _oleDbHelper = new OleDbHelper();
            }

            return _oleDbHelper;
        }

        /// <summary>
        /// Private, so the helper is only reached through GetInstance.
        /// </summary>
        private OleDbStaticHelper()
        {
        }
    }
}
