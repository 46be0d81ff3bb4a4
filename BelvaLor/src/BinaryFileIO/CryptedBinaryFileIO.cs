using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using BelvaLor.Core.Security;

namespace BelvaLor.BinaryFileIO
{
	/// <summary>
	/// The program's file of one saved object (a nomogram file): the object serialized with the
	/// BinaryFormatter, encrypted with AES (EncryptionHelper) under this file format's own pass
	/// phrase.
	/// </summary>
	public class CryptedBinaryFileIO : IBinaryFileIO
	{
		private const string PASS_PHRASE = "BelvaLorosition.BinaryFileIO";

		public CryptedBinaryFileIO(string filename)
		{
			Filename = filename;
		}

		public string Filename { get; }

		public bool Save(object data)
		{
			using (MemoryStream stream = new MemoryStream())
			{
				new BinaryFormatter().Serialize(stream, data);
				File.WriteAllText(Filename, EncryptionHelper.EncryptAES(Convert.ToBase64String(stream.ToArray()), PASS_PHRASE));
			}
			return true;
		}

		public object Load()
		{
			byte[] data = Convert.FromBase64String(EncryptionHelper.DecryptAES(File.ReadAllText(Filename), PASS_PHRASE));
			using (MemoryStream stream = new MemoryStream(data))
				return new BinaryFormatter().Deserialize(stream);
		}
	}
}
