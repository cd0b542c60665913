using System;
using System.IO;
using System.Linq;
using EnvDTE;
using SolroFen.Ssms;

namespace SolroFen.Features.RecentSessions
{
    /// <summary>
    /// Switches between the recent sessions of script files.
    /// </summary>
    public class SessionsService
    {
        public static readonly SessionsService Instance = new SessionsService();

        /// <summary>
        /// Switches to the previous session (the newest recent one other than the open script
        /// files): the open script files are kept as the newest recent session and closed (the
        /// host asks to save changed ones), then the previous session's files open again on their
        /// connections. Called again, it switches back.
        /// </summary>
        public void SwitchToNextSession()
        {
            var open = ShellUtilities.GetDocumentFrames().Select(ShellUtilities.GetDocumentFilePath).Where(File.Exists).ToList();
            var previous = RecentSessionsService.Instance.GetItems().FirstOrDefault(it => !it.Files.Select(f => f.Path).SequenceEqual(open, StringComparer.OrdinalIgnoreCase));
            if (previous == null)
                return;

            RecentSessionsService.Instance.CreateSession();
            foreach (var frame in ShellUtilities.GetDocumentFrames().ToList())
            {
                var path = ShellUtilities.GetDocumentFilePath(frame);
                if (!string.IsNullOrEmpty(path) && !previous.Files.Any(it => string.Equals(it.Path, path, StringComparison.OrdinalIgnoreCase)))
                    frame.GetWindow().Close(vsSaveChanges.vsSaveChangesPrompt);
            }
            RecentSessionsService.Instance.Reanimate(previous);
        }
    }
}
