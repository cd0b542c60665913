namespace SolroFen.Ssms
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using Connections;

    using Diagnostics;

    using Editor;

    using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
    using Microsoft.SqlServer.Management.UI.ConnectionDlg;
    using Microsoft.SqlServer.Management.UserSettings;
    using Microsoft.VisualStudio.Shell.Interop;

    using Reflection;

    using Security;

    using Settings;
    using Settings.Connections;

    using SolroFen.Connections;

    using Utils;

    using Feature = SolroFen.Common.Features.Feature;

    #endregion

    /// <summary>
    ///   The service which maintains connection color depending on current connection string.
    /// </summary>
    public class ConnectionColorService
    {
        #region Constructors and Destructors

        /// <summary>
        ///   Initializes static members of the <see cref="ConnectionColorService" /> class.
        /// </summary>
        static ConnectionColorService()
        {
            Instance = new ConnectionColorService();
        }

        /// <summary>
        ///   Prevents a default instance of the <see cref="ConnectionColorService" /> class from being created.
        /// </summary>
        private ConnectionColorService()
        {
            // A Windows Forms timer raises Tick on the UI thread, so the status bars can be
            // changed directly from the handler.
            timer.Tick += (o, args) => { DocumentColoring(); };

            // The delegate is kept in a static field, so the same delegate instance is subscribed
            // to the event.
            if (newConnectionFromQEHandler == null)
            {
                newConnectionFromQEHandler = _newConnectionFromQEHandler;
            }

            // Subscribing to a static event keeps the handler alive for the life of the process,
            // and the static constructor makes sure this happens only once.
            UIConnectionInfoUtil.NewConnectionFromQE += newConnectionFromQEHandler;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        ///   Ensures the alive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EnsureAlive()
        {
        }

        /// <summary>
        ///   Run at launch and after every settings change: the windows are coloured while the feature is licensed.
        /// </summary>
        public void Update()
        {
            if (LicenseController.Instance.IsAuthorized(Feature.ConnectionColoring))
                Listen();
            else
                timer.Stop();
        }

        /// <summary>
        ///   Colours the windows at once with the current settings, instead of at the next tick, and on every tick.
        /// </summary>
        public void Listen()
        {
            timer.Start();
            DocumentColoring();
        }

        #endregion

        #region Methods

        /// <summary>
        ///   Colorize the document.
        /// </summary>
        private static void DocumentColoring()
        {
            PerformanceMeasuringService.StartMeasuring("DocumentColoring");

            // The action is built once and reused on every tick instead of allocating a new
            // closure every 250 ms.
            if (coloringAction == null)
            {
                coloringAction = () =>
                    {
                        List<EditorObject> documents = ShellUtilities.GetDocumentFrames().
                            // ReSharper disable once ConvertClosureToMethodGroup
                            Select(it => EditorObject.CreateFrom(it)).Where(it => it != null).ToList();

                        // ReSharper disable once ConvertClosureToMethodGroup
                        documents.ForEach(it => SafeExecutor.DoAction(() => DocumentColoring(it), _ => { }));
                    };
            }

            // Errors are ignored so that a failure does not stop the timer loop, and the
            // measurement below still runs.
            SafeExecutor.DoAction(coloringAction, _ => { });

            PerformanceMeasuringService.StopMeasuring("DocumentColoring");
        }

        /// <summary>
        ///   Colorizes the status bar of a single document.
        /// </summary>
        /// <param name="editor"> The editor of the document. </param>
        private static void DocumentColoring(EditorObject editor)
        {
            // Only windows bound to exactly one connection are colored; other windows keep their
            // current status bar color.
            if (editor.SingleConnection)
            {
                object view = ShellUtilities.GetView(editor.WindowFrame);
                StatusStrip statusStrip = ReflectionUtils.GetNonPublicField<StatusStrip>(
                    ReflectionUtils.GetNonPublicField(view, "StatusBarOwnerField"),
                    "StatusStripField");
                ImportantConnectionHighlight highlight = ImportantHighlight(view, editor.Connection);
                // This runs on every timer tick, so a color changed in either list shows up within
                // about a quarter second.
                statusStrip.BackColor = highlight == ImportantConnectionHighlight.StatusBar
                    ? SystemColors.Highlight
                    : DetectColor(editor.Connection, PredefinedConnectionsGroups());
                MarkTab(editor.WindowFrame, highlight == ImportantConnectionHighlight.Tab);
            }
        }

        /// <summary>
        ///   What of the window is highlighted: the highlight of the important preferred connection it is connected to
        ///   (the database's entry, else its server's), for the entry's minutes from when the window connected.
        /// </summary>
        private static ImportantConnectionHighlight ImportantHighlight(object view, UIConnectionInfo connection)
        {
            Tuple<UIConnectionInfo, DateTime> since;
            if (!connectedSince.TryGetValue(view, out since) || !ConnectionEqualityComparer.Full.Equals(since.Item1, connection))
            {
                connectedSince.Remove(view);
                connectedSince.Add(view, since = Tuple.Create(connection, DateTime.Now));
            }

            List<ConnectionSetting> entries = SolroFenSettings.Instance.PreferredConnections.Where(it => it.IsImportant && it.ConnectionInfo != null).ToList();
            ConnectionSetting entry = entries.FirstOrDefault(it => !it.ConnectionInfo.IsServerOnlyConnection() && ConnectionEqualityComparer.Full.Equals(it.ConnectionInfo, connection))
                ?? entries.FirstOrDefault(it => it.ConnectionInfo.IsServerOnlyConnection() && ConnectionEqualityComparer.ServerUser.Equals(it.ConnectionInfo, connection));
            return entry != null && DateTime.Now < since.Item2.AddMinutes(entry.ImportantHighlightMinutes)
                ? entry.ImportantHighlight
                : ImportantConnectionHighlight.None;
        }

        /// <summary>
        ///   Adds the mark to the end of the tab's caption (the frame's editor caption), or takes it away.
        /// </summary>
        private static void MarkTab(IVsWindowFrame frame, bool marked)
        {
            object value;
            frame.GetProperty((int)__VSFPROPID.VSFPROPID_EditorCaption, out value);
            string caption = value as string ?? string.Empty;
            if (caption.EndsWith(TabMark) != marked)
                frame.SetProperty((int)__VSFPROPID.VSFPROPID_EditorCaption, marked ? caption + TabMark : caption.Substring(0, caption.Length - TabMark.Length));
        }

        /// <summary>
        ///   Handles the NewConnectionFromQE event of the Instance control.
        /// </summary>
        /// <param name="sender">
        ///   The source of the event.
        /// </param>
        /// <param name="e"> The <see cref="System.EventArgs" /> instance containing the event data. </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void _newConnectionFromQEHandler(object sender, EventArgs e)
        {
            // Any failure here is swallowed so that an error in coloring cannot break opening a
            // connection from the editor.
            try
            {
                IVsWindowFrame documentFrame = (IVsWindowFrame)ShellUtilities.GetCurrentDocumentFrame();
                // The window connected again: an important connection's highlight runs anew.
                if (documentFrame != null)
                    connectedSince.Remove(ShellUtilities.GetView(documentFrame));

                if (documentFrame != null && LicenseController.Instance.IsAuthorized(Feature.ConnectionColoring) &&
                    EditorObject.Examine(documentFrame, it => it != null))
                {
                    List<UIConnectionInfo> connectionGroup = EditorService.GetConnectionGroup(documentFrame);

                    // The color is only set when the group holds exactly one connection, matching
                    // the single-connection rule used for open windows.
                    if (connectionGroup.Count == 1)
                    {
                        UIConnectionInfo connection = connectionGroup[0];

                        // The custom-color flag is switched on before the color is set, so the
                        // detected color is used for this connection.
                        connection.SetUseCustomConnectionColor(true);
                        connection.SetCustomConnectionColor(DetectColor(connection, PredefinedConnectionsGroups()));
                    }
                }
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch
            {
            }
        }

        /// <summary>
        ///   Detects the color.
        /// </summary>
        /// <param name="e"> The <see cref="UIConnectionInfo" /> of the connection. </param>
        /// <param name="predefinedConnectionsGroups"> The predefined connections groups. </param>
        /// <returns> The detected <see cref="Color"/> </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Color DetectColor(
            object e,
            IList<LazyLoader<UIConnectionInfo[]>> predefinedConnectionsGroups)
        {
            UIConnectionInfo connection = (UIConnectionInfo)e;
            Color color = Color.Empty;

            if (connection != null)
            {
                UIConnectionInfo uiConnectionInfo = null;
                if (!connection.IsServerOnlyConnection())
                {
                    // Search for all except server-only connections
                    for (int i = 0; i < predefinedConnectionsGroups.Count() && uiConnectionInfo == null; i++)
                    {
                        // Each group's array is built only when its Value is first read, so
                        // registered connections are never loaded once a preferred connection has
                        // matched.
                        UIConnectionInfo[] collection = predefinedConnectionsGroups[i].Value;
                        // Null entries are skipped, and server-only entries are left for the
                        // fallback search so they cannot shadow a database-specific entry.
                        uiConnectionInfo = collection.FirstOrDefault(
                            it =>
                            it != null && !it.IsServerOnlyConnection() &&
                            new ConnectionEqualityComparer().Equals(it, connection));
                    }
                }

                if (uiConnectionInfo == null)
                {
                    // No exact match was found, so the lookup falls back to the server alone; a
                    // connection that is already server-only goes straight to this search.
                    connection = connection.GetServerOnlyConnection();
                    // Search for server-only connections
                    for (int i = 0; i < predefinedConnectionsGroups.Count() && uiConnectionInfo == null; i++)
                    {
                        UIConnectionInfo[] collection = predefinedConnectionsGroups[i].Value;
                        uiConnectionInfo = collection.FirstOrDefault(
                            it =>
                            it != null && it.IsServerOnlyConnection() &&
                            new ConnectionEqualityComparer().Equals(it, connection));
                    }
                }

                // A match whose custom color is switched off leaves the color empty, so it falls
                // through to the studio default just as no match would.
                if (uiConnectionInfo != null && uiConnectionInfo.GetUseCustomConnectionColor())
                {
                    color = uiConnectionInfo.GetCustomConnectionColor();
                }
            }

            // Color.Empty means no usable saved color was found, including when the connection is
            // null.
            if (color.IsEmpty)
            {
                // The default single-server color from the studio settings.
                color = Settings<SqlStudio>.Current.SSMS.EditorContextSettings.SingleServerStatusBarColor;
            }

            return color;
        }

        /// <summary>
        ///   Gets connection groups including predefined.
        /// </summary>
        /// <returns>
        ///   The <see cref="UIConnectionInfo" />.
        /// </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static LazyLoader<UIConnectionInfo[]>[] PredefinedConnectionsGroups()
        {
            // A new pair of loaders is created on each call, so every lookup reads the current
            // preferred and registered lists.
            return new[]
            { 
                new LazyLoader<UIConnectionInfo[]>(() => SolroFenSettings.Instance.PreferredConnections.
                                        Select(it => it.ConnectionInfo).ToArray()), 
                new LazyLoader<UIConnectionInfo[]>(() => RegisteredConnectionsService.Instance.LocalConnections.ToArray())
            };
        }

        #endregion

        #region Fields

        /// <summary>
        ///   Colours the windows every 250 ms while listening.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 250 };

        #endregion

        #region Static Fields

        /// <summary>
        ///   The mark a highlighted tab's caption ends with.
        /// </summary>
        private const string TabMark = " (!)";

        /// <summary>
        ///   Each window's connection and when the window was first seen with it since it last connected.
        /// </summary>
        private static readonly ConditionalWeakTable<object, Tuple<UIConnectionInfo, DateTime>> connectedSince =
            new ConditionalWeakTable<object, Tuple<UIConnectionInfo, DateTime>>();

        /// <summary>
        ///   The instance.
        /// </summary>
        public static ConnectionColorService Instance;

        /// <summary>
        ///   The NewConnectionFromQE event handler.
        /// </summary>
        private static UIConnectionInfoUtil.NewConnectionFromQEEventHandler newConnectionFromQEHandler;

        /// <summary>
        ///   The document coloring action.
        /// </summary>
        private static Action coloringAction;

        #endregion
    }
}
