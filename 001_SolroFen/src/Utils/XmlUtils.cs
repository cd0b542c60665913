using System.IO;
using System.Xml.Serialization;

namespace SolroFen.Utils
{
    /// <summary>
    /// An object as XML text (XmlSerializer of its own type) and back, for the clipboard and for
    /// text files.
    /// </summary>
    public static class XmlUtils
    {
        public static string Serialize(object value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value);
                return writer.ToString();
            }
        }

        /// <exception cref="System.InvalidOperationException">The text is not XML of a T.</exception>
        public static T Deserialize<T>(string xml)
        {
            using (var reader = new StringReader(xml))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}
