// SSMS host stand-in: the plain backing objects of the DTE2 automation model the add-in calls (DTE2, AddIn, Window,
// Documents/Document, Windows, ItemOperations, Events with DocumentEvents/CommandEvents/WindowEvents, StatusBar, UndoContext,
// Properties, Solution, the Miscellaneous Files project). Each is handed out through ComProxy, typed as its EnvDTE interface.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EnvDTE;
using EnvDTE80;

namespace SsmsHost
{
    public sealed class Dte : ComObject
    {
        private readonly Host _host;
        private readonly Dictionary<string, Props> _properties = new Dictionary<string, Props>();

        public Dte(Host host) : base(typeof(DTE2), typeof(DTE))
        {
            _host = host;
            MainWindow = new Win(host, null);
            Documents = new Docs(host);
            Windows = new Wins(host);
            Commands = new Cmds(host);
            CommandBars = new Bars(host);
            Events = new Evts();
            ItemOperations = new ItemOps(host);
        }

        /// <summary>
        /// The name and version are fixed in this stub; SSMS reports its own name and installed
        /// version.
        /// </summary>
        public string Name => "Microsoft SQL Server Management Studio";
        public string Version => "15.0";
        public Dte DTE => this;
        public Win MainWindow { get; }
        /// <summary>
        /// Tool windows never become the active window in this stub, unlike DTE, where ActiveWindow
        /// can be a tool window that has focus.
        /// </summary>
        public Win ActiveWindow => _host.ActiveEditor?.Window ?? MainWindow;
        public Doc ActiveDocument => _host.ActiveEditor?.Document;
        public Docs Documents { get; }
        public Wins Windows { get; }
        public Cmds Commands { get; }
        public Bars CommandBars { get; }
        public Evts Events { get; }
        public StatusB StatusBar { get; } = new StatusB();
        public Undo UndoContext { get; } = new Undo();
        public ItemOps ItemOperations { get; }
        public Sln Solution { get; } = new Sln();

        public void ExecuteCommand(string commandName, string commandArgs) =>
            _host.ExecuteCommand(commandName, string.IsNullOrEmpty(commandArgs) ? null : commandArgs);

        /// <summary>
        /// Any category and page gives a property set, made empty on first use and kept for later
        /// calls. DTE throws for a category or page it does not know.
        /// </summary>
        public Props get_Properties(string category, string page)
        {
            var key = category + "/" + page;
            return _properties.TryGetValue(key, out var p) ? p : _properties[key] = new Props();
        }
    }

    /// <summary>ItemOperations: File > New of a query window (named, or "SQLQueryN.sql" as SSMS names it).</summary>
    public sealed class ItemOps : ComObject
    {
        private readonly Host _host;

        public ItemOps(Host host) : base(typeof(ItemOperations))
        {
            _host = host;
        }

        /// <summary>Opens the file in a query editor (every view kind is the editor here).</summary>
        public Win OpenFile(string fileName, string viewKind) => _host.OpenDocument(fileName).Window;

        /// <summary>
        /// The item template and viewKind are ignored, so every new file here is a query editor;
        /// DTE creates the kind of item that the template names.
        /// </summary>
        public Win NewFile(string item, string name, string viewKind)
        {
            var number = _host.Editors.Count + 1;
            while (string.IsNullOrEmpty(name) && _host.Editors.Any(e => e.Name == "SQLQuery" + number + ".sql"))
                number++;
            return _host.OpenDocument(Path.Combine(Path.GetTempPath(), string.IsNullOrEmpty(name) ? "SQLQuery" + number + ".sql" : name)).Window;
        }
    }

    public sealed class AddInB : ComObject
    {
        public AddInB() : base(typeof(AddIn))
        {
        }

        public string ProgID { get; set; }
        public string Name { get; set; }
        public bool Connected { get; set; }
        public object Object { get; set; }
    }

    /// <summary>A Window: the main window (no editor) or a query editor's window.</summary>
    public sealed class Win : ComObject
    {
        private readonly Host _host;

        public Win(Host host, QueryEditor editor) : base(typeof(Window))
        {
            _host = host;
            Editor = editor;
        }

