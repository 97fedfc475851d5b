// Stands in for the maker's library BrightJade (not in the repo): the base of files kept with
// XmlSerializer.
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace BrightJade.Xml
{
    /// <summary>
    /// A subclass is written and read whole by XmlSerializer, with its own [Xml...] attributes.
    /// This class adds nothing to the file.
    /// </summary>
    public class XmlFile
    {
        public static T Load<T>(string path) where T : XmlFile
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (FileStream stream = File.OpenRead(path))
            {
                return (T)serializer.Deserialize(stream);
            }
        }

        public void Save(string path)
        {
            XmlSerializer serializer = new XmlSerializer(GetType());
            using (StreamWriter writer = new StreamWriter(path, false, new UTF8Encoding(false)))
            {
                serializer.Serialize(writer, this);
            }
        }
    }
}
