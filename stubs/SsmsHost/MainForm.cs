// SSMS host stand-in: the main window (menus built from the command bars the add-in filled, a query editor tab per
// document with a results grid under it, an Object Explorer tree, a status bar) and Main, a thin layer over Host.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using Microsoft.VisualStudio.CommandBars;

namespace SsmsHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Host host;
            try
            {
                host = Host.Start(args, true);
            }
            catch (Exception e)
            {
                var error = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                Console.Error.WriteLine(error);
                try
                {
                    MessageBox.Show(error.Message, "SSMS host stand-in", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                catch (Exception)
                {
                    // No display: the console has the message.
                }
                return 1;
            }
            Application.Run(host.Form);
            return 0;
        }
    }

    public sealed class MainForm : Form
    {
        private readonly Host _host;
        private readonly MenuStrip _menu = new MenuStrip();
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly ToolStripStatusLabel _status = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        private int _newQueries;

        public MainForm(Host host)
        {
            _host = host;
            Text = "Microsoft SQL Server Management Studio (SSMS host stand-in)";
            Size = new Size(1200, 760);
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(host.ObjectExplorer.Tree);
            split.Panel1.Controls.Add(new Label { Text = "Object Explorer", Dock = DockStyle.Top });
            split.Panel2.Controls.Add(_tabs);
            var statusStrip = new StatusStrip();
            statusStrip.Items.Add(_status);
            Controls.Add(split);
            Controls.Add(statusStrip);
            Controls.Add(_menu);
            MainMenuStrip = _menu;
            _tabs.SelectedIndexChanged += (s, e) => _host.Activate((_tabs.SelectedTab as EditorPage)?.Editor);
            _host.Changed += Sync;
            _host.Dte.StatusBar.TextChanged += () => _status.Text = _host.Dte.StatusBar.Text;
            Load += (s, e) => split.SplitterDistance = 280;
            Shown += (s, e) => BuildMenus();
            FormClosing += (s, e) => _host.Shutdown();
        }

        /// <summary>One menu per bar: MenuBar's File, Edit, ... then the other bars the add-in filled.</summary>
        public void BuildMenus()
        {
            _menu.Items.Clear();
            var bars = _host.Dte.CommandBars;
            foreach (var bar in bars.All.Where(b => b != bars.MenuBar))
                if (bar.Name == "File" || bar.Controls.Count > 0)
                {
                    var item = new ToolStripMenuItem(bar.Name);
                    Fill(item, bar);
                    item.DropDownOpening += (s, e) => Fill(item, bar);
                    _menu.Items.Add(item);
                }
        }

        private void Fill(ToolStripMenuItem menu, Bar bar)
        {
            var items = menu.DropDownItems;
            items.Clear();
            var file = bar.Name == "File" && bar.Parent?.Parent == _host.Dte.CommandBars.MenuBar;
            if (file)
            {
                items.Add("New Query", null, (s, e) => _host.OpenDocument(Path.Combine(Path.GetTempPath(), "SQLQuery" + ++_newQueries + ".sql")));
                items.Add("Open File...", null, (s, e) => OpenFile());
                items.Add("Connect...", null, (s, e) => ConnectEditor());
                items.Add("Save", null, (s, e) => Try(() => _host.Save(_host.ActiveEditor, null))).Enabled = _host.ActiveEditor != null;
                items.Add("Close", null, (s, e) => _host.Close(_host.ActiveEditor, null)).Enabled = _host.ActiveEditor != null;
            }
            foreach (var control in bar.Controls.All.Where(c => c.Visible))
            {
                if ((control.BeginGroup || file) && items.Count > 0 && !(items[items.Count - 1] is ToolStripSeparator))
                    items.Add(new ToolStripSeparator());
                var item = new ToolStripMenuItem(control.Caption ?? control.Command?.ButtonText ?? "");
                items.Add(item);
                if (control.CommandBar != null)
                {
                    Fill(item, control.CommandBar);
                    item.DropDownOpening += (s, e) => Fill(item, control.CommandBar);
                }
                else if (control.Command != null)
                    Command(item, control.Command);
            }
            if (file)
            {
                items.Add(new ToolStripSeparator());
                items.Add("Exit", null, (s, e) => Close());
            }
        }

        /// <summary>QueryStatus sets Enabled/Checked/Visible; a click goes to the add-in's Exec.</summary>
        private void Command(ToolStripMenuItem item, Cmd command)
        {
            Try(() =>
            {
                var status = _host.QueryStatus(command);
                item.Enabled = (status & vsCommandStatus.vsCommandStatusEnabled) != 0;
                item.Checked = (status & vsCommandStatus.vsCommandStatusLatched) != 0;
                item.Visible = (status & vsCommandStatus.vsCommandStatusInvisible) == 0;
            });
            if (command.ControlType != vsCommandControlType.vsCommandControlTypeDropDownCombo)
            {
                item.Click += (s, e) => Run(command, null);
                return;
            }
            Try(() =>
            {
                var current = _host.ComboValue(command);
                foreach (var option in _host.ComboOptions(command).Select(o => o?.ToString()))
                    ((ToolStripMenuItem)item.DropDownItems.Add(option, null, (s, e) => Run(command, option))).Checked = option == current;
            });
        }

        /// <summary>A command may add bars or controls: the menus are built again afterwards.</summary>
        private void Run(Cmd command, object argument)
        {
            Try(() => _host.Exec(command, argument));
            BeginInvoke(new Action(BuildMenus));
        }

        private void OpenFile()
        {
            using (var dialog = new OpenFileDialog { Filter = "SQL files (*.sql)|*.sql|All files (*.*)|*.*" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    _host.OpenDocument(dialog.FileName);
        }

        /// <summary>The stand-in connection dialog sets the active editor's connection.</summary>
        private void ConnectEditor()
        {
            var connection = _host.ActiveEditor?.ConnectionInfo ?? new UIConnectionInfo();
            using (var dialog = new ConnectionDialog())
                if (dialog.ShowDialogCollectValues(this, ref connection) == DialogResult.OK)
                    _host.SetConnection(_host.ActiveEditor, connection);
        }

        private void Try(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                _status.Text = "Error: " + e.Message;
                Console.Error.WriteLine("SSMS host stand-in: " + e);
            }
        }

        /// <summary>Tabs follow the host's editors (Object Explorer follows the host itself).</summary>
        private void Sync()
        {
            foreach (var page in _tabs.TabPages.OfType<EditorPage>().Where(p => !_host.Editors.Contains(p.Editor)).ToList())
            {
                // Mono's TabControl fails when the last page goes with the focus in it (a grid the user clicked).
                if (page.Contains(((ContainerControl)_tabs.GetContainerControl()).ActiveControl))
                    _tabs.Select();
                _tabs.TabPages.Remove(page);
            }
            foreach (var editor in _host.Editors.Where(e => _tabs.TabPages.OfType<EditorPage>().All(p => p.Editor != e)))
                _tabs.TabPages.Add(new EditorPage(editor));
            foreach (var page in _tabs.TabPages.OfType<EditorPage>())
                page.Text = page.Editor.Name + page.Editor.EditorCaption;
            var active = _tabs.TabPages.OfType<EditorPage>().FirstOrDefault(p => p.Editor == _host.ActiveEditor);
            if (active != null && _tabs.SelectedTab != active)
                _tabs.SelectedTab = active;
        }
    }

    /// <summary>A query editor tab showing the editor: the text above, the results grids below, its status bar at the bottom.</summary>
    public sealed class EditorPage : TabPage
    {
        private readonly TextBox _box = new TextBox
        {
            Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = false, AcceptsTab = true, HideSelection = false,
            Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 10)
        };
        private readonly Panel _results = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        private bool _pushing;

        public EditorPage(QueryEditor editor)
        {
            Editor = editor;
            var split = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
            split.SizeChanged += (s, e) => split.SplitterDistance = Math.Max(split.Panel1MinSize, split.Height * 3 / 5);
            split.Panel1.Controls.Add(_box);
            split.Panel2.Controls.Add(_results);
            editor.Controls.Add(split);
            split.BringToFront();
            Controls.Add(editor);
            Push(true);
            ShowResults();
            editor.Buffer.Changed += Push;
            editor.ResultsChanged += ShowResults;
            _box.TextChanged += (s, e) => Pull();
            _box.KeyUp += (s, e) => Pull();
            _box.MouseUp += (s, e) => Pull();
        }

        public QueryEditor Editor { get; }

        /// <summary>The grids one below the other; a single grid fills the pane.</summary>
        private void ShowResults()
        {
            _results.Controls.Clear();
            foreach (var grid in Enumerable.Reverse(Editor.ResultsGrids))
            {
                grid.Dock = Editor.ResultsGrids.Count == 1 ? DockStyle.Fill : DockStyle.Top;
                grid.Height = 160;
                _results.Controls.Add(grid);
            }
        }

        private int ToBox(int offset) => Editor.Buffer.Text.Substring(0, offset).Replace("\n", Environment.NewLine).Length;

        private int ToBuffer(int offset) => TextBuffer.Normalize(_box.Text.Substring(0, Math.Min(offset, _box.Text.Length))).Length;

        /// <summary>The add-in changed the text or the selection.</summary>
        private void Push(bool textChanged)
        {
            _pushing = true;
            var b = Editor.Buffer;
            if (textChanged)
                _box.Text = b.Text.Replace("\n", Environment.NewLine);
            var top = ToBox(Math.Min(b.Anchor, b.Active));
            _box.Select(top, ToBox(Math.Max(b.Anchor, b.Active)) - top);
            _pushing = false;
        }

        private void Pull()
        {
            if (!_pushing)
                Editor.UserEdit(_box.Text, ToBuffer(_box.SelectionStart), ToBuffer(_box.SelectionStart + _box.SelectionLength));
        }
    }
}
