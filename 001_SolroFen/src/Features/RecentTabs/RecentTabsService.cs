using System.Collections.Generic;
using System.IO;
using System.Linq;
using EnvDTE;
using SolroFen.Security;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;
using SolroFen.Ssms.Editor.RecentTabs;
using Feature = SolroFen.Common.Features.Feature;

namespace SolroFen.Features.RecentTabs
{
    /// <summary>
    /// Keeps the query editors the user closed, newest first (path, text and connections), so the
    /// last one can be brought back: at most MaxSavedRecent with a file and MaxNewUnsavedRecent
    /// without one.
    /// </summary>
    public class RecentTabsService
    {
        public static readonly RecentTabsService Instance = new RecentTabsService();

        private readonly List<RecentTabEx> _items = new List<RecentTabEx>();
        private readonly DocumentEvents _documentEvents;
        private bool _enabled;
        private int _maxItems;
        private int _maxUnsaved;

        /// <summary>
        /// The singleton listens to closing documents from its creation; the events object is kept
        /// in a field so the subscription stays alive.
        /// </summary>
        private RecentTabsService()
        {
            _documentEvents = Dte.Instance.Events.DocumentEvents;
            _documentEvents.DocumentClosing += DocumentEvents_DocumentClosing;
        }

        public IEnumerable<RecentTabEx> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// Runs at launch and after every settings change: closed tabs are kept while the options
        /// say so and the feature is licensed.
        /// </summary>
        public void Update()
        {
            Listen(SolroFenSettings.Instance.RecentFilesEnabled && LicenseController.Instance.IsAuthorized(Feature.RecentTabs));
        }

        /// <summary>
        /// Takes the Recent Tabs options in force: whether closed tabs are kept and how many of each.
        /// </summary>
        public void Listen(bool enabled)
        {
            _enabled = enabled;
            _maxItems = SolroFenSettings.Instance.MaxSavedRecent;
            _maxUnsaved = SolroFenSettings.Instance.MaxNewUnsavedRecent;
        }

        /// <summary>
        /// Reopens the last closed tab: its file when it still exists, otherwise a new query
        /// holding the kept text; either way on the tab's connection.
        /// </summary>
        public void ReanimateTop()
        {
            var item = _items.FirstOrDefault();
            if (item != null)
                Reanimate(item);
        }

        /// <summary>
        /// Reopens the closed tab: its file when it still exists, otherwise a new query holding
        /// the kept text; either way on the tab's connection.
        /// </summary>
        public void Reanimate(RecentTabEx item)
        {
            _items.Remove(item);
            var connection = item.ConnectionGroup != null ? item.ConnectionGroup.FirstOrDefault() : null;
            if (!string.IsNullOrEmpty(item.Path) && File.Exists(item.Path))
                EditorService.OpenSqlScriptFile(connection, item.Path);
            else
                EditorService.CreateSqlScript(item.ConnectionGroup, item.Content);
        }

        private void DocumentEvents_DocumentClosing(Document document)
        {
            if (!_enabled)
                return;

            var frame = EditorService.GetDocumentFrame(document.FullName);
            if (frame == null)
                return;

            _items.RemoveAll(it => string.Equals(it.Path, document.FullName, System.StringComparison.OrdinalIgnoreCase));
            _items.Insert(0, new RecentTabEx
            {
                Path = document.FullName,
                Extension = Path.GetExtension(document.FullName),
                Content = EditorService.GetDocumentContent(frame),
                ConnectionGroup = EditorService.GetConnectionGroup(frame)
            });
            foreach (var kept in _items.GroupBy(it => File.Exists(it.Path)).ToList())
                kept.Skip(kept.Key ? _maxItems : _maxUnsaved).ToList().ForEach(it => _items.Remove(it));
        }
    }
}
