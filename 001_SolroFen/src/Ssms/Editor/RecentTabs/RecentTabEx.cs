/*
 * Holds one editor tab's path, extension, text and connections, and maps them to and from XML
 * through IXmlSerializable. WriteXml writes Path only when it is non-empty, then Extension and
 * Content, then one ConnectionInfo element per connection. ReadXml looks up the same element
 * names, so both methods must keep using matching names. On reading, the connections are rebuilt
 * into one UIConnectionGroupInfo, which is created from the first connection found.
 */
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace SolroFen.Ssms.Editor.RecentTabs
{
// ReSharper disable RedundantNameQualifier

    [System.Obsolete]
    public class RecentTabEx : IXmlSerializable
    {
        string _path;
        string _extension;
        string _content;
        UIConnectionGroupInfo _connectionGroup;

        public string Path { [MethodImpl(MethodImplOptions.NoInlining)] get { return _path; } [MethodImpl(MethodImplOptions.NoInlining)] set { _path = value; } }
        public string Extension { [MethodImpl(MethodImplOptions.NoInlining)] get { return _extension; } [MethodImpl(MethodImplOptions.NoInlining)] set { _extension = value; } }
        public string Content { [MethodImpl(MethodImplOptions.NoInlining)] get { return _content; } [MethodImpl(MethodImplOptions.NoInlining)] set { _content = value; } }
        public UIConnectionGroupInfo ConnectionGroup { [MethodImpl(MethodImplOptions.NoInlining)] get { return _connectionGroup; } [MethodImpl(MethodImplOptions.NoInlining)] set { _connectionGroup = value; } }

        #region IXmlSerializable Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public XmlSchema GetSchema()
        {
            // No schema is supplied for this type.
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReadXml(XmlReader reader)
        {
            // Reading the outer XML consumes the whole element from the caller's reader, and the
            // child elements can then be looked up by name in any order.
            var item = XElement.Parse(reader.ReadOuterXml());

            var pathElement = item.Element(XName.Get("Path"));
            // An absent Path leaves the property unchanged. For Extension and Content, the
            // explicit string casts give null when the element is missing.
            if (pathElement != null)
                Path = pathElement.Value;
            Extension = (string)item.Element(XName.Get("Extension"));
            Content = (string)item.Element(XName.Get("Content"));

            foreach (var uiConnectionInfoElement in item.Elements(XName.Get("ConnectionInfo")))
            {
                using (var xmlReader = uiConnectionInfoElement.CreateReader())
                {
                    // Positions the new reader on the ConnectionInfo element itself before
                    // UIConnectionInfo reads from it.
                    xmlReader.MoveToContent();
                    var connectionInfo = UIConnectionInfo.LoadFromStream(xmlReader);

                    // The first connection creates the group and later ones are added to it. With
                    // no ConnectionInfo elements, ConnectionGroup stays as it was, which is null
                    // on a new object.
                    if (ConnectionGroup == null)
                        ConnectionGroup = new UIConnectionGroupInfo(connectionInfo);
                    else
                        ConnectionGroup.Add(connectionInfo);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void WriteXml(XmlWriter writer)
        {
            // A null or empty Path writes no element, so ReadXml later leaves Path unset.
            if (!string.IsNullOrEmpty(Path))
            {
                writer.WriteStartElement("Path");
                writer.WriteString(Path);
                writer.WriteEndElement();
            }

            writer.WriteStartElement("Extension");
            writer.WriteString(Extension);
            writer.WriteEndElement();

            writer.WriteStartElement("Content");
            writer.WriteString(Content);
            writer.WriteEndElement();

            if (ConnectionGroup != null)
                foreach (var item in ConnectionGroup)
                {
                    writer.WriteStartElement("ConnectionInfo");
                    // Each connection gets its own ConnectionInfo wrapper, which ReadXml
                    // enumerates by that name.
                    item.SaveToStream(writer, true);
                    writer.WriteEndElement();
                }
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object before it
        /// calls ReadXml.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RecentTabEx()
        {
        }

        #endregion
    }
}
