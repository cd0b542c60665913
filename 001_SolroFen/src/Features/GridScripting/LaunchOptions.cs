using System.Xml.Serialization;
using SolroFen.Services.ListItems;
using SolroFen.Ssms.Editor;

namespace SolroFen.Features.GridScripting
{
    /// <summary>
    /// A profile of the grid scripter launcher: what one template (by Name) scripts and where
    /// the output goes.
    /// </summary>
    public class LaunchOptions : IListItem<LaunchOptions>
    {
        public LaunchOptions()
        {
            Scope = GridDataScope.CurrentGridSelection;
        }

        [XmlIgnore]
        public string Id
        {
            get { return Name; }
            set { Name = value; }
        }

        /// <summary>
        /// The name of the profile's template.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The profile the launcher opens on.
        /// </summary>
        public bool Default { get; set; }

        public GridDataScope Scope { get; set; }

        /// <summary>
        /// Script to files at ToDiskSavePath rather than to the clipboard.
        /// </summary>
        public bool ToDisk { get; set; }

        public string ToDiskSavePath { get; set; }

        /// <summary>
        /// How the files are opened once scripted.
        /// </summary>
        public OpenFilesMethod OpenFilesMethod { get; set; }

        /// <summary>
        /// After scripting to the clipboard, open its text in a new query window.
        /// </summary>
        public bool OpenClipboardText { get; set; }

        /// <summary>
        /// Kept with the profile for the launcher's check boxes; the launcher does not act on
        /// them.
        /// </summary>
        public bool CopyToClipboard { get; set; }

        public bool ReplaceClipboard { get; set; }

        public bool CloseLauncherOnComplete { get; set; }

        public LaunchOptions Copy()
        {
            return (LaunchOptions)MemberwiseClone();
        }
    }
}
