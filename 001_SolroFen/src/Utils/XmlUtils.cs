using System.IO;
using System.Xml.Serialization;

namespace SolroFen.Utils
{
    public static class XmlUtils
    {
        /// <summary>
        /// The object as the XmlSerializer of its own type writes it.
        /// </summary>
        public static string Serialize(object value)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value);
                return writer.ToString();
            }
        }
    }
}
