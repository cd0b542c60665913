// SSMS host stand-in: what SSMS does for the add-in, without a user interface. Start() serves the licensing stand-in,
// loads SolroFen.dll, creates SolroFen.Connect, fills ServiceCache and calls OnConnection/OnStartupComplete; it opens query editors, routes
// commands to the add-in's IDTCommandTarget, runs its own Query.Execute (Execution.cs), raises the DTE events, serves Object Explorer
// and the add-in's tool windows and shuts the add-in down. MainForm shows it.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;

namespace SsmsHost
{
    /// <summary>
    /// A query editor: its file, text, DTE Document/Window, window frame and connection, as SSMS's script window has them.
    /// Like SSMS's, it is the control the document window shows, with its own status bar (reached, as in SSMS, through
    /// non-public fields).
    /// </summary>
    public sealed class QueryEditor : UserControl, ISqlScriptWindowWithConnection, ISqlToolsWindowWithConnectionState
    {
        private readonly Host _host;
        private readonly StatusBarOwner StatusBarOwnerField = new StatusBarOwner();
        private UIConnectionInfo _connectionInfo;

        internal QueryEditor(Host host, string path, string text)
        {
            _host = host;
            FilePath = path;
            CrLf = text.Contains("\r\n");
            Buffer = new TextBuffer(text);
            Document = new Doc(host, this);
            Window = new Win(host, this);
            TextDocument = new TextDoc(Document, Buffer);
            Frame = new Frame(host, this);
            Cookie = ++host.LastCookie;
            Dock = DockStyle.Fill;
            StatusBar.Items.Add("Disconnected");
            Controls.Add(StatusBar);
            Buffer.Changed += textChanged => Saved &= !textChanged;
        }

        public string FilePath { get; internal set; }
        /// <summary>The editor's cookie in the running document table, kept while it is open.</summary>
        public uint Cookie { get; }
        public new string Name => Path.GetFileName(FilePath);
        public TextBuffer Buffer { get; }
        public Doc Document { get; }
        public Win Window { get; }
        public TextDoc TextDocument { get; }
        public Frame Frame { get; }
        public StatusStrip StatusBar => StatusBarOwnerField.StatusStrip;
        public bool Saved { get; set; } = true;
        public ScriptControl Control { get; } = new ScriptControl();
        internal bool CrLf { get; }
        public UIConnectionInfo ConnectionInfo
        {
            get => _connectionInfo;
            internal set
            {
                _connectionInfo = value;
                StatusBar.Items[0].Text = value == null ? "Disconnected" : value.ServerName + " (" + (string.IsNullOrEmpty(value.UserName) ? "Windows" : value.UserName) + ")";
                EditorCaption = value == null ? "" : " - " + value.ServerName;
            }
        }
        /// <summary>What the tab shows after the file name: set on connecting, as SSMS does, and by the frame's EditorCaption.</summary>
        public string EditorCaption { get; internal set; } = "";
        public UIConnectionInfo Connection => ConnectionInfo;
        object ISqlToolsWindowWithConnectionState.Connection => ConnectionInfo;
        public object ConnectionInfoList => ConnectionInfo == null ? null : new UIConnectionGroupInfo(ConnectionInfo);

        /// <summary>
        /// The results pane: a grid per result set of the last run. SSMS keeps its grids in its internals; the add-in
        /// reads these by this name.
        /// </summary>
        public List<System.Windows.Forms.DataGridView> ResultsGrids { get; } = new List<System.Windows.Forms.DataGridView>();

        /// <summary>A run replaced the results.</summary>
        public event Action ResultsChanged;

        internal void SetResults(IEnumerable<System.Windows.Forms.DataGridView> grids)
        {
            ResultsGrids.Clear();
            ResultsGrids.AddRange(grids);
            s.resultsControl.QueryResultSelection.grid = null;
            ResultsGrids.ForEach(grid => grid.Enter += (o, e) => s.resultsControl.QueryResultSelection.grid = grid);
            ResultsChanged?.Invoke();
        }

        /// <summary>The user typed or moved the caret in the editor control.</summary>
        public void UserEdit(string text, int selectionStart, int selectionEnd)
        {
            var before = Buffer.Text;
            text = TextBuffer.Normalize(text);
            Saved &= text == before;
            Buffer.SetFromEditor(text, selectionStart, selectionEnd);
            // One character typed at the caret is a key press (Enter comes as "\r", as in SSMS).
            if (selectionStart == selectionEnd && selectionStart > 0 && text.Length == before.Length + 1 && text.Remove(selectionStart - 1, 1) == before)
                _host.Dte.Events.KeyPress.After(text[selectionStart - 1] == '\n' ? "\r" : text.Substring(selectionStart - 1, 1), TextDocument.Selection);
        }

