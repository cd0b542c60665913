using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Commands.Specialized;
using SolroFen.Connections;
using SolroFen.Features.AlertTips;
using SolroFen.Features.DatabaseQuery;
using SolroFen.Features.PreferredConnections;
using SolroFen.Features.RecentConnections;
using SolroFen.Services.RecentConnections;
using SolroFen.Settings.Connections;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;
using SolroFen.Ssms.Title;
using SolroFen.UI.Tips;
using SolroFen.Utils;
using SsmsHost;
using Xunit;
using static SolroFen.Tests.SharedHost;

namespace SolroFen.Tests
{
    /// <summary>
    /// The connection jobs through the add-in in the host stand-in: editor A on srv1.db1 (login sa), editor B on
    /// srv2.db2 (Windows login), A active. Static services are touched only after the host started.
    /// </summary>
    public class ConnectionsTests
    {
        [Fact]
        public void SwitchMovesTheActiveWindowToThePickedConnection() => Run(Switch);

        [Fact]
        public void StatusBarColourFollowsTheWindowsConnection() => Run(Colour);

        [Fact]
        public void AlertShowsForAnImportantDatabaseOnly() => Run(Alert);

        [Fact]
        public void TitleFollowsThePatternAndTheActiveWindow() => Run(Title);

        [Fact]
        public void RecentConnectionIsRecordedAndOffered() => Run(Recent);

        [Fact]
        public void DatabaseQueryFileHoldsTheWindowsServerAndDatabase() => Run(DatabaseQuery);

        [Fact]
        public void ScriptedObjectOpensOnTheObjectsConnection() => Run(Script);

        [Fact]
        public void AutoLocateSwitchedOnAgainLocatesNoClosedWindow() => Run(AutoLocate);

        [Fact]
        public void ImportantConnectionHighlightsTheChosenPartForItsMinutes() => Run(Important);

        [Fact]
        public void PreferredConnectionReadsBackWithItsOptions()
        {
            // The setting goes through XmlUtils serialization and back, and the edit model is
            // built from the copy, so every option asserted here must survive the XML round trip.
            // ImportantHighlight.Tab is expected to read back as HighlightTab true.
            var setting = new ConnectionSetting { ConnectionInfo = Conn("srv1", "db1"), Alias = "Prod", Description = "live", IsImportant = true, ImportantHighlight = ImportantConnectionHighlight.Tab };
            setting.ConnectionInfo.SetUseCustomConnectionColor(true);
            setting.ConnectionInfo.SetCustomConnectionColor(System.Drawing.Color.Red);
            var back = new ConnectionEditModel(XmlUtils.Deserialize<ConnectionSetting>(XmlUtils.Serialize(setting)));
            // Colours are compared by ToArgb because Color.Equals also compares whether a colour
            // is named, so Color.Red would not equal the same red read back as a plain ARGB value.
            Assert.Equal(new object[] { "Prod", "live", true, true, "srv1", "db1", System.Drawing.Color.Red.ToArgb() },
                new object[] { back.Alias, back.Description, back.IsImportant, back.HighlightTab, back.Server, back.Database, back.ConnectionColor.ToArgb() });
        }

        private static void Switch(Host host, QueryEditor a, QueryEditor b)
        {
            // Only the first entry has an alias. The second is expected to be named "srv1.db1
            // (sa)", built from server, database and login.
            Preferred(new ConnectionSetting { ConnectionInfo = Conn("srv3", "db3"), Alias = "Prod" }, new ConnectionSetting { ConnectionInfo = Conn("srv1", "db1") },
                new ConnectionSetting { ConnectionInfo = Conn("srv2", "db2") });
            // Without the licence of unlimited preferred connections only the first two are offered.
            var items = ConnectionSwitchController.BuildItems().ToList();
            Assert.Equal(new[] { "Prod", "srv1.db1 (sa)" }, items.Select(it => it.Name));
            Assert.Equal("srv1.db1 (sa)", ConnectionSwitchController.GetTitle());

            // Executing "Prod" reconnects only the active editor A, to srv3.db3. After that, the
            // title switches from the connection text to the alias of the entry that now matches.
            items[0].Execute();
            Assert.Equal("srv3.db3", a.ConnectionInfo.ServerName + "." + a.ConnectionInfo.GetDatabaseName());
            Assert.Equal("srv2", b.ConnectionInfo.ServerName);
            Assert.Equal("Prod", ConnectionSwitchController.GetTitle());
        }

