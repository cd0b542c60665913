using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace SolroFen.Utils
{
    /// <summary>
    /// Objects as XML text (XmlSerializer), as the clipboard and the stored lists carry them.
    /// </summary>
    public static class XmlUtils
    {
        public static string Serialize<T>(T value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value);
                return writer.ToString();
            }
        }

        /// <summary>
        /// Throws when the text is no XML of a T.
        /// </summary>
        public static T Deserialize<T>(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        public static T Deserialize<T>(this XmlReader reader)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        public static void Serialize<T>(this XmlWriter writer, T value)
        {
            new XmlSerializer(typeof(T)).Serialize(writer, value);
        }
    }
}
