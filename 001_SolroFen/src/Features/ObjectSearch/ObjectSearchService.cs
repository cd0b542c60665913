using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using EnvDTE;
using EnvDTE80;
using SolroFen.Ssms;
using SolroFen.Statistics;

namespace SolroFen.Features.ObjectSearch
{
    /// <summary>
    /// The object search tool window (SearchToolWindow): created once among the host's windows,
    /// then shown again and synced with the active query window's database on every call (the
    /// mask is applied first, so the name filter being typed into shows it).
    /// </summary>
    public static class ObjectSearchService
    {
        private const string Caption = "Find Database Objects";

        public static void InvokeObjectSearchToolWindow()
        {
            ShowToolWindow().SyncWithCurrentSqlWindowTemp();
            FeatureCounters.Instance.FeatureInvoked(Feature.ObjectSearch);
        }

        /// <summary>
        /// Opens the search filtered by the active document's mask: its name read through the
        /// script file name pattern (Options, Scripting objects), so that the window a scripted
        /// dbo.Orders opened in, "dbo.Orders.sql", searches Orders in schema dbo. A name the
        /// pattern does not fit is searched as it is.
        /// </summary>
        public static void InvokeObjectSearchWithDocumentMask()
        {
            var document = Dte.Instance.ActiveDocument;
            if (document == null)
                return;

            string schema, name;
            ReadMask(Path.GetFileNameWithoutExtension(document.Name), out schema, out name);
            var searchWindow = ShowToolWindow();
            searchWindow.ApplyMask(schema, name);
            searchWindow.SyncWithCurrentSqlWindowTemp();
            FeatureCounters.Instance.FeatureInvoked(Feature.ObjectSearch);
        }

        public static bool ObjectSearchWithDocumentMaskAvailable()
        {
            return Dte.Instance != null && Dte.Instance.ActiveDocument != null;
        }

        private static SearchToolWindow ShowToolWindow()
        {
            var type = typeof(SearchToolWindow);
            var guid = type.GUID.ToString("B");
            var windows = (Windows2)Dte.Instance.Windows;

            // The window made by an earlier call is found by its kind and shown again.
            var window = windows.Cast<Window>().FirstOrDefault(it => string.Equals(it.ObjectKind, guid, StringComparison.OrdinalIgnoreCase));
            if (window == null)
            {
                object control = null;
                var addIn = (AddIn)PluginApplication.Instance.Connect.SelectSingleObject(typeof(AddIn));
                window = windows.CreateToolWindow2(addIn, type.Assembly.Location, type.FullName, Caption, guid, ref control);
            }

            window.Visible = true;
            return (SearchToolWindow)window.Object;
        }

        private static void ReadMask(string title, out string schema, out string name)
        {
            var settings = SolroFenSettings.Instance.ScriptFileNameSettings;
            var schemaPart = Regex.Replace(Regex.Escape(settings.SchemaPattern), "<Schema>", _ => "(?<schema>.+?)", RegexOptions.IgnoreCase);
            var pattern = Regex.Replace(Regex.Escape(settings.Pattern), "<Schema>", _ => "(?:" + schemaPart + ")?", RegexOptions.IgnoreCase);
            pattern = Regex.Replace(pattern, "<Name>", _ => "(?<name>.+)", RegexOptions.IgnoreCase);

            var match = Regex.Match(title, "^" + pattern + "$", RegexOptions.IgnoreCase);
            schema = match.Success ? match.Groups["schema"].Value : string.Empty;
            name = match.Success && match.Groups["name"].Success ? match.Groups["name"].Value : title;
        }
    }
}
