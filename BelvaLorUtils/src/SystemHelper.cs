using System.Security.Principal;

namespace BelvaLor.Utils
{
	public static class SystemHelper
	{
		/// <summary>
		/// True when the program runs with administrator rights.
		/// </summary>
		public static bool HasUserAdminRights()
		{
			using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
			{
				return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
			}
		}
	}
}
