using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EnvDTE;
using SolroFen.Security;
using SolroFen.Settings;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;
using SolroFen.Ssms.Sessions;
using SolroFen.Utils;
using Feature = SolroFen.Common.Features.Feature;

namespace SolroFen.Features.RecentSessions
{
    /// <summary>
    /// Keeps the sets of open script files (each with its connection) the user worked with, newest
    /// first, in a file of the local data folder, so a set can be opened again after a restart.
    /// The Recent Tabs options keep the open files as a session on exit and, with autorecovery, on
    /// a timer and when a document is opened or saved or a script executed.
    /// </summary>
    public class RecentSessionsService
    {
        public static readonly RecentSessionsService Instance = new RecentSessionsService();

        private readonly List<Session> _items;
        private int _maxItems = 10;
        private bool _listening;
        // Kept here: the host stops raising the events of an events object nobody holds.
        private DocumentEvents _documentEvents;
        private CommandEvents _executeEvents;
        private System.Windows.Forms.Timer _timer;

        private RecentSessionsService()
        {
            _items = SafeExecutor.DoFunc(() => XmlUtils.Deserialize<List<Session>>(File.ReadAllText(FilePath)), e => new List<Session>());
        }

        private static string FilePath => Path.Combine(LocalApplicationDataDirectory.Instance.Path, "RecentSessions.xml");

        public IEnumerable<Session> GetItems()
        {
            return _items;
        }

        /// <summary>
        /// Runs at launch and after every settings change: the open tabs are kept as sessions
        /// while the feature is licensed.
        /// </summary>
        public void Update()
        {
            Listen(LicenseController.Instance.IsAuthorized(Feature.RecentSessions));
        }

        /// <summary>
        /// Takes the number of recent sessions kept and their triggers from the options in force;
        /// disabled, no trigger keeps a session.
        /// </summary>
        public void Listen(bool enabled)
        {
            _listening = enabled;
            _maxItems = SolroFenSettings.Instance.MaxRobotRecentSessions;
            Trim();
            if (_documentEvents == null)
            {
                _documentEvents = Dte.Instance.Events.DocumentEvents;
                _documentEvents.DocumentOpened += document => CreateSessionIf(SolroFenSettings.Instance.SaveTabsOnDocumentOpen);
                _documentEvents.DocumentSaved += document => CreateSessionIf(SolroFenSettings.Instance.SaveTabsOnDocumentSave);
                var command = Dte.Instance.Commands.Item("Query.Execute");
                _executeEvents = Dte.Instance.Events.get_CommandEvents(command.Guid, command.ID);
                _executeEvents.AfterExecute += (guid, id, customIn, customOut) => CreateSessionIf(SolroFenSettings.Instance.SaveTabsOnExecute);
                _timer = new System.Windows.Forms.Timer();
                _timer.Tick += (sender, e) => CreateSession();
            }
            _timer.Interval = Math.Max(1, SolroFenSettings.Instance.TabsAutorecoveryInterval) * 60000;
            _timer.Enabled = enabled && SolroFenSettings.Instance.EnableTabsAutorecovery && SolroFenSettings.Instance.EnableTabsAutorecoveryTimer;
        }

        /// <summary>
        /// On exit: keeps the open script files as a session when the options say so.
        /// </summary>
        public void Shutdown()
        {
            if (_listening && SolroFenSettings.Instance.SaveTabsOnExit)
                CreateSession();
        }

        private void CreateSessionIf(bool trigger)
        {
            if (_listening && SolroFenSettings.Instance.EnableTabsAutorecovery && trigger)
                CreateSession();
        }

        /// <summary>
        /// Keeps the open script files with their connections as the newest recent session;
        /// nothing is kept when no script file is open.
        /// </summary>
        public void CreateSession()
        {
            var files = ShellUtilities.GetDocumentFrames()
                .Select(frame => new SessionFile { Path = ShellUtilities.GetDocumentFilePath(frame), Connection = EditorService.GetConnectionGroup(frame)?.FirstOrDefault() })
                .Where(file => !string.IsNullOrEmpty(file.Path) && File.Exists(file.Path))
                .ToList();
            if (!files.Any())
                return;

            _items.RemoveAll(it => it.Files.Select(f => f.Path).SequenceEqual(files.Select(f => f.Path), StringComparer.OrdinalIgnoreCase));
            _items.Insert(0, new Session { Name = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), Files = files });
            Trim();
        }

        /// <summary>
        /// Opens the files of the newest recent session.
        /// </summary>
        public void ReanimateTop()
        {
            var session = _items.FirstOrDefault();
            if (session != null)
                Reanimate(session);
        }

        /// <summary>
        /// Opens the session's files that exist and are not open yet, each on its connection.
        /// </summary>
        public void Reanimate(Session session)
        {
            foreach (var file in session.Files.Select(it => new SessionFileAdapter(it)).Where(it => it.ShouldOpen).ToList())
                EditorService.OpenSqlScriptFile(file.Connection, file.Path);
        }

        private void Trim()
        {
            if (_items.Count > _maxItems)
                _items.RemoveRange(_maxItems, _items.Count - _maxItems);
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, XmlUtils.Serialize(_items));
        }
    }
}
