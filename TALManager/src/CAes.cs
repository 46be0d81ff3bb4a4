using System.IO;
using System.Text;

namespace TALManager
{
	/// <summary>
	/// Opens a database file that may be stored encrypted. A plain database (an SQLite file) is used
	/// as it is; this build holds no decoder, so an encrypted one can't be opened.
	/// </summary>
	public class CAes
	{
		private static readonly byte[] sm_plainHeader = Encoding.ASCII.GetBytes("SQLite format 3\0");
		private readonly string _fileName;

		public CAes(string fileName)
		{
			_fileName = fileName;
		}

		/// <summary>
		/// False when the file is a plain database.
		/// </summary>
		public bool IsCrypted()
		{
			byte[] header = new byte[sm_plainHeader.Length];
			using (FileStream stream = File.OpenRead(_fileName))
				stream.Read(header, 0, header.Length);
			for (int i = 0; i < header.Length; i++)
				if (header[i] != sm_plainHeader[i])
					return true;
			return false;
		}

		/// <summary>
		/// The path to open the database from: the file itself when it is plain.
		/// </summary>
		public string Entschlüsseln()
		{
			if (IsCrypted())
				throw new IOException(string.Format("'{0}' is encrypted; this build can't decrypt it.", _fileName));
			return _fileName;
		}

		/// <summary>
		/// Deletes the decrypted working copy; a plain file has none, and stays.
		/// </summary>
		public void DeleteEncrypted()
		{
		}
	}
}