        /// <summary>
        /// The grid the user last worked in (entered), as SSMS's results control keeps it: s.resultsControl.QueryResultSelection.grid,
        /// non-public; none before the user enters a grid of these results.
        /// </summary>
        private readonly ResultsOwner s = new ResultsOwner();

        private sealed class ResultsOwner
        {
            internal readonly ResultsControl resultsControl = new ResultsControl();
        }

        private sealed class ResultsControl
        {
            internal ResultSelection QueryResultSelection { get; } = new ResultSelection();
        }

        private sealed class ResultSelection
        {
            internal System.Windows.Forms.DataGridView grid;
        }

        private sealed class StatusBarOwner
        {
            private readonly StatusStrip StatusStripField = new StatusStrip { Dock = DockStyle.Bottom };

            public StatusStrip StatusStrip => StatusStripField;
        }
    }

    public sealed class Host : IScriptFactory, IServiceProvider
    {
        public const string ProgID = "SolroFen.Connect";
        /// <summary>SSMS's command that runs the active editor's selection, or its whole text.</summary>
        public const string QueryExecute = "Query.Execute";
        /// <summary>SSMS's command that closes the main window, and with it the host.</summary>
        public const string FileExit = "File.Exit";
        private Array _custom = new object[0];
        private bool _shutDown;

        private Host()
        {
            Dte = new Dte(this);
            AddIn = new AddInB { ProgID = ProgID, Name = "SolroFen", Connected = true };
            Shell = new ShellServices(this);
            var execute = new Cmd(Dte.Commands, null, QueryExecute, 1) { ButtonText = "Execute" };
            Dte.Commands.All.Add(execute);
            execute.AddControl(Dte.CommandBars["Query"], 1);
            Dte.Commands.All.Add(new Cmd(Dte.Commands, null, FileExit, 2) { ButtonText = "Exit" });
            ObjectExplorer = new ObjectExplorer(this);
            Changed += ObjectExplorer.Sync;
        }

        public Dte Dte { get; }
        public DTE2 DTE2 => Dte.As<DTE2>();
        public AddInB AddIn { get; }
        public ShellServices Shell { get; }
        public ObjectExplorer ObjectExplorer { get; }
        public List<ToolWin> ToolWindows { get; } = new List<ToolWin>();
        public object Connect { get; private set; }
        public List<QueryEditor> Editors { get; } = new List<QueryEditor>();
        public QueryEditor ActiveEditor { get; private set; }
        public List<UIConnectionInfo> Servers { get; } = new List<UIConnectionInfo>();
        public MainForm Form { get; private set; }
        internal uint LastCookie { get; set; }
        public IntPtr MainHandle => Form?.Handle ?? IntPtr.Zero;

        /// <summary>Editors, the active one or connections changed.</summary>
        public event Action Changed;

        CurrentlyActiveWndConnectionInfo IScriptFactory.CurrentlyActiveWndConnectionInfo =>
            ActiveEditor == null ? null : new CurrentlyActiveWndConnectionInfo(ActiveEditor.ConnectionInfo);

        object IServiceProvider.GetService(Type serviceType) =>
            serviceType.IsAssignableFrom(typeof(DTE2)) ? DTE2 :
            serviceType == typeof(SVsShellMonitorSelection) || serviceType == typeof(SVsUIShell) || serviceType == typeof(SVsTextManager) ||
            serviceType == typeof(SVsRunningDocumentTable) ? Shell.Com :
            serviceType == typeof(IObjectExplorerService) ? ObjectExplorer : null;

        /// <summary>A new query window connected to the connection, as SSMS's File > New > Query with Current Connection.</summary>
        void IScriptFactory.CreateNewBlankScript(ScriptType scriptType, UIConnectionInfo connection, System.Data.IDbConnection dbConnection)
        {
            var number = Editors.Count + 1;
            while (Editors.Any(e => e.Name == "SQLQuery" + number + ".sql"))
                number++;
            var editor = OpenDocument(Path.Combine(Path.GetTempPath(), "SQLQuery" + number + ".sql"));
            if (connection != null)
                SetConnection(editor, connection);
        }

        /// <summary>The active query window connects to the connection.</summary>
        void IScriptFactory.SetCurrentlyActiveWndConnectionInfo(UIConnectionInfo connection)
        {
            if (ActiveEditor != null)
                SetConnection(ActiveEditor, connection);
        }