        public QueryEditor Editor { get; }
        public IntPtr HWnd => Editor == null ? _host.MainHandle : IntPtr.Zero;
        public string Caption => Editor?.Name ?? "Microsoft SQL Server Management Studio";
        /// <summary>
        /// Always empty here; a DTE window reports its kind as a GUID string.
        /// </summary>
        public string ObjectKind => string.Empty;
        public Doc Document => Editor?.Document;
        public object Selection => Editor?.TextDocument.Selection;
        public object Object => Editor;
        public void Activate() => _host.Activate(Editor);
        public void Close(object saveChanges) => _host.Close(Editor, saveChanges);
    }

    /// <summary>A tool window of the add-in; shown (with a main window) in a window of its own, owned by the main one.</summary>
    public sealed class ToolWin : ComObject
    {
        private readonly Host _host;
        private System.Windows.Forms.Form _form;
        private bool _visible;

        public ToolWin(Host host, System.Windows.Forms.Control control, string caption, string objectKind) : base(typeof(Window))
        {
            _host = host;
            Object = control;
            Caption = caption;
            ObjectKind = objectKind;
        }

        public object Object { get; }
        public string Caption { get; }
        public string ObjectKind { get; }
        public string Kind => "Tool";
        public Doc Document => null;
        public IntPtr HWnd => ((System.Windows.Forms.Control)Object).Handle;

