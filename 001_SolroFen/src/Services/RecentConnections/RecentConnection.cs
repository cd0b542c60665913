/*
 * Holds one connection with the local time it was last used, and reads and writes itself as one
 * XML element: the time as a LastUsed attribute, the connection as a Connection child in the form
 * UIConnectionInfo.SaveToStream writes. XmlSerializer builds an instance with the parameterless
 * constructor, then fills it through ReadXml.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Connections;

namespace SolroFen.Services.RecentConnections
{
    /// <summary>
    /// A connection a query window made, with when it was made last. Stored as SSMS stores a
    /// connection (UIConnectionInfo.SaveToStream), the time as an attribute.
    /// </summary>
    public class RecentConnection : IXmlSerializable
    {
        private const string ConnectionElement = "Connection";
        private const string LastUsedAttribute = "LastUsed";

        public RecentConnection()
        {
        }

        public RecentConnection(UIConnectionInfo connection, DateTime lastUsed)
        {
            Connection = connection;
            LastUsed = lastUsed;
        }

        public UIConnectionInfo Connection { get; private set; }

        public DateTime LastUsed { get; private set; }

        public string Title
        {
            get { return new ConnectionPresenter(Connection).Title; }
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // ReadOuterXml consumes the whole entry, so the outer reader ends up past it however
            // much LoadFromStream reads from the copy.
            var entryReader = XmlReader.Create(new StringReader(reader.ReadOuterXml()));
            entryReader.MoveToContent();
            LastUsed = XmlConvert.ToDateTime(entryReader.GetAttribute(LastUsedAttribute), XmlDateTimeSerializationMode.Local);
            // When no Connection element is present, Connection stays null.
            if (entryReader.ReadToDescendant(ConnectionElement))
                Connection = UIConnectionInfo.LoadFromStream(entryReader);
        }

        public void WriteXml(XmlWriter writer)
        {
            // The attribute has to be written before WriteStartElement, while the entry's own
            // element is still the open one.
            writer.WriteAttributeString(LastUsedAttribute, XmlConvert.ToString(LastUsed, XmlDateTimeSerializationMode.Local));
            writer.WriteStartElement(ConnectionElement);
            Connection.SaveToStream(writer, true);
            writer.WriteEndElement();
        }
    }
}
