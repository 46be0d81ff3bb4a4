using System.IO;
using System.Reflection;

namespace BelvaLor.Utils
{
	public static class SerializationHelper
	{
		/// <summary>
		/// Writes a resource embedded in the program into a file.
		/// </summary>
		public static void WriteEmbeddedFile(string resourceName, string fileName)
		{
			using (Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
			using (FileStream file = File.Create(fileName))
				resource.CopyTo(file);
		}
	}
}
