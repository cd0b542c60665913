using System.ComponentModel;

namespace SolroFen.Ssms.Title {
    /// <summary>
    /// Option set for the main window title; both patterns are filled from tokens when the title is
    /// rebuilt.
    /// </summary>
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
        /// The constructor sets the same defaults as the DefaultValue attributes, since those
        /// attributes do not assign the properties.
        /// </summary>
        public SsmsTitleSettings() {
            TitlePattern = "@FileName - @Server.@Database (@User) - @Ssms";
            NoConnectionTitlePattern = "@FileName - @Ssms";
        }

        /// <summary>
        /// Returns an empty string so a host displaying this object as text shows nothing instead
        /// of the type name.
        /// </summary>
        public override string ToString() {
            return string.Empty;
        }
    }
}
