// The add-in calls the host from the host's UI thread (commands, events, timers); the add-in model
// has no JoinableTaskFactory, so the analyzer's main-thread check does not apply.
#pragma warning disable VSTHRD010
using System;
using System.Collections.Generic;
using EnvDTE;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;

namespace SolroFen.Ssms
{
    /// <summary>
    /// The host's window frames: the active document and window, every open document, tool
    /// windows, and what a frame holds (its view, automation window, document cookie and file).
    /// Everything is asked of the shell services that ServiceCache.ServiceProvider hands out;
    /// without them, or for a null frame, the answers are null, empty, 0 or false.
    /// </summary>
    public static class ShellUtilities
    {
        /// <summary>
        /// The frame of the active document, even while a tool window has the focus; null when no
        /// document is open.
        /// </summary>
        public static IVsWindowFrame GetCurrentDocumentFrame()
        {
            return GetCurrentElement(VSConstants.VSSELELEMID.SEID_DocumentFrame);
        }

        /// <summary>
        /// The frame of the window that has the focus: a document or a tool window.
        /// </summary>
        public static IVsWindowFrame GetCurrentWindowFrame()
        {
            return GetCurrentElement(VSConstants.VSSELELEMID.SEID_WindowFrame);
        }

        /// <summary>
        /// The frames of all open documents, in the shell's order. The list is a snapshot: frames
        /// opened or closed later are not reflected.
        /// </summary>
        public static IEnumerable<IVsWindowFrame> GetDocumentFrames()
        {
            var frames = new List<IVsWindowFrame>();

            var shell = GetService<SVsUIShell, IVsUIShell>();
            IEnumWindowFrames enumFrames;
            if (shell == null || !ErrorHandler.Succeeded(shell.GetDocumentWindowEnum(out enumFrames)) || enumFrames == null)
                return frames;

            var buffer = new IVsWindowFrame[1];
            uint fetched;
            while (ErrorHandler.Succeeded(enumFrames.Next(1, buffer, out fetched)) && fetched == 1)
            {
                if (buffer[0] != null)
                    frames.Add(buffer[0]);
            }

            return frames;
        }

        /// <summary>
        /// A tool window's frame by its persistence slot; with FTW_fForceCreate the shell creates the
        /// window when it is not open yet. Null when the shell has no such window.
        /// </summary>
        public static IVsWindowFrame GetToolFrame(__VSFINDTOOLWIN flags, Guid persistenceSlot)
        {
            var shell = GetService<SVsUIShell, IVsUIShell>();
            if (shell == null)
                return null;

            IVsWindowFrame frame;
            return ErrorHandler.Succeeded(shell.FindToolWindow((uint)flags, ref persistenceSlot, out frame)) ? frame : null;
        }

        /// <summary>
        /// The view the frame shows (DocView): for a query editor, the object that implements
        /// ISqlScriptWindowWithConnection; for a tool window, its pane.
        /// </summary>
        public static object GetView(IVsWindowFrame frame)
        {
            return GetFrameProperty(frame, __VSFPROPID.VSFPROPID_DocView);
        }

        /// <summary>
        /// The frame's view when it is a T, otherwise null.
        /// </summary>
        public static T GetView<T>(IVsWindowFrame frame) where T : class
        {
            return GetView(frame) as T;
        }

        /// <summary>
        /// The automation (EnvDTE) window of the frame, which leads on to its Document, Selection
        /// and TextDocument.
        /// </summary>
        public static Window GetWindow(this IVsWindowFrame frame)
        {
            return GetFrameProperty(frame, __VSFPROPID.VSFPROPID_ExtWindowObject) as Window;
        }

        /// <summary>
        /// The document's cookie in the running document table; 0 for a null frame or a frame that
        /// holds no document.
        /// </summary>
        public static uint GetDocumentCookie(IVsWindowFrame frame)
        {
            return ToUInt32(GetFrameProperty(frame, __VSFPROPID.VSFPROPID_DocCookie));
        }

        /// <summary>
        /// The document's moniker, which is its full file path for a file on disk.
        /// </summary>
        public static string GetDocumentFilePath(IVsWindowFrame frame)
        {
            return GetFrameProperty(frame, __VSFPROPID.VSFPROPID_pszMkDocument) as string;
        }

        /// <summary>
        /// True for a document that was created in the host and never saved (such as a new query):
        /// its hierarchy says so for the document's item.
        /// </summary>
        public static bool GetIsNewUnsaved(IVsWindowFrame frame)
        {
            var hierarchy = GetFrameProperty(frame, __VSFPROPID.VSFPROPID_Hierarchy) as IVsHierarchy;
            if (hierarchy == null)
                return false;

            object value;
            var itemId = ToUInt32(GetFrameProperty(frame, __VSFPROPID.VSFPROPID_ItemID));
            return ErrorHandler.Succeeded(hierarchy.GetProperty(itemId, (int)__VSHPROPID.VSHPROPID_IsNewUnsavedItem, out value))
                   && value is bool
                   && (bool)value;
        }

        /// <summary>
        /// The caption of a hierarchy item, as the document tab shows it; its name when it has no
        /// caption, and an empty string when it has neither.
        /// </summary>
        public static string GetTitle(IVsHierarchy hierarchy, uint itemId)
        {
            if (hierarchy == null)
                return string.Empty;

            object value;
            if (ErrorHandler.Succeeded(hierarchy.GetProperty(itemId, (int)__VSHPROPID.VSHPROPID_Caption, out value)) && value is string)
                return (string)value;
            if (ErrorHandler.Succeeded(hierarchy.GetProperty(itemId, (int)__VSHPROPID.VSHPROPID_Name, out value)) && value is string)
                return (string)value;

            return string.Empty;
        }

        private static IVsWindowFrame GetCurrentElement(VSConstants.VSSELELEMID element)
        {
            var monitorSelection = GetService<SVsShellMonitorSelection, IVsMonitorSelection>();
            if (monitorSelection == null)
                return null;

            object value;
            return ErrorHandler.Succeeded(monitorSelection.GetCurrentElementValue((uint)element, out value))
                ? value as IVsWindowFrame
                : null;
        }

        private static object GetFrameProperty(IVsWindowFrame frame, __VSFPROPID property)
        {
            if (frame == null)
                return null;

            object value;
            return ErrorHandler.Succeeded(frame.GetProperty((int)property, out value)) ? value : null;
        }

        /// <summary>
        /// The shell hands cookies and item ids out as int or uint; both are read as the same bits.
        /// </summary>
        private static uint ToUInt32(object value)
        {
            if (value is uint)
                return (uint)value;
            if (value is int)
                return unchecked((uint)(int)value);

            return value != null ? Convert.ToUInt32(value) : 0;
        }

        private static TInterface GetService<TService, TInterface>() where TInterface : class
        {
            var provider = ServiceCache.ServiceProvider;
            return provider != null ? provider.GetService(typeof(TService)) as TInterface : null;
        }
    }
}