        /// <summary>
        /// Starts like SSMS: <c>[-command NAME] [file.sql ...]</c>. With <paramref name="show"/> the main window is made
        /// (its handle is MainWindow.HWnd) and shown; without it nothing needs a message loop.
        /// </summary>
        public static Host Start(string[] args, bool show)
        {
            var host = new Host();
            string command = null;
            var files = new List<string>();
            for (var i = 0; i < args.Length; i++)
                if (string.Equals(args[i], "-command", StringComparison.OrdinalIgnoreCase) && i + 1 < args.Length)
                    command = args[++i];
                else
                    files.Add(args[i]);
            if (show)
                host.Form = new MainForm(host);
            SolroFen.Stubs.Licensing.RefusingLicensingApi.Open();
            // SSMS's packages are loaded before the add-ins, the parser services' SSMSAddinOne among them.
            typeof(SsmsAddinOne.SsmsAddinPackageOne).Assembly.GetName();
            ServiceCache.ExtensibilityModel = host.DTE2;
            ServiceCache.ScriptFactory = host;
            ServiceCache.ServiceProvider = host;
            // The shell's main-thread context, as VS has it once started: the starting thread is the UI thread.
#pragma warning disable VSSDK005 // there is no shell to hand one out
            typeof(Microsoft.VisualStudio.Shell.ThreadHelper).GetField("_joinableTaskContextCache", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, new Microsoft.VisualStudio.Threading.JoinableTaskContext());
#pragma warning restore VSSDK005
            host.Connect = CreateConnect();
            host.AddIn.Object = host.Connect;
            var addIn = (IDTExtensibility2)host.Connect;
            addIn.OnConnection(host.DTE2, ext_ConnectMode.ext_cm_Startup, host.AddIn.Com, ref host._custom);
            addIn.OnStartupComplete(ref host._custom);
            files.ForEach(f => host.OpenDocument(f));
            host.Form?.Show();
            if (command != null)
                host.ExecuteCommand(command, null);
            return host;
        }

        private static object CreateConnect()
        {
            Type type;
            try
            {
                type = Type.GetType("SolroFen.Connect, SolroFen", false);
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("SSMS host stand-in: SolroFen.dll could not be loaded: " + e.Message, e);
            }
            if (type == null)
                throw new InvalidOperationException("SSMS host stand-in: SolroFen.dll (in " + AppDomain.CurrentDomain.BaseDirectory +
                    ") has no class SolroFen.Connect, so there is no add-in to load.");
            if (!typeof(IDTExtensibility2).IsAssignableFrom(type) || !typeof(IDTCommandTarget).IsAssignableFrom(type))
                throw new InvalidOperationException("SSMS host stand-in: SolroFen.Connect must implement IDTExtensibility2 and IDTCommandTarget.");
            return Activator.CreateInstance(type);
        }

        public QueryEditor OpenDocument(string path)
        {
            var full = Path.GetFullPath(path);
            var editor = Editors.FirstOrDefault(e => e.FilePath == full);
            if (editor == null)
            {
                editor = new QueryEditor(this, full, File.Exists(full) ? File.ReadAllText(full) : string.Empty);
                Editors.Add(editor);
                Activate(editor);
                Dte.Events.DocumentEvents.Opened(editor.Document);
                Shell.Shown(editor);
            }
            Activate(editor);
            Changed?.Invoke();
            return editor;
        }

        internal void OnChanged() => Changed?.Invoke();

        public void Activate(QueryEditor editor)
        {
            if (editor == ActiveEditor)
                return;
            var lost = ActiveEditor?.Window ?? Dte.MainWindow;
            ActiveEditor = editor;
            Dte.Events.WindowEvents.Activated(editor?.Window ?? Dte.MainWindow, lost);
            Changed?.Invoke();
        }

        /// <summary>As if a query ran in the active editor: its results pane shows a grid per table.</summary>
        public void ShowResults(params DataTable[] results) => ActiveEditor.SetResults(results.Select(Results.CreateGrid));

        public vsSaveStatus Save(QueryEditor editor, string fileName)
        {
            if (!string.IsNullOrEmpty(fileName))
                editor.FilePath = Path.GetFullPath(fileName);
            File.WriteAllText(editor.FilePath, editor.CrLf ? editor.Buffer.Text.Replace("\n", "\r\n") : editor.Buffer.Text);
            editor.Saved = true;
            Dte.Events.DocumentEvents.Saved(editor.Document);
            return vsSaveStatus.vsSaveSucceeded;
        }

        public void Close(QueryEditor editor, object saveChanges)
        {
            if (editor == null || !Editors.Contains(editor))
                return;
            if (saveChanges is vsSaveChanges s && s == vsSaveChanges.vsSaveChangesYes)
                Save(editor, null);
            Dte.Events.DocumentEvents.Closing(editor.Document);
            Shell.Closing(editor);
            Editors.Remove(editor);
            if (ActiveEditor == editor)
                Activate(Editors.LastOrDefault());
            Changed?.Invoke();
        }