        private static void Colour(Host host, QueryEditor a, QueryEditor b)
        {
            // Only srv1.db1 gets a custom red. B's srv2.db2 matches no entry, so its bar is
            // expected to stay Khaki.
            var red = new ConnectionSetting { ConnectionInfo = Conn("srv1", "db1") };
            red.ConnectionInfo.SetUseCustomConnectionColor(true);
            red.ConnectionInfo.SetCustomConnectionColor(System.Drawing.Color.Red);
            Preferred(red);
            // Saved options run the start's updaters: with the trial over, no window is coloured.
            SettingsChanged();
            Assert.NotEqual(System.Drawing.Color.Red.ToArgb(), a.StatusBar.BackColor.ToArgb());
            // Listening is the work past the licence check that Update makes.
            ConnectionColorService.Instance.Listen();
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), a.StatusBar.BackColor.ToArgb());
            Assert.Equal(System.Drawing.Color.Khaki.ToArgb(), b.StatusBar.BackColor.ToArgb());

            // Reconnecting B to srv1.db1 makes it match the red entry. The recolouring follows the
            // host's connection change, hence Until.
            host.SetConnection(b, Conn("srv1", "db1"));
            Assert.True(Until(() => b.StatusBar.BackColor.ToArgb() == System.Drawing.Color.Red.ToArgb()));
        }

        private static void Alert(Host host, QueryEditor a, QueryEditor b)
        {
            // Only srv1.db1 has an alert, and ActiveWindow mode limits it to the active editor. So
            // A gets exactly one tip and B, on srv2.db2, none even after activation.
            Preferred(new ConnectionSetting { ConnectionInfo = Conn("srv1", "db1"), ShowAlert = true, AlertText = "PRODUCTION" });
            SolroFenSettings.Instance.AlertTipsMode = AlertTipsMode.ActiveWindow;
            // Saved options run the start's updaters: with the trial over, no alert shows.
            SettingsChanged();
            Assert.Empty(a.Controls.OfType<AlertTipControl>());
            // Listening is the work past the licence check that Update makes.
            AlertTipsService.Instance.Listen(true);
            var tip = a.Controls.OfType<AlertTipControl>().Single();
            Assert.Equal("PRODUCTION", tip.AlertTip.Text);
            // A position saved on the options page moves the alert already shown.
            SolroFenSettings.Instance.AlertTipsAlign = System.Drawing.ContentAlignment.TopLeft;
            AlertTipsService.Instance.Listen(true);
            Assert.Equal(AnchorStyles.Top | AnchorStyles.Left, tip.Anchor);
            // This leaves the alignment at BottomRight rather than the TopLeft set above.
            SolroFenSettings.Instance.AlertTipsAlign = System.Drawing.ContentAlignment.BottomRight;

            host.Activate(b);
            Assert.True(Until(() => !a.Controls.OfType<AlertTipControl>().Any()));
            Assert.Empty(b.Controls.OfType<AlertTipControl>());
            // Turning the mode off and calling Update clears alert state from the shared settings
            // before the next job.
            SolroFenSettings.Instance.AlertTipsMode = AlertTipsMode.None;
            AlertTipsService.Instance.Update();
        }

        private static void Title(Host host, QueryEditor a, QueryEditor b)
        {
            // The tokens are filled from the active editor: its file name, server, database and
            // login. The login is "sa" for A and "WINDOWS" for B's Windows login. The last token
            // becomes the SSMS caption.
            SolroFenSettings.Instance.SsmsTitleSettings = new SsmsTitleSettings { UseCustomTitle = true, TitlePattern = "@FileName|@Server|@Database|@User|@Ssms" };
            try
            {
                // Saved options run the start's updaters: with the trial over, SSMS keeps its caption.
                SettingsChanged();
                Assert.NotEqual("conn-a.sql|srv1|db1|sa|Microsoft SQL Server Management Studio", WindowTitle(host.MainHandle));
                // Past the licence check that Update makes.
                SsmsTitleService.Instance.SetEnabled(true);
                Assert.Equal("conn-a.sql|srv1|db1|sa|Microsoft SQL Server Management Studio", WindowTitle(host.MainHandle));
                host.Activate(b);
                Assert.True(Until(() => WindowTitle(host.MainHandle) == "conn-b.sql|srv2|db2|WINDOWS|Microsoft SQL Server Management Studio"));
            }
            finally
            {
                // A fresh SsmsTitleSettings plus Update runs even when an assert fails, so a
                // custom caption never carries into later jobs.
                SolroFenSettings.Instance.SsmsTitleSettings = new SsmsTitleSettings();
                SsmsTitleService.Instance.Update();
            }
        }

        private static void Recent(Host host, QueryEditor a, QueryEditor b)
        {
            // With the trial over the start records nothing; recording is tried past the check.
            host.SetConnection(b, Conn("srv7", "db7"));
            // Before Listen, connecting B to srv7 must not put it at the head of the recent list.
            Assert.NotEqual("srv7.db7 (sa)", RecentConnectionsService.Instance.LoadItems(loadReal: true).FirstOrDefault()?.Title);
            RecentConnectionsService.Instance.Listen(true);
            host.SetConnection(b, Conn("srv9", "db9"));
            // After Listen(true), the srv9 connection followed by Update is expected to be the
            // newest recent item.
            RecentConnectionsService.Instance.Update();
            Assert.Equal("srv9.db9 (sa)", RecentConnectionsService.Instance.LoadItems(loadReal: true).First().Title);

            string[] offered = null;
            // The handler is registered before Execute so it can read the launcher's items while
            // the form is open. It records the offered titles and closes the form.
            WhenOpen(() => Application.OpenForms.OfType<RecentConnectionsLauncher>().FirstOrDefault(), launcher =>
            {
                offered = launcher.Items.Select(it => it.Title).ToArray();
                launcher.Close();
            });
            new RecentConnectionsLauncherCommand().Execute();
            Assert.Equal("srv9.db9 (sa)", offered.First());
        }

        private static void DatabaseQuery(Host host, QueryEditor a, QueryEditor b)
        {
            // UserEdit sets the text as if typed, with a line break. The .dqy file is expected to
            // hold the query on one line, "SELECT name FROM sys.tables".
            a.UserEdit("SELECT name\nFROM sys.tables", 0, 0);
            Assert.True(DatabaseQueryService.DatabaseQueryAvailable());
            new DatabaseQueryService().CreateDatabaseQuery();
            // The file is named after the editor (conn-a) in the temp folder. Its first four lines
            // hold the header, the connection string built from A's server, login and database,
            // and the query.
            var lines = File.ReadAllLines(Path.Combine(Path.GetTempPath(), "conn-a.dqy"));
            Assert.Equal(new[] { "XLODBC", "1", "DRIVER=SQL Server;SERVER=srv1;UID=sa;DATABASE=db1", "SELECT name FROM sys.tables" }, lines.Take(4));
        }

        private static void Script(Host host, QueryEditor a, QueryEditor b)
        {
            // The new document takes the object's name with ".sql" and is expected to become the
            // active editor on the connection passed in, srv2.db2, not on A's.
            EditorService.CreateDocumentEx("Script", "CREATE TABLE dbo.Orders (id int)", "dbo.Orders", new UIConnectionGroupInfo(Conn("srv2", "db2", windows: true)));
            Assert.Equal("dbo.Orders.sql srv2.db2", host.ActiveEditor.Name + " " + host.ActiveEditor.ConnectionInfo?.ServerName + "." + host.ActiveEditor.ConnectionInfo?.GetDatabaseName());
        }

        private static void AutoLocate(Host host, QueryEditor a, QueryEditor b)
        {
            // The alert mode is saved here and restored at the end, so this job leaves the shared
            // settings as it found them.
            var mode = SolroFenSettings.Instance.AlertTipsMode;
            SolroFenSettings.Instance.AlertTipsMode = AlertTipsMode.None;
            AlertTipsService.Instance.Update();
            host.Activate(b);
            SqlWindowAutoLocateConnectionCommand.Execute(true);
            Assert.True(Until(() => DocumentsConnectionTracker.Instance.ActiveConnectionGroup?.First().ServerName == "srv2"));
            SqlWindowAutoLocateConnectionCommand.Execute(false);
            // After all windows close and the existing tip windows are dismissed, switching
            // auto-locate off and on again must raise no tip naming srv2. That server belonged
            // only to the closed window B.
            SharedHost.CloseAll();
            Application.OpenForms.OfType<TipWindow>().ToList().ForEach(it => it.Close());
            SqlWindowAutoLocateConnectionCommand.Execute(true);
            SqlWindowAutoLocateConnectionCommand.Execute(false);
            Assert.DoesNotContain(Application.OpenForms.OfType<TipWindow>(), it => it.Tip.Text.Contains("srv2"));
            SolroFenSettings.Instance.AlertTipsMode = mode;
            AlertTipsService.Instance.Update();
        }

        private static void Important(Host host, QueryEditor a, QueryEditor b)
        {
            // The database-level entry for srv1.db1 marks the status bar. The server-level entry
            // for srv2, with no database, marks the tab. Each mark lasts one minute.
            var database = new ConnectionSetting { ConnectionInfo = Conn("srv1", "db1"), IsImportant = true, ImportantHighlight = ImportantConnectionHighlight.StatusBar, ImportantHighlightMinutes = 1 };
            var server = new ConnectionSetting { ConnectionInfo = Conn("srv2", windows: true), IsImportant = true, ImportantHighlight = ImportantConnectionHighlight.Tab, ImportantHighlightMinutes = 1 };
            Preferred(database, server);
            ConnectionColorService.Instance.Listen();
            // A's bar takes SystemColors.Highlight and its caption has no mark. B's bar stays
            // Khaki and its caption gains " (!)".
            Assert.Equal(new object[] { System.Drawing.SystemColors.Highlight.ToArgb(), " - srv1", System.Drawing.Color.Khaki.ToArgb(), " - srv2 (!)" },
                new object[] { a.StatusBar.BackColor.ToArgb(), a.EditorCaption, b.StatusBar.BackColor.ToArgb(), b.EditorCaption });

            // With zero minutes both marks are expected to be gone: A's bar returns to Khaki and
            // B's caption loses " (!)".
            database.ImportantHighlightMinutes = server.ImportantHighlightMinutes = 0;
            ConnectionColorService.Instance.Listen();
            Assert.Equal(new object[] { System.Drawing.Color.Khaki.ToArgb(), " - srv2" }, new object[] { a.StatusBar.BackColor.ToArgb(), b.EditorCaption });

            // The minute over, the mark goes; connecting the window again, to the same connection, brings it back.
            database.ImportantHighlightMinutes = server.ImportantHighlightMinutes = 1;
            // The service's private static connectedSince table maps each editor to its connection
            // and a start time. B's entry is swapped for one started two minutes ago, past the
            // one-minute limit. Remove comes first because ConditionalWeakTable.Add throws when
            // the key already exists.
            var since = (ConditionalWeakTable<object, Tuple<UIConnectionInfo, DateTime>>)typeof(ConnectionColorService)
                .GetField("connectedSince", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            since.Remove(b);
            since.Add(b, Tuple.Create(b.ConnectionInfo, DateTime.Now.AddMinutes(-2)));
            ConnectionColorService.Instance.Listen();
            Assert.Equal(" - srv2", b.EditorCaption);
            host.Activate(b);
            // Connecting B again, even to the same connection, is expected to reset its start
            // time, so the " (!)" mark returns.
            host.SetConnection(b, b.ConnectionInfo);
            ConnectionColorService.Instance.Listen();
            Assert.Equal(" - srv2 (!)", b.EditorCaption);
        }

        private static void Run(Action<Host, QueryEditor, QueryEditor> job)
        {
            // WriteAllText overwrites any leftover file, so both editors open empty whatever an
            // earlier run wrote.
            var files = new[] { "conn-a.sql", "conn-b.sql" }.Select(it => Path.Combine(Path.GetTempPath(), it)).ToArray();
            Array.ForEach(files, it => File.WriteAllText(it, string.Empty));
            var host = SharedHost.Open(files);
            var saved = SolroFenSettings.Instance.PreferredConnections;
            try
            {
                // B is connected before A, and A is activated last, so every job starts with A
                // active on srv1.db1 and B on srv2.db2 with a Windows login.
                var b = host.Editors[1];
                host.SetConnection(b, Conn("srv2", "db2", windows: true));
                var a = host.Editors[0];
                host.SetConnection(a, Conn("srv1", "db1"));
                host.Activate(a);
                job(host, a, b);
            }
            finally
            {
                // Only the preferred connections are restored here. Other settings a job changes
                // must be restored by that job.
                SolroFenSettings.Instance.PreferredConnections = saved;
                SharedHost.CloseAll();
            }
        }

        private static void Preferred(params ConnectionSetting[] settings)
        {
            // The whole list is replaced rather than appended to, so a job sees only the entries
            // it passes.
            SolroFenSettings.Instance.PreferredConnections = settings.ToList();
        }

        /// <summary>
        /// The main window's title is read through X11's window name. The result is null when
        /// XFetchName returns 0. A display connection is opened per call and always closed in
        /// finally.
        /// </summary>
        internal static string WindowTitle(IntPtr window)
        {
            var display = XOpenDisplay(IntPtr.Zero);
            try
            {
                return XFetchName(display, window, out var name) != 0 ? Marshal.PtrToStringAnsi(name) : null;
            }
            finally
            {
                XCloseDisplay(display);
            }
        }

        [DllImport("libX11.so.6")]
        private static extern IntPtr XOpenDisplay(IntPtr name);

        [DllImport("libX11.so.6")]
        private static extern int XFetchName(IntPtr display, IntPtr window, out IntPtr name);

        [DllImport("libX11.so.6")]
        private static extern int XCloseDisplay(IntPtr display);
    }
}
