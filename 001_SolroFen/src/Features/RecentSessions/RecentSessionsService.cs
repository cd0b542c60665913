using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;
using SolroFen.Ssms.Sessions;

namespace SolroFen.Features.RecentSessions
{
    /// <summary>
    /// Keeps the sets of open script files (each with its connection) the user worked with, newest
    /// first, so a set can be opened again.
    /// </summary>
    public class RecentSessionsService
    {
        public static readonly RecentSessionsService Instance = new RecentSessionsService();

        private readonly List<Session> _items = new List<Session>();
        private int _maxItems = 10;

        public IEnumerable<Session> GetItems()
        {
            return _items;
        }

        /// <summary>
        /// Takes the number of recent sessions kept from the options in force.
        /// </summary>
        public void Update()
        {
            _maxItems = SolroFenSettings.Instance.MaxRobotRecentSessions;
            Trim();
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
        }
    }
}