        public bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                if (_host.Form == null)
                    return;
                if (_form == null)
                {
                    var control = (System.Windows.Forms.Control)Object;
                    control.Dock = System.Windows.Forms.DockStyle.Fill;
                    _form = new System.Windows.Forms.Form { Text = Caption, Size = new System.Drawing.Size(950, 450), ShowInTaskbar = false };
                    _form.Controls.Add(control);
                    _form.FormClosing += (s, e) =>
                    {
                        if (e.CloseReason != System.Windows.Forms.CloseReason.UserClosing)
                            return;
                        e.Cancel = true;
                        Visible = false;
                    };
                }
                if (value)
                    _form.Show(_host.Form);
                else
                    _form.Hide();
            }
        }

        /// <summary>
        /// Ignores the picture; in DTE it sets the icon shown on the tool window's tab.
        /// </summary>
        public void SetTabPicture(object picture)
        {
        }

        public void Activate() => Visible = true;
        public void Close(object saveChanges) => Visible = false;

        /// <summary>The window and its control are disposed (the host shuts down).</summary>
        internal void Destroy()
        {
            _form?.Dispose();
            ((System.Windows.Forms.Control)Object).Dispose();
        }
    }

    public sealed class Doc : ComObject
    {
        private readonly Host _host;

        public Doc(Host host, QueryEditor editor) : base(typeof(Document))
        {
            _host = host;
            Editor = editor;
        }

        public QueryEditor Editor { get; }
        public string FullName => Editor.FilePath;
        public string Name => System.IO.Path.GetFileName(Editor.FilePath);
        public string Path => System.IO.Path.GetDirectoryName(Editor.FilePath) + System.IO.Path.DirectorySeparatorChar;
        public bool Saved { get => Editor.Saved; set => Editor.Saved = value; }
        /// <summary>
        /// Fixed at 4; DTE takes the tab size from the editor options for the document's language.
        /// </summary>
        public int TabSize => 4;
        public Win ActiveWindow => Editor.Window;
        public object Selection => Editor.TextDocument.Selection;
        public ProjItem ProjectItem => new ProjItem { Name = Name };

        public object Object(string modelKind) => Editor.TextDocument;
        public void Activate() => _host.Activate(Editor);
        public void Close(object save) => _host.Close(Editor, save);
        public vsSaveStatus Save(string fileName) => _host.Save(Editor, fileName);
    }

    /// <summary>The document's item in SSMS's Miscellaneous Files project.</summary>
    public sealed class ProjItem : ComObject
    {
        public ProjItem() : base(typeof(ProjectItem))
        {
        }

        public string Name { get; set; }
        public Proj ContainingProject { get; } = new Proj();
    }

    /// <summary>SSMS's Miscellaneous Files project, which holds the files opened on their own.</summary>
    public sealed class Proj : ComObject
    {
        public Proj() : base(typeof(Project))
        {
        }

        public string Name => "Miscellaneous Files";
    }

    /// <summary>The solution: FullName is the path of the solution file SSMS opened, empty while none is open.</summary>
    public sealed class Sln : ComObject
    {
        public Sln() : base(typeof(Solution))
        {
        }

        public string FullName { get; set; } = "";
    }

    public sealed class Docs : ComObject, IEnumerable
    {
        private readonly Host _host;

        public Docs(Host host) : base(typeof(Documents))
        {
            _host = host;
        }

        public int Count => _host.Editors.Count;

        public Doc Item(object index) => (index is string s
            ? _host.Editors.FirstOrDefault(e => e.Document.Name == s || e.FilePath == s)
            : _host.Editors.ElementAtOrDefault(Convert.ToInt32(index) - 1))?.Document ?? throw new ArgumentException("No document " + index);

        public IEnumerator GetEnumerator() => _host.Editors.Select(e => e.Document.Com).ToList().GetEnumerator();
    }

    public sealed class Wins : ComObject, IEnumerable
    {
        private readonly Host _host;

        public Wins(Host host) : base(typeof(EnvDTE.Windows), typeof(Windows2))
        {
            _host = host;
        }

        private List<ComObject> All => new ComObject[] { _host.Dte.MainWindow }.Concat(_host.Editors.Select(e => e.Window)).Concat(_host.ToolWindows).ToList();
        public int Count => All.Count;
        /// <summary>
        /// A string is matched only against captions; DTE's Windows.Item also takes a window-kind
        /// GUID, such as the one for the Output window.
        /// </summary>
        public ComObject Item(object index) => index is string s ? All.First(w => ((w as Win)?.Caption ?? ((ToolWin)w).Caption) == s) : All[Convert.ToInt32(index) - 1];
        public IEnumerator GetEnumerator() => All.Select(w => w.Com).GetEnumerator();

        /// <summary>
        /// An add-in's tool window (Windows2.CreateToolWindow2): the user control of that class in that assembly, hidden
        /// until it is made visible; docObj is the control.
        /// </summary>
        public ToolWin CreateToolWindow2(object addIn, string assemblyPath, string className, string caption, string guidPosition, ref object docObj)
        {
            var assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => !a.IsDynamic && string.Equals(a.Location, assemblyPath, StringComparison.OrdinalIgnoreCase))
                ?? System.Reflection.Assembly.LoadFrom(assemblyPath);
            var window = new ToolWin(_host, (System.Windows.Forms.Control)assembly.CreateInstance(className, false), caption, guidPosition);
            _host.ToolWindows.Add(window);
            docObj = window.Object;
            return window;
        }
    }

    public sealed class Evts : ComObject
    {
        private readonly List<CmdEvts> _commandEvents = new List<CmdEvts>();

        public Evts() : base(typeof(Events2), typeof(Events))
        {
        }

        public DocEvts DocumentEvents { get; } = new DocEvts();
        public KeyPressEvts KeyPress { get; } = new KeyPressEvts();

        /// <summary>Key presses in every text document (the filter is not applied).</summary>
        public KeyPressEvts get_TextDocumentKeyPressEvents(object textDocumentFilter) => KeyPress;
        public WinEvts WindowEvents { get; } = new WinEvts();

        public CmdEvts get_CommandEvents(string guid, int id)
        {
            var e = new CmdEvts(guid, id);
            _commandEvents.Add(e);
            return e;
        }

        public bool RaiseBeforeExecute(string guid, int id, object customIn, object customOut)
        {
            var cancel = false;
            foreach (var e in _commandEvents.Where(e => e.Matches(guid, id)).ToList())
                e.RaiseBefore(guid, id, customIn, customOut, ref cancel);
            return cancel;
        }

        public void RaiseAfterExecute(string guid, int id, object customIn, object customOut)
        {
            foreach (var e in _commandEvents.Where(e => e.Matches(guid, id)).ToList())
                e.RaiseAfter(guid, id, customIn, customOut);
        }
    }

    public sealed class DocEvts : ComObject
    {
        public DocEvts() : base(typeof(DocumentEvents))
        {
        }

        public event _dispDocumentEvents_DocumentOpenedEventHandler DocumentOpened;
        public event _dispDocumentEvents_DocumentClosingEventHandler DocumentClosing;
        public event _dispDocumentEvents_DocumentSavedEventHandler DocumentSaved;

        internal void Opened(Doc d) => Host.Safe(() => DocumentOpened?.Invoke(d.As<Document>()));
        internal void Closing(Doc d) => Host.Safe(() => DocumentClosing?.Invoke(d.As<Document>()));
        internal void Saved(Doc d) => Host.Safe(() => DocumentSaved?.Invoke(d.As<Document>()));
    }

    public sealed class KeyPressEvts : ComObject
    {
        public KeyPressEvts() : base(typeof(TextDocumentKeyPressEvents))
        {
        }

        public event _dispTextDocumentKeyPressEvents_AfterKeyPressEventHandler AfterKeyPress;

        internal void After(string keypress, Selection selection) =>
            Host.Safe(() => AfterKeyPress?.Invoke(keypress, selection.As<TextSelection>(), false));
    }

    public sealed class WinEvts : ComObject
    {
        public WinEvts() : base(typeof(WindowEvents))
        {
        }

        public event _dispWindowEvents_WindowActivatedEventHandler WindowActivated;

        internal void Activated(Win got, Win lost) => Host.Safe(() => WindowActivated?.Invoke(got?.As<Window>(), lost?.As<Window>()));
    }

    /// <summary>CommandEvents for one filter: a command group (Guid, ID 0 = every ID) or every command.</summary>
    public sealed class CmdEvts : ComObject
    {
        private readonly string _guid;
        private readonly int _id;

        public CmdEvts(string guid, int id) : base(typeof(CommandEvents))
        {
            _guid = guid;
            _id = id;
        }

        public event _dispCommandEvents_BeforeExecuteEventHandler BeforeExecute;
        public event _dispCommandEvents_AfterExecuteEventHandler AfterExecute;

        private static Guid Parse(string g) => System.Guid.TryParse(g, out var x) ? x : System.Guid.Empty;

        internal bool Matches(string guid, int id) =>
            Parse(_guid) == System.Guid.Empty || Parse(_guid) == Parse(guid) && (_id == 0 || _id == id);

        internal void RaiseBefore(string guid, int id, object customIn, object customOut, ref bool cancel)
        {
            var c = cancel;
            Host.Safe(() => BeforeExecute?.Invoke(guid, id, customIn, customOut, ref c));
            cancel = c;
        }

        internal void RaiseAfter(string guid, int id, object customIn, object customOut) =>
            Host.Safe(() => AfterExecute?.Invoke(guid, id, customIn, customOut));
    }

    public sealed class StatusB : ComObject
    {
        private string _text = string.Empty;

        public StatusB() : base(typeof(StatusBar))
        {
        }

        public event Action TextChanged;

        public string Text
        {
            get => _text;
            set
            {
                _text = value ?? string.Empty;
                TextChanged?.Invoke();
            }
        }

        public void Clear() => Text = string.Empty;
    }

    public sealed class Undo : ComObject
    {
        public Undo() : base(typeof(UndoContext))
        {
        }

        public bool IsOpen { get; private set; }
        public bool IsStrict { get; private set; }
        public bool IsAborted { get; private set; }

        public void Open(string name, bool strict)
        {
            if (IsOpen)
                throw new InvalidOperationException("An undo context is already open");
            IsOpen = true;
            IsStrict = strict;
            IsAborted = false;
        }

        public void Close() => IsOpen = false;

        /// <summary>
        /// Only marks the context aborted and closes it; DTE's SetAborted also discards the edits
        /// made since Open.
        /// </summary>
        public void SetAborted()
        {
            IsAborted = true;
            IsOpen = false;
        }
    }

    /// <summary>DTE.Properties[category, page]: named values the add-in may read and set.</summary>
    public sealed class Props : ComObject, IEnumerable
    {
        private readonly List<Prop> _items = new List<Prop>();

        public Props() : base(typeof(Properties))
        {
        }

        public int Count => _items.Count;

        public Prop Item(object index)
        {
            if (!(index is string name))
                return _items[Convert.ToInt32(index) - 1];
            // A name not seen yet adds a property with a null value and returns it. DTE's
            // Properties.Item throws for a name that the page does not have.
            var p = _items.FirstOrDefault(i => i.Name == name);
            if (p == null)
                _items.Add(p = new Prop { Name = name });
            return p;
        }

        public IEnumerator GetEnumerator() => _items.Select(p => p.Com).GetEnumerator();
    }

    public sealed class Prop : ComObject
    {
        public Prop() : base(typeof(Property))
        {
        }

        public string Name { get; set; }
        public object Value { get; set; }
        public void let_Value(object value) => Value = value;
    }
}
