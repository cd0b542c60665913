/*
 * Keeps one ScriptExecutionListener for each editor document window frame, held in a shared static
 * list. Run starts the document event source, gives a listener to each open frame that
 * EditorObject.CreateFrom accepts, and subscribes handlers that add listeners for newly shown
 * documents and remove them for closing ones.
 */
using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using Microsoft.VisualStudio.Shell.Interop;
using SolroFen.Framework;

namespace SolroFen.Ssms.Editor.ExecutionHistory
{
    /// <summary>
    /// Monitor script execution and keep track of the last results.
    /// </summary>
    public static class ScriptExecutionHistoryService
    {
        static readonly SolroFen.Shell.DocumentEvents documentEvents;
        static readonly IList<ScriptExecutionListener> listeners;

        static ScriptExecutionHistoryService()
        {
            documentEvents = new SolroFen.Shell.DocumentEvents();
            listeners = new List<ScriptExecutionListener>();
        }

        /// <summary>
        /// Starts a new monitoring session.
        /// </summary>
        public static void Run()
        {
            documentEvents.Start();

            // Already-existing documents.
            foreach (var documentFrame in ShellUtilities.GetDocumentFrames().Where(e => EditorObject.CreateFrom(e) != null))
            {
                // If this frame is later reported as first shown, the duplicate check in
                // CreateListenerAndStart stops it from getting a second listener.
                CreateListenerAndStart(documentFrame);
            }

            documentEvents.OnDocumentFirstShown += (e, i) => CreateListenerAndStart(i);
            documentEvents.OnDocumentClosing += e =>
            {
                // The closing event gives only a document cookie, so the open frame is found by
                // comparing cookies; when no frame matches, nothing is removed.
                var documentFrame = ShellUtilities.GetDocumentFrames().FirstOrDefault(it => ShellUtilities.GetDocumentCookie(it) == e);
                if (documentFrame == null) return;
                if (EditorObject.CreateFrom(documentFrame) != null)
                {
                    RemoveListener(documentFrame);
                }
            };
        }

        private static void CreateListenerAndStart(object e)
        {
            var documentFrame = (IVsWindowFrame) e;

            // Only create 1 listener.
            if (listeners.Any(it => it.DocumentFrame == documentFrame)) return;
            var listener = new ScriptExecutionListener(documentFrame);
            listeners.Add(listener);
            listener.Listen();
        }

        private static void RemoveListener(object e)
        {
            var documentFrame = (IVsWindowFrame)e;
            // Frames are matched by equality with the stored DocumentFrame, and a frame with no
            // listener is ignored.
            var listener = listeners.FirstOrDefault(it => it.DocumentFrame == documentFrame);
            if (listener == null) return;
            listeners.Remove(listener);
            listener.StopListen();
        }
    }
}
