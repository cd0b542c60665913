/*
 * Stores a titled list of recent editor tabs as XML, each tab holding a file path and a group of
 * server connections. Load and Save pass the whole set to XML reader and writer extensions, and
 * each RecentTab writes its own children: an optional Path element, then one Server element per
 * connection, whose content comes from the connection classes' SaveToStream and LoadFromStream.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Utils;

namespace SolroFen.Ssms.Editor.RecentTabs
{
    [Obsolete()]
    public class RecentTabsSet
    {
        private string _title;
        private RecentTab[] _items;


        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public RecentTab[] Items
        {
            get { return _items; }
            set { _items = value; }
        }


        #region RecentTabsSet IO Methods

        public static RecentTabsSet Load(string filePath)
        {
            // The reader is disposed when the using block ends, after the set has been built from
            // it.
            using (var stream = XmlReader.Create(filePath))
            {
                return stream.Deserialize<RecentTabsSet>();
            }
        }

        public void Save(string filePath)
        {
            using (var stream = XmlWriter.Create(filePath))
            {
                stream.Serialize(this);
            }
        }

        #endregion

        [Obsolete()]
        public class RecentTab : IXmlSerializable
        {
            private string _path;
            private UIConnectionGroupInfo _connectionGroup;

            public string Path
            {
                get { return _path; }
                set { _path = value; }
            }

            public UIConnectionGroupInfo ConnectionGroup
            {
                get { return _connectionGroup; }
                set { _connectionGroup = value; }
            }


            #region **IXmlSerializable Members**

            public XmlSchema GetSchema()
            {
                return null;
            }

            public void ReadXml(XmlReader reader)
            {
                // ReadOuterXml returns the tab's whole element and also moves the reader past it,
                // so the enclosing deserializer continues at the next sibling.
                var root = XElement.Parse(reader.ReadOuterXml());

                var pathElement = root.Element("Path");
                // A missing Path element leaves Path unchanged, so a path saved as empty comes
                // back null.
                if (pathElement != null)
                {
                    Path = pathElement.Value;
                }

                foreach (var server in root.Elements("Server"))
                {
                    using (var serverReader = server.CreateReader())
                    {
                        // Positions the new reader on the Server element itself before
                        // LoadFromStream reads it.
                        serverReader.MoveToContent();

                        var connectionInfo = UIConnectionInfo.LoadFromStream(serverReader);
                        // The first Server element creates the group and later ones are appended;
                        // with no Server elements a fresh tab keeps a null ConnectionGroup.
                        if (ConnectionGroup == null)
                            ConnectionGroup = new UIConnectionGroupInfo(connectionInfo);
                        else
                            ConnectionGroup.Add(connectionInfo);
                    }
                }
            }

            public void WriteXml(XmlWriter writer)
            {
                if (!string.IsNullOrEmpty(Path))
                {
                    writer.WriteStartElement("Path");
                    writer.WriteString(Path);
                    writer.WriteEndElement();
                }

                if (ConnectionGroup != null)
                {
                    foreach (var group in ConnectionGroup)
                    {
                        // Each connection gets its own Server wrapper so that ReadXml can load
                        // them one at a time.
                        writer.WriteStartElement("Server");
                        group.SaveToStream(writer, true);
                        writer.WriteEndElement();
                    }
                }
            }

            #endregion
        }
    }
}
