using System.Xml.Serialization;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace SolroFen.Ssms.Sessions
{
    /// <summary>
    /// This represents a session file which is a file that SolroFen knows where its located and which connection it wants to apply to it
    /// </summary>
    public class SessionFile : IXmlSerializable
    {
        public string Path { get; set; }
        public UIConnectionInfo Connection { get; set; }

        /// <summary>
        /// The path and connection under the column names of the sessions editor's grid.
        /// </summary>
        public string DisplayName { get { return Path; } set { Path = value; } }
        public UIConnectionInfo ConnectionName { get { return Connection; } set { Connection = value; } }

        public SessionFile()
        {
            Path = string.Empty;
            Connection = null;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Reads the whole element into its own reader so the outer reader moves past it in one
            // step, whatever the connection loader consumes.
            var connReader = XmlReader.Create(new StringReader(reader.ReadOuterXml()));
            connReader.MoveToContent();

            // Path comes from an attribute, so it is null when the attribute is absent, not the
            // empty string set in the constructor.
            Path = connReader.GetAttribute(SolroFenConsts.SessionFileOriginalPathElementAttribute);
            // Connection keeps its previous value when no connection element is present.
            if(connReader.ReadToDescendant(SolroFenConsts.SessionConnectionElement))
            {
                Connection = UIConnectionInfo.LoadFromStream(connReader);
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString(SolroFenConsts.SessionFileOriginalPathElementAttribute, this.Path);

            // A null connection writes only the path attribute, which reads back with Connection
            // unchanged.
            if(this.Connection != null)
            {
                writer.WriteStartElement(SolroFenConsts.SessionConnectionElement);
                this.Connection.SaveToStream(writer, true);
                writer.WriteEndElement();
            }
        }
    }
}
