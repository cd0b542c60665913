/*
 * Holds one grid context-menu visualizer: per the property descriptions, a cell's data is saved
 * under FileExtension and opened by OpenWithApplication, or by the system default program when
 * that is blank.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace SolroFen.Ssms.Editor
{
    [Obsolete("Use instead GridVisualizer")]
    public class DataExecutionInfo
    {
        [DisplayName("Visualizer Name")]
        [Description("This name appears in grid in context menu")]
        public string Name { get;set;}
        [Description("Data from grid cell will be saved to disk under this extension and will be opened by program, specified in 'Open with...' property. Leave 'Open with...' property empty if you want file to be opened by default program associated with extension.")]
        [DisplayName("Save as File Type")]
        public string  FileExtension { get; set; }
        [Description("Specify executable used to open generated file. Leave blank if you want file to be opened by system default application (Shell.Open)")]
        [DisplayName("Open with...")]
        public string OpenWithApplication { get; set; }

        /// <summary>
        /// Builds a new list on each call, so a caller can change the result without touching any
        /// other caller's copy.
        /// </summary>
        public static List<DataExecutionInfo> GetDefaults()
        {
            var result = new List<DataExecutionInfo>();
            result.Add(new DataExecutionInfo(){Name = "View as Html", FileExtension = "html", OpenWithApplication = ""});
            // Only the Xml entry names a program; the other three leave OpenWithApplication empty,
            // so their files open with the program associated with the extension.
            result.Add(new DataExecutionInfo(){Name = "View as Xml", FileExtension = "xml", OpenWithApplication = "notepad.exe"});
            result.Add(new DataExecutionInfo(){Name = "View as Text",FileExtension = "txt", OpenWithApplication = ""});
            result.Add(new DataExecutionInfo(){Name = "View as Markdown", FileExtension = "md", OpenWithApplication = ""});
            return result;
        }
    }
}
