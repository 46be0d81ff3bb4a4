using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BelvaLor.Core.Security
{
	/// <summary>
	/// The program's two passwords, each kept as a salted SHA-256 hash in a file of its own in a
	/// folder: the application password (asked for at the start) and the settings password (asked
	/// for before the options open). The bool arguments choose the settings password.
	/// </summary>
	public class Authentication
	{
		private readonly string _directory;

		public Authentication(string directory)
		{
			_directory = directory;
		}

		private string file(bool isPasswordForSettings)
		{
			return Path.Combine(_directory, isPasswordForSettings ? "settings.pwd" : "application.pwd");
		}

		private static string hash(string salt, string password)
		{
			using (SHA256 sha = SHA256.Create())
				return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(salt + password)));
		}

		public bool ExistPassword(bool isPasswordForSettings)
		{
			return File.Exists(file(isPasswordForSettings));
		}

		/// <summary>
		/// Whether the input is the password; true where none is set.
		/// </summary>
		public bool CheckPassword(string input, bool isPasswordForSettings)
		{
			if (!ExistPassword(isPasswordForSettings))
				return true;
			string[] stored = File.ReadAllText(file(isPasswordForSettings)).Split(':');
			return 2 == stored.Length && stored[1] == hash(stored[0], input ?? string.Empty);
		}

		public bool SetPassword(string password, bool isPasswordForSettings)
		{
			try
			{
				string salt = Guid.NewGuid().ToString("N");
				File.WriteAllText(file(isPasswordForSettings), salt + ":" + hash(salt, password));
				return true;
			}
			catch (IOException)
			{
				return false;
			}
			catch (UnauthorizedAccessException)
			{
				return false;
			}
		}

		public void DeletePasswordFile(bool isPasswordForSettings)
		{
			File.Delete(file(isPasswordForSettings));
		}
	}
}
