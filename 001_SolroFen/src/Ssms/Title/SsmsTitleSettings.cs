/*
 * Holds the caption switch and patterns read by SsmsTitleService, serialized to XML with
 * TitlePattern as the single stored copy of the connected pattern. The constructor sets each
 * starting value, since DefaultValue attributes only describe defaults and assign nothing. The
 * part patterns and the no-documents pattern start empty. An empty part pattern makes @Solution,
 * @Project or @Connection vanish, and an empty no-documents pattern keeps the saved SSMS caption
 * while no document is open.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace SolroFen.Ssms.Title {
    public class SsmsTitleSettings {
        [Description("Title set to SSMS main window when connected document is open.\r\n" +
                     "You can use following Tokens: @Server, @Database, @User, @FileName, @Ssms (for original SSMS caption)")]
        [DefaultValue("@FileName - @Server.@Database (@User) - @Ssms")]
        [DisplayName("Connected document window title pattern")]
        public string TitlePattern { get; set; }

        [DisplayName("Disconnected document window title pattern")]
        [Description("Title set to SSMS main window when disconnected document is open.\r\n" +
                     "You can use following Tokens: @FileName, @Ssms (for original SSMS caption)")]
        [DefaultValue("@FileName - @Ssms")]
        public string NoConnectionTitlePattern { get; set; }

        /// <summary>
        /// The title is rewritten only while this is set.
        /// </summary>
        [DisplayName("Use custom SSMS window caption")]
        [DefaultValue(false)]
        public bool UseCustomTitle { get; set; }

        /// <summary>
        /// The caption pattern of the options page: the connected document pattern under its
        /// page's name, so it is stored once.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public string SSMSWindowTitleCustomPattern
        {
            // Both accessors forward to TitlePattern, and XmlIgnore keeps the same value from
            // being serialized twice.
            get { return TitlePattern; }
            set { TitlePattern = value; }
        }

        [DisplayName("Caption pattern without documents")]
        public string SSMSWindowTitleCustomNoDocumentsPattern { get; set; }

        [DisplayName("Solution pattern")]
        public string SolutionPattern { get; set; }

        [DisplayName("Project pattern")]
        public string ProjectPattern { get; set; }

        [DisplayName("Connection pattern")]
        public string ConnectionPattern { get; set; }

        public SsmsTitleSettings() {
            TitlePattern = "@FileName - @Server.@Database (@User) - @Ssms";
            NoConnectionTitlePattern = "@FileName - @Ssms";
            SSMSWindowTitleCustomNoDocumentsPattern = string.Empty;
            SolutionPattern = string.Empty;
            ProjectPattern = string.Empty;
            ConnectionPattern = string.Empty;
        }

        public override string ToString() {
            // Returns an empty string instead of the type name wherever the object is shown as
            // text.
            return string.Empty;
        }
    }
}
