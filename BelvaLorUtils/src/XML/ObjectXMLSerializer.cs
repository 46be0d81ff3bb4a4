using System.IO;
using System.Xml.Serialization;

namespace BelvaLor.XML
{
	/// <summary>
	/// Saves an object to an XML file and loads it back, with the XmlSerializer of the object's type.
	/// </summary>
	public class ObjectXMLSerializer
	{
		/// <summary>
		/// Loads an object of the type of <paramref name="template"/> from <paramref name="path"/>.
		/// Throws InvalidOperationException when the file is not such an object.
		/// </summary>
		public object Load(object template, string path)
		{
			using (FileStream stream = File.OpenRead(path))
				return new XmlSerializer(template.GetType()).Deserialize(stream);
		}

		/// <summary>
		/// Writes <paramref name="value"/> to <paramref name="path"/>, replacing the file; false when
		/// the file can't be written.
		/// </summary>
		public bool Save(object value, string path)
		{
			try
			{
				using (FileStream stream = File.Create(path))
					new XmlSerializer(value.GetType()).Serialize(stream, value);
				return true;
			}
			catch (IOException)
			{
				return false;
			}
			catch (System.UnauthorizedAccessException)
			{
				return false;
			}
		}
	}
}
