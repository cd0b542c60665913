/*
 * Holds a file path plus optional SQL Server connection details and converts them to and from XML.
 * The XML layout is a Path attribute on the element and, when a connection exists, a Connection
 * child element. WriteXml and ReadXml use the same layout, so XmlSerializer can save and restore
 * the object. Copy returns a separate instance whose connection is duplicated rather than shared.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace SolroFen.Features.Workspaces
{
    [System.Obsolete]
    public class SessionFile : IXmlSerializable
    {
        public string Path { get; set; }
        public UIConnectionInfo Connection { get; set; }

        public SessionFile()
        {
            Path = string.Empty;
            Connection = null;
        }

        public SessionFile Copy()
        {
            var c = new SessionFile();
            c.Path = Path;
            c.Connection = Connection != null ? Connection.Copy() : null;
            return c;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // The whole current element is read into a string and parsed by a separate reader, so
            // the outer reader always moves past the element, however much the inner parse reads.
            XmlReader childReader = XmlReader.Create(new System.IO.StringReader(reader.ReadOuterXml()));
            
            childReader.MoveToContent();
            // GetAttribute gives null when the attribute is absent, so Path can end up null.
            Path = childReader.GetAttribute("Path");

            // If there is no Connection element, the existing Connection value is kept.
            if (childReader.ReadToDescendant("Connection"))
            {
                Connection = UIConnectionInfo.LoadFromStream(childReader);
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString("Path", Path);

            if (Connection != null)
            {
                writer.WriteStartElement("Connection");
                Connection.SaveToStream(writer, true);
                writer.WriteEndElement();
            }
        }
    }
}