        /// <summary>The editor connects (as after SSMS's connection dialog); with no editor only Object Explorer does.</summary>
        public void SetConnection(QueryEditor editor, UIConnectionInfo connection)
        {
            if (!Servers.Any(s => string.Equals(s.ServerName, connection.ServerName, StringComparison.OrdinalIgnoreCase)))
                Servers.Add(connection);
            if (editor != null)
            {
                editor.ConnectionInfo = connection;
                UIConnectionInfoUtil.RaiseNewConnectionFromQE(editor);
            }
            Changed?.Invoke();
        }

        public Cmd FindCommand(string name) => Dte.Commands.Find(name) ?? Dte.Commands.Find(ProgID + "." + name);

        /// <summary>Runs a named command (full "SolroFen.Connect.X" or short "X") as DTE.ExecuteCommand does.</summary>
        public object ExecuteCommand(string name, object argument) =>
            Exec(FindCommand(name) ?? throw new ArgumentException("SSMS host stand-in: no command " + name), argument);

        /// <summary>
        /// Query > Execute in the editor: CommandEvents.BeforeExecute (an add-in may cancel it), the run with its
        /// execution events, then AfterExecute. Returns what the run printed, or null when it was cancelled.
        /// </summary>
        public string Execute(QueryEditor editor)
        {
            Activate(editor);
            return (string)ExecuteCommand(QueryExecute, null);
        }

        /// <summary>CommandEvents.BeforeExecute, the add-in's Exec (or the host's own command), then AfterExecute; returns Exec's VariantOut.</summary>
        public object Exec(Cmd command, object variantIn)
        {
            if (Dte.Events.RaiseBeforeExecute(command.Guid, command.ID, variantIn, null))
                return null;
            var variantOut = command.AddIn != null ? Target(command, command.Name, variantIn) : command.Name == FileExit ? Exit() : Run(ActiveEditor);
            Dte.Events.RaiseAfterExecute(command.Guid, command.ID, variantIn, variantOut);
            return variantOut;
        }

        /// <summary>The main window closes once its message loop runs (closing it shuts the host down); without one, the host shuts down now.</summary>
        private string Exit()
        {
            if (Form == null)
                Shutdown();
            else
                Form.BeginInvoke(new Action(Form.Close));
            return null;
        }

        private string Run(QueryEditor editor)
        {
            if (editor == null)
                return null;
            var selected = editor.TextDocument.Selection.Text;
            var printed = editor.Control.Run(string.IsNullOrEmpty(selected) ? editor.Buffer.Text : selected);
            Dte.StatusBar.Text = printed;
            return printed;
        }

        private static object Target(Cmd command, string name, object variantIn)
        {
            object variantOut = null;
            var handled = false;
            ((IDTCommandTarget)command.AddIn.Object).Exec(name, vsCommandExecOption.vsCommandExecOptionDoDefault, ref variantIn, ref variantOut, ref handled);
            return variantOut;
        }

        public vsCommandStatus QueryStatus(Cmd command)
        {
            if (command.AddIn == null)
                return vsCommandStatus.vsCommandStatusSupported | (ActiveEditor != null ? vsCommandStatus.vsCommandStatusEnabled : 0);
            var status = vsCommandStatus.vsCommandStatusUnsupported;
            object text = null;
            ((IDTCommandTarget)command.AddIn.Object).QueryStatus(command.Name,
                vsCommandStatusTextWanted.vsCommandStatusTextWantedNone, ref status, ref text);
            return status;
        }

        /// <summary>A drop-down combo's current value: Exec with no VariantIn fills VariantOut.</summary>
        public string ComboValue(Cmd command) => Target(command, command.Name, null)?.ToString();

        /// <summary>
        /// A drop-down combo's options: the add-in's Exec of "NAMEList" fills VariantOut (string[] or any list), as the
        /// project's command ids pair Connections/ConnectionsList and FormatStyles/FormatStylesList. Choosing one is
        /// Exec(NAME) with the option as VariantIn.
        /// </summary>
        public IEnumerable<object> ComboOptions(Cmd command) =>
            (Target(command, command.Name + "List", null) as System.Collections.IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>();

        /// <summary>OnBeginShutdown, the editors close and the tool windows go, then OnDisconnection(ext_dm_HostShutdown).</summary>
        public void Shutdown()
        {
            if (_shutDown)
                return;
            _shutDown = true;
            var addIn = (IDTExtensibility2)Connect;
            addIn.OnBeginShutdown(ref _custom);
            Editors.ToList().ForEach(e => Close(e, vsSaveChanges.vsSaveChangesNo));
            ToolWindows.ForEach(w => w.Destroy());
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref _custom);
            AddIn.Connected = false;
        }

        /// <summary>An add-in's event handler that throws does not stop the host, as with COM events.</summary>
        internal static void Safe(Action raise)
        {
            try
            {
                raise();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("SSMS host stand-in: an add-in event handler threw: " + e);
            }
        }
    }
}
