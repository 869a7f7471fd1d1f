using System.Xml.Serialization;
using System.IO;

namespace SyreTra
{
	/// <summary>
	/// Writes objects as XML to a file.
	/// </summary>
	public class Serialiser
	{

		#region PersistToFile

		public static void PersistToFile(object rec, string path)
		{
			XmlSerializer xmlSer = new XmlSerializer(rec.GetType());
			// FileMode.Append adds to an existing file, so repeated calls leave several XML
			// documents in one file.
			using (FileStream stream = new FileStream(path,FileMode.Append))
			{
				xmlSer.Serialize(stream, rec);
			}

		}

		#endregion

	}
}
