using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BelvaLor.Core.Security
{
	/// <summary>
	/// AES (CBC, PKCS7) over UTF-8 text, written as Base64 of the random IV followed by the cipher text.
	/// The key is derived from the password with PBKDF2; without a password the program's own settings
	/// key is taken, so values it stores in its settings read back on any machine.
	/// </summary>
	public static class EncryptionHelper
	{
		private const string SETTINGS_KEY = "BelvaLorosition.Settings";
		private static readonly byte[] sm_salt = Encoding.UTF8.GetBytes("BelvaLor.Core.Security");

		public static string EncryptAES(string plainText, string password)
		{
			if (string.IsNullOrEmpty(plainText))
				return string.Empty;

			using (Aes aes = createAes(password))
			{
				aes.GenerateIV();
				using (MemoryStream stream = new MemoryStream())
				{
					stream.Write(aes.IV, 0, aes.IV.Length);
					using (CryptoStream crypto = new CryptoStream(stream, aes.CreateEncryptor(), CryptoStreamMode.Write))
					{
						byte[] data = Encoding.UTF8.GetBytes(plainText);
						crypto.Write(data, 0, data.Length);
					}
					return Convert.ToBase64String(stream.ToArray());
				}
			}
		}

		/// <summary>
		/// Throws CryptographicException or FormatException when the text was not encrypted with this
		/// password.
		/// </summary>
		public static string DecryptAES(string cipherText, string password)
		{
			if (string.IsNullOrEmpty(cipherText))
				return string.Empty;

			byte[] data = Convert.FromBase64String(cipherText);
			using (Aes aes = createAes(password))
			{
				byte[] iv = new byte[aes.BlockSize / 8];
				Array.Copy(data, iv, iv.Length);
				aes.IV = iv;
				using (ICryptoTransform decryptor = aes.CreateDecryptor())
				{
					byte[] plain = decryptor.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
					return Encoding.UTF8.GetString(plain);
				}
			}
		}

		private static Aes createAes(string password)
		{
			Aes aes = Aes.Create();
			using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password ?? SETTINGS_KEY, sm_salt, 1000))
				aes.Key = derive.GetBytes(32);
			return aes;
		}
	}
}
