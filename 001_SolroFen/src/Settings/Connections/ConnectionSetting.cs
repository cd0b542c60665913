using System;
using System.ComponentModel;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace SolroFen.Settings.Connections
{
    /// <summary>
    /// One preferred connection of the settings. The connection itself, with its database and its
    /// custom colour (both kept in UIConnectionInfo.AdvancedOptions), is stored the way SSMS stores
    /// it: through UIConnectionInfo.SaveToStream and LoadFromStream. The add-in's own options of
    /// the entry are attributes of the same element.
    /// </summary>
    [Description("Preferred Connection")]
    public class ConnectionSetting : IXmlSerializable, ICloneable
    {
        private const string ConnectionElement = "Connection";
        private const string AliasAttribute = "Alias";
        private const string ConnectOnStartupAttribute = "ConnectOnStartup";
        private const string ShowAlertAttribute = "ShowAlert";
        private const string AlertTextAttribute = "AlertText";
        private const string ExecutionGuardAttribute = "ExecutionGuard";
        private const string DescriptionXmlAttribute = "Description";
        private const string IsImportantAttribute = "IsImportant";
        private const string ImportantHighlightMinutesAttribute = "ImportantHighlightMinutes";
        private const string ImportantHighlightAttribute = "ImportantHighlight";

        public ConnectionSetting()
        {
            ConnectionInfo = null;
            Alias = string.Empty;
            ConnectOnStartup = false;
            ShowAlert = false;
            AlertText = string.Empty;
            // A new entry follows the general execution guard setting.
            ExecutionGuard = ExecutionGuardSwitch.ByDefault;
            Description = string.Empty;
            IsImportant = false;
            ImportantHighlightMinutes = 0;
            ImportantHighlight = ImportantConnectionHighlight.None;
        }

        [DisplayName("Connection")]
        [ReadOnly(true)]
        public UIConnectionInfo ConnectionInfo { get; set; }

        /// <summary>
        /// Name shown for the connection instead of its server name; empty shows the server name.
        /// </summary>
        [Description("Name shown for the connection instead of its server name")]
        public string Alias { get; set; }

        [DisplayName("Connect on startup")]
        public bool ConnectOnStartup { get; set; }

        [DisplayName("Show alert")]
        public bool ShowAlert { get; set; }

        [DisplayName("Alert text")]
        public string AlertText { get; set; }

        [DisplayName("Execution guard")]
        [Description("On or Off overrides the general execution guard setting for this connection")]
        public ExecutionGuardSwitch ExecutionGuard { get; set; }

        [Description("Free text shown next to the connection in the list")]
        public string Description { get; set; }

        /// <summary>
        /// An important connection's windows are highlighted (ImportantHighlight) for
        /// ImportantHighlightMinutes from when they connect (ConnectionColorService).
        /// </summary>
        [DisplayName("Important")]
        public bool IsImportant { get; set; }

        [DisplayName("Highlight minutes")]
        public int ImportantHighlightMinutes { get; set; }

        [DisplayName("Highlight")]
        public ImportantConnectionHighlight ImportantHighlight { get; set; }

        /// <summary>
        /// The connection is copied too, so the clone and this entry do not share one
        /// UIConnectionInfo.
        /// </summary>
        public object Clone()
        {
            var clone = (ConnectionSetting)MemberwiseClone();
            clone.ConnectionInfo = ConnectionInfo != null ? ConnectionInfo.Copy() : null;
            return clone;
        }

        /// <summary>
        /// The alias, else the server name, as a list or a property grid shows the entry.
        /// </summary>
        public override string ToString()
        {
            if (!string.IsNullOrEmpty(Alias))
                return Alias;

            return ConnectionInfo != null ? ConnectionInfo.ServerName ?? string.Empty : string.Empty;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Reads the whole element into its own reader so the outer reader moves past it in one
            // step, whatever the connection loader consumes.
            var entryReader = XmlReader.Create(new StringReader(reader.ReadOuterXml()));
            entryReader.MoveToContent();

            // An absent attribute keeps the constructor default.
            Alias = entryReader.GetAttribute(AliasAttribute) ?? Alias;
            AlertText = entryReader.GetAttribute(AlertTextAttribute) ?? AlertText;
            ConnectOnStartup = ReadBoolean(entryReader, ConnectOnStartupAttribute, ConnectOnStartup);
            ShowAlert = ReadBoolean(entryReader, ShowAlertAttribute, ShowAlert);

            Description = entryReader.GetAttribute(DescriptionXmlAttribute) ?? Description;
            IsImportant = ReadBoolean(entryReader, IsImportantAttribute, IsImportant);
            var minutes = entryReader.GetAttribute(ImportantHighlightMinutesAttribute);
            if (!string.IsNullOrEmpty(minutes))
                ImportantHighlightMinutes = XmlConvert.ToInt32(minutes);

            ImportantConnectionHighlight highlight;
            if (Enum.TryParse(entryReader.GetAttribute(ImportantHighlightAttribute), out highlight))
                ImportantHighlight = highlight;

            ExecutionGuardSwitch executionGuard;
            if (Enum.TryParse(entryReader.GetAttribute(ExecutionGuardAttribute), out executionGuard))
                ExecutionGuard = executionGuard;

            // ConnectionInfo keeps its previous value when no connection element is present.
            if (entryReader.ReadToDescendant(ConnectionElement))
            {
                ConnectionInfo = UIConnectionInfo.LoadFromStream(entryReader);
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteAttributeString(AliasAttribute, Alias ?? string.Empty);
            writer.WriteAttributeString(ConnectOnStartupAttribute, XmlConvert.ToString(ConnectOnStartup));
            writer.WriteAttributeString(ShowAlertAttribute, XmlConvert.ToString(ShowAlert));
            writer.WriteAttributeString(AlertTextAttribute, AlertText ?? string.Empty);
            writer.WriteAttributeString(ExecutionGuardAttribute, ExecutionGuard.ToString());
            writer.WriteAttributeString(DescriptionXmlAttribute, Description ?? string.Empty);
            writer.WriteAttributeString(IsImportantAttribute, XmlConvert.ToString(IsImportant));
            writer.WriteAttributeString(ImportantHighlightMinutesAttribute, XmlConvert.ToString(ImportantHighlightMinutes));
            writer.WriteAttributeString(ImportantHighlightAttribute, ImportantHighlight.ToString());

            // A null connection writes only the attributes, which read back with ConnectionInfo
            // unchanged.
            if (ConnectionInfo != null)
            {
                writer.WriteStartElement(ConnectionElement);
                ConnectionInfo.SaveToStream(writer, true);
                writer.WriteEndElement();
            }
        }

        private static bool ReadBoolean(XmlReader reader, string attribute, bool defaultValue)
        {
            var value = reader.GetAttribute(attribute);
            return string.IsNullOrEmpty(value) ? defaultValue : XmlConvert.ToBoolean(value);
        }
    }
}
