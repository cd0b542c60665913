using System;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio.Shell.Interop;

namespace SolroFen.Ssms.Editor
{
    /// <summary>
    /// A query editor of the host: a document frame whose view is a SQL script window with a
    /// connection. The connections are read from the window each time they are asked for, so
    /// they follow the window's connection changes.
    /// </summary>
    public class EditorObject
    {
        private readonly ISqlScriptWindowWithConnection _scriptWindow;

        private EditorObject(IVsWindowFrame windowFrame, ISqlScriptWindowWithConnection scriptWindow)
        {
            WindowFrame = windowFrame;
            _scriptWindow = scriptWindow;
        }

        /// <summary>
        /// The editor's frame in the host.
        /// </summary>
        public IVsWindowFrame WindowFrame { get; private set; }

        /// <summary>
        /// The window's connection; for a window bound to several servers (a server group), see
        /// Connections.
        /// </summary>
        public UIConnectionInfo Connection
        {
            get { return _scriptWindow.Connection ?? Connections.FirstOrDefault(); }
        }

        /// <summary>
        /// Every connection the window is bound to: one for an ordinary query, several for a
        /// query on a server group, none for a disconnected window.
        /// </summary>
        public UIConnectionInfo[] Connections
        {
            get
            {
                var group = _scriptWindow.ConnectionInfoList as UIConnectionGroupInfo;
                if (group != null)
                    return group.Where(it => it != null).ToArray();

                var connection = _scriptWindow.Connection;
                return connection != null ? new[] { connection } : new UIConnectionInfo[0];
            }
        }

        /// <summary>
        /// True when the window is bound to exactly one connection.
        /// </summary>
        public bool SingleConnection
        {
            get { return Connections.Length == 1; }
        }

        /// <summary>
        /// Binds the window to the connection of the group: the window is activated and the host's
        /// script factory connects the active window. A group of several servers cannot be set
        /// this way, so it throws NotSupportedException; callers show or swallow the error.
        /// </summary>
        public void SetConnection(UIConnectionGroupInfo connectionGroup)
        {
            if (connectionGroup == null || connectionGroup.Count != 1)
                throw new NotSupportedException("The host connects a query window to one connection only.");

            WindowFrame.Show();
            ServiceCache.ScriptFactory.SetCurrentlyActiveWndConnectionInfo(connectionGroup[0]);
        }

        /// <summary>
        /// Binds the window to one connection; see SetConnection(UIConnectionGroupInfo).
        /// </summary>
        public void SetConnection(UIConnectionInfo connection)
        {
            SetConnection(new UIConnectionGroupInfo(connection));
        }

        /// <summary>
        /// The window's results grids as they are now, in the results pane's order; none before
        /// a query ran.
        /// </summary>
        public GridObject[] MakeGridsSnapshot()
        {
            return GridObject.GetGrids(this);
        }

        /// <summary>
        /// The editor shown in the frame; null when the frame is null or shows no SQL script
        /// window (a tool window, a text file, an Object Explorer details page...).
        /// </summary>
        public static EditorObject CreateFrom(IVsWindowFrame windowFrame)
        {
            if (windowFrame == null)
                return null;

            var scriptWindow = ShellUtilities.GetView(windowFrame) as ISqlScriptWindowWithConnection;
            return scriptWindow != null ? new EditorObject(windowFrame, scriptWindow) : null;
        }

        /// <summary>
        /// The editor of the active document, even while a tool window has the focus; null when
        /// the active document is no query editor.
        /// </summary>
        public static EditorObject Create()
        {
            return CreateFrom(ShellUtilities.GetCurrentDocumentFrame());
        }

        /// <summary>
        /// The editor of the window that has the focus; null when the focus is in a tool window or
        /// in a document that is no query editor.
        /// </summary>
        public static EditorObject FromCurrentWindow()
        {
            return CreateFrom(ShellUtilities.GetCurrentWindowFrame());
        }

        /// <summary>
        /// Applies the check to the frame's editor (null when the frame shows none). A failure
        /// while reading the frame or in the check counts as false.
        /// </summary>
        public static bool Examine(IVsWindowFrame windowFrame, Func<EditorObject, bool> check)
        {
            try
            {
                return check(CreateFrom(windowFrame));
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
