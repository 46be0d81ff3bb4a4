using Microsoft.Win32;

namespace BelvaLor.Helpers
{
	/// <summary>
	/// Reads a key of the system registry (on Mono, its registry emulation).
	/// </summary>
	public class Registry
	{
		private RegistryKey _key;

		/// <summary>
		/// Opens the key below the root (HKEY_LOCAL_MACHINE, HKEY_CURRENT_USER); false where it
		/// isn't there.
		/// </summary>
		public bool OpenKey(string root, string path, bool writable)
		{
			RegistryKey baseKey = "HKEY_CURRENT_USER" == root ? Microsoft.Win32.Registry.CurrentUser : Microsoft.Win32.Registry.LocalMachine;
			_key = baseKey.OpenSubKey(path, writable);
			return _key != null;
		}

		public object GetValue(string name)
		{
			return _key?.GetValue(name);
		}
	}
}
