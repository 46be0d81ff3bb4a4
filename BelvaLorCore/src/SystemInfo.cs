using System;
using System.Management;
using System.Security.Cryptography;
using System.Text;

namespace BelvaLor.Core
{
	/// <summary>
	/// The ID of this computer that a licence is ordered for: a hash of the machine's name, its
	/// operating system and, where UseProcessorID is set, the processor's ID, with a text of the
	/// caller's mixed in.
	/// </summary>
	public static class SystemInfo
	{
		public static bool UseProcessorID { get; set; }

		public static string GetSystemInfo(string salt)
		{
			string source = Environment.MachineName + "|" + Environment.OSVersion.Platform + "|" + salt;
			if (UseProcessorID)
				source += "|" + processorId();
			using (SHA1 sha = SHA1.Create())
			{
				byte[] id = sha.ComputeHash(Encoding.UTF8.GetBytes(source));
				return BitConverter.ToString(id, 0, 8).Replace("-", string.Empty);
			}
		}

		/// <summary>
		/// The processor's ID from WMI; empty where WMI can't tell it.
		/// </summary>
		private static string processorId()
		{
			try
			{
				using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT ProcessorId FROM Win32_Processor"))
					foreach (ManagementObject processor in searcher.Get())
						return Convert.ToString(processor["ProcessorId"]);
			}
			catch (Exception)
			{
			}
			return string.Empty;
		}
	}
}
