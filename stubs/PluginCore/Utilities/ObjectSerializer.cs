// Stand-in for the host program's API (PluginCore.Utilities.ObjectSerializer): saves and loads [Serializable] settings objects.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace PluginCore.Utilities
{
    public static class ObjectSerializer
    {
        public static void Serialize(string file, object obj)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(file));
            Directory.CreateDirectory(dir);
            using (FileStream stream = File.Create(file))
            {
                new BinaryFormatter().Serialize(stream, obj);
            }
        }

        /// <summary>Reads the object saved in file; returns defaultObject when the file can't be read.</summary>
        public static object Deserialize(string file, object defaultObject)
        {
            try
            {
                using (FileStream stream = File.OpenRead(file))
                {
                    return new BinaryFormatter().Deserialize(stream);
                }
            }
            catch
            {
                return defaultObject;
            }
        }
    }
}
