using System.IO;
using BelvaLor.Core;

namespace BelvaLor.Licensing
{
	/// <summary>
	/// Reads the licence key file and holds the licence in force.
	/// </summary>
	public static class LicenseController
	{
		/// <summary>
		/// The licence in force; null until Init has run.
		/// </summary>
		public static Licenser Licenser { get; private set; }

		/// <summary>
		/// Reads the key from <paramref name="licenceFile"/>. Without a file or key the program runs as
		/// the demo. A key is checked against the key scheme; this build knows none, so a key given is
		/// refused with a BelvaLorException and the demo stays in force.
		/// </summary>
		public static void Init(string licenceFile, string productVersion)
		{
			string key = File.Exists(licenceFile) ? File.ReadAllText(licenceFile).Trim() : string.Empty;
			Licenser = new Licenser(key, new LicenseData());
			if (key.Length > 0)
				throw new BelvaLorException(string.Format("The licence key in '{0}' is not valid for version {1}; the program runs as demo.", licenceFile, productVersion));
		}

		public static void WriteKeyToFile(string licenceFile, string key)
		{
			File.WriteAllText(licenceFile, key);
		}
	}
}
