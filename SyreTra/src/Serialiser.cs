/*
 * Writes any object as XML to a file using XmlSerializer and the object's runtime type. The file
 * is opened in Append mode, so each call adds another complete XML document to the end of the
 * file, and the file is created if it does not exist.
 */
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace SyreTra
{
    /// <summary>
    /// Serialises and De-serialises record objects
    /// </summary>
    public class Serialiser
    {
        public static void PersistToFile(object rec, string path)
        {
            XmlSerializer serializer = new XmlSerializer(rec.GetType());
            using (FileStream file = new FileStream(path, FileMode.Append))
            {
                serializer.Serialize(file, rec);
            }
        }
    }
}
