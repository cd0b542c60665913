/*
 * Drives the add-in's Options dialog in the shared host the way a user would, then checks that
 * each change reaches the settings file on disk and the running services. Each dialog test goes
 * through Options, which arms a timer before running the Options command, so the test's actions
 * run once the dialog appears and OK is then pressed. Page picks a settings page through the tree
 * node whose Tag is the page's type, GetField reads private controls and fields by reflection, and
 * FileDialog answers file dialogs by setting fields on them. All tests change the shared
 * SolroFenSettings.Instance, so each one restores what it changed in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolroFen.Features.GridScripting;
using SolroFen.Features.Regions;
using SolroFen.Settings;
using SolroFen.Settings.Connections;
using SolroFen.Settings.Shortcuts;
using SolroFen.Ssms.Sessions;
using SolroFen.Ssms.Sessions.UI;
using SolroFen.Ssms.Title;
using SolroFen.Ssms.Editor.Regions;
using Xunit;
using static SolroFen.Tests.SharedHost;

namespace SolroFen.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void OptionsPageChangeIsSavedAndReachesTheRunningService()
        {
            // Open with no files closes every editor and clears Object Explorer's servers, so the
            // test starts with no document open.
            ChangeRegionsPage(SharedHost.Open());
        }

        // Kept apart so that RegionsService is first touched once the host runs.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ChangeRegionsPage(SsmsHost.Host host)
        {
            // This is the live settings object. The finally block writes the saved marker and flag
            // back into it.
            var regions = SolroFenSettings.Instance.RegionsSettings;
            var marker = regions.StartMarker;
            // auto is the opposite of the service's current flag, so the later assertion can pass
            // only if the dialog's change reached the service. The finally block stores !auto,
            // which is the starting value.
            var auto = !RegionsService.Instance.AutoRegionsOnDocumentOpened;
            try
            {
                Options(host, editor =>
                {
                    var page = Page<Features.Regions.SettingsEditor>(editor);
                    // The first TextBox in the page's control tree is taken to be the start-marker
                    // box. The Fabricate assertion below confirms the text landed in StartMarker.
                    All(page).OfType<TextBox>().First().Text = "--#region";
                    All(page).OfType<CheckBox>().Single(it => it.Name == "chkAutoParseOnOpen").Checked = auto;
                });

                // ServicesManager updates the services on SettingsChanged.
                Assert.Equal(auto, RegionsService.Instance.AutoRegionsOnDocumentOpened);
                // Fabricate reads the settings file again, so this checks what pressing OK wrote
                // to disk, not the in-memory instance.
                Assert.Equal("--#region", SolroFenSettings.Fabricate(SolroFenSettings.DefaultSettingsPath).RegionsSettings.StartMarker);

                // The page's markers are the ones outlined and written.
                var path = Path.Combine(Path.GetTempPath(), "markers.sql");
                // Only region A uses the new "--#region" start marker. "#region B" no longer
                // counts as a start, so exactly one outline is expected. It runs from after the
                // "A" label through the first "#endregion", which gives "\nSELECT 1\n#endregion".
                File.WriteAllText(path, "--#region A\nSELECT 1\n#endregion\n#region B\nSELECT 2\n#endregion\n");
                var script = host.OpenDocument(path);
                // Rebuilds the outlines of the open script with the markers that are now
                // configured.
                RegionsService.ReCreateRegions();
                Assert.Equal(new[] { "\nSELECT 1\n#endregion" }, script.Buffer.Outlines.Select(o => o.Text));
                script.UserEdit(script.Buffer.Text, 0, 0);
                // The new region's text starts with the configured start marker followed by the
                // name, so the buffer must begin with "--#region C".
                RegionsService.CreateRegion("C");
                Assert.StartsWith("--#region C\n", script.Buffer.Text);
            }
            finally
            {
                // The restore writes the values back, saves them, and updates the service
                // directly, because no dialog OK raises SettingsChanged here.
                regions.StartMarker = marker;
                regions.AutoRegionsOnDocumentOpened = !auto;
                SolroFenSettings.Instance.Save();
                RegionsService.Instance.Update();
            }
        }

        [Fact]
        public void EditorContentHistoryPageLabelsCoverNoNumberBox()
        {
            // This is filled inside the callback, which runs on a timer tick while the dialog is
            // open. If the dialog never appears, it stays null and Assert.Empty fails.
            string[] covering = null;
            Options(SharedHost.Open(), editor =>
            {
                var page = Page<Features.EditorContentHistory.SettingsEditor>(editor);
                var boxes = All(page).OfType<NumericUpDown>().ToList();
                // A label is collected when its Bounds intersect any NumericUpDown's Bounds. For
                // example, a label spanning x 0 to 120 and a box that starts at x 100 in the same
                // row would be listed. Bounds are in each control's parent coordinates.
                covering = All(page).OfType<Label>().Where(label => boxes.Any(box => box.Bounds.IntersectsWith(label.Bounds))).Select(label => label.Text).ToArray();
            });
            Assert.Empty(covering);
        }

        [Fact]
        public void UnreadableFileFallsBackToDefaultsAndSavedFileReadsBack()
        {
            var path = Path.Combine(Path.GetTempPath(), "settings-test.xml");
            // The content is not well-formed XML, so Fabricate has to return default settings
            // instead of failing. The default StartMarker and a non-empty replacement list show
            // this.
            File.WriteAllText(path, "<not settings");
            var fallback = SolroFenSettings.Fabricate(path);
            Assert.Equal(new RegionsSettings().StartMarker, fallback.RegionsSettings.StartMarker);
            Assert.NotEmpty(fallback.AutoReplacements);

            fallback.RegionsSettings.EndMarker = "--#end";
            // Saving to the same path and fabricating again proves the changed end marker
            // round-trips through the file.
            fallback.Save(path);
            Assert.Equal("--#end", SolroFenSettings.Fabricate(path).RegionsSettings.EndMarker);
        }

        [Fact]
        public void SessionsTabShowsTheSessionsFilesAndConnectionsAndSavesAnEditedAndANewName()
        {
            var host = SharedHost.Open();
            // This is the live list that the sessions tab edits. Clearing it gives the empty-list
            // case the comment below describes.
            var sessions = SolroFenSettings.Instance.Sessions;
            // On an empty list the first new session gets its name too, and a file added to it its path.
            sessions.Clear();
            // The file must exist for the file dialog to accept its path.
            File.WriteAllText("/tmp/first.sql", "");
            Options(host, editor =>
            {
                var tab = All(editor).OfType<SessionsEditor>().Single();
                // Selects the tab page that hosts the sessions editor, as a user would before
                // clicking in it.
                All(editor).OfType<TabControl>().First().SelectedTab = (TabPage)tab.Parent;
                All(tab).OfType<Button>().Single(it => it.Name == "AddSessionButton").PerformClick();
                // Committing the new row's edit gives the session its name before a file is added
                // to it.
                All(tab).OfType<DataGridView>().Single(it => it.Name == "SessionsView").EndEdit();
                // AddFileButton becomes usable only after the new session exists. Until pumps
                // messages for up to five seconds.
                Until(() => GetField<Button>(tab, "AddFileButton").Enabled);
                FileDialog("/tmp/first.sql", tab, "AddFileButton");
            });
            var first = sessions.Single();
            // The default name has eight digits, an underscore, then six digits.
            Assert.Matches("^[0-9]{8}_[0-9]{6}$", first.Name);
            Assert.Equal("/tmp/first.sql", first.Files.Single().Path);
            sessions.Clear();
            // A session with one file bound to srv1/db1 using the "sa" login, written for the
            // second dialog to show.
            sessions.Add(new Session { Name = "Morning", Files = { new SessionFile { Path = "/tmp/a.sql", Connection = Conn("srv1", "db1") } } });
            object[] shown = null;
            Options(host, editor =>
            {
                var tab = All(editor).OfType<SessionsEditor>().Single();
                All(editor).OfType<TabControl>().First().SelectedTab = (TabPage)tab.Parent;
                var grids = All(tab).OfType<DataGridView>().ToList();
                var view = grids.Single(it => it.Name == "SessionsView");
                var files = grids.Single(it => it.Name == "DocumentsView");
                // The documents grid fills only after the first session is selected, so the test
                // waits for its first row.
                Until(() => files.Rows.Count > 0);
                // Column 0 holds the file path, and column 2 of the documents grid holds the
                // connection. FormattedValue gives the text the grid displays.
                shown = new[] { view[0, 0].Value, files[0, 0].Value, files[2, 0].FormattedValue };
                // Renames the shown session, then adds a second one, and EndEdit commits both
                // before OK is pressed.
                view[0, 0].Value = "Evening";
                All(tab).OfType<Button>().Single(it => it.Name == "AddSessionButton").PerformClick();
                view.EndEdit();
            });
            try
            {
                // The connection is shown as server.database followed by the login in parentheses,
                // so srv1, db1 and "sa" give "srv1.db1 (sa)".
                Assert.Equal(new object[] { "Morning", "/tmp/a.sql", "srv1.db1 (sa)" }, shown);
                var saved = SolroFenSettings.Fabricate(SolroFenSettings.DefaultSettingsPath).Sessions;
                // Read from disk: the first session carries the edited name and keeps its file,
                // and the added one gets a timestamp name.
                Assert.Equal(new[] { "Evening", "/tmp/a.sql" }, new[] { saved[0].Name, saved[0].Files.Single().Path });
                Assert.Matches("^[0-9]{8}_[0-9]{6}$", saved[1].Name);
            }
            finally
            {
                sessions.Clear();
                SolroFenSettings.Instance.Save();
            }
        }

        [Fact]
        public void ExportWritesTheUsersSettingsAndImportBringsThemBackButNotFromAFileThatIsNoSettings()
        {
            var host = SharedHost.Open();
            var settings = SolroFenSettings.Instance;
            // A GUID name makes the export target a new file on every run.
            var exported = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".solrofen");
            var garbage = Path.Combine(Path.GetTempPath(), "garbage.solrofen");
            File.WriteAllText(garbage, "<not settings");
            // These are the originals restored in finally. The connections are copied with ToList
            // because the live list is later added to and cleared.
            var shortcuts = settings.Shortcuts;
            var replacements = settings.AutoReplacements;
            var connections = settings.PreferredConnections.ToList();
            // One change in each area the export should carry: replacements, shortcuts, preferred
            // connections and sessions.
            settings.AutoReplacements = new[] { new AutoReplacementDef { Token = "zz", Replacement = "ZZZ" } };
            settings.Shortcuts = shortcuts.Concat(new[] { new ShortcutRegistration { Shortcut = Keys.Control | Keys.F12 } }).ToArray();
            settings.PreferredConnections.Add(new ConnectionSetting { ConnectionInfo = Conn("srv9"), Alias = "Nine" });
            settings.Sessions.Add(new Session { Name = "Evening" });
            try
            {
                // ClosingMessageBoxes closes any message box the export shows while the file
                // dialog flow runs, so nothing waits for a user.
                Options(host, editor => ClosingMessageBoxes(() => FileDialog(exported, editor, "buttonExportSettings")));
                // Clearing the four areas in memory means only a successful import can bring the
                // values back.
                settings.AutoReplacements = new AutoReplacementDef[0];
                settings.Shortcuts = shortcuts;
                settings.PreferredConnections.Clear();
                settings.Sessions.Clear();
                // Importing a file that is not settings must leave the cleared replacements empty.
                Options(host, editor => ClosingMessageBoxes(() => FileDialog(garbage, editor, "buttonImportSettings")));
                Assert.Empty(settings.AutoReplacements);
                Options(host, editor => ClosingMessageBoxes(() => FileDialog(exported, editor, "buttonImportSettings")));

                Assert.Equal("ZZZ", settings.AutoReplacements.Single().Replacement);
                Assert.Contains(settings.Shortcuts, it => it.Shortcut == (Keys.Control | Keys.F12));
                Assert.Contains(settings.PreferredConnections, it => it.Alias == "Nine");
                Assert.Contains(settings.Sessions, it => it.Name == "Evening");
            }
            finally
            {
                // Restores the originals and saves them, so later tests see the user's own
                // settings.
                settings.AutoReplacements = replacements;
                settings.Shortcuts = shortcuts;
                settings.PreferredConnections = connections;
                settings.Sessions.Clear();
                settings.Save();
            }
        }

        [Fact]
        public void CaptionPagePatternsTitleTheEmptyHostAndTheCaptionsPartsAndKeepTheDisconnectedPattern()
        {
            ChangeCaptionPage(SharedHost.Open());
        }

        // Kept apart so that SsmsTitleService is first touched once the host runs.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ChangeCaptionPage(SsmsHost.Host host)
        {
            // Set before the dialog opens. The page edits other patterns, and the assertion below
            // checks that this one survives OK.
            SolroFenSettings.Instance.SsmsTitleSettings.NoConnectionTitlePattern = "@FileName offline";
            try
            {
                Options(host, editor =>
                {
                    var page = Page<Features.Title.SettingsEditor>(editor);
                    // The page has exactly one checkbox, and Single fails otherwise.
                    All(page).OfType<CheckBox>().Single().Checked = true;
                    GetField<TextBox>(page, "noDocumentsPatternTextBox").Text = "Idle - @Ssms";
                    GetField<TextBox>(page, "windowTitlePatternTextBox").Text = "@FileName [@Connection] @Project @Solution";
                    GetField<TextBox>(page, "connectionPatternTextBox").Text = "@Server/@Database";
                    GetField<TextBox>(page, "projectPatternTextBox").Text = "(@Name)";
                    GetField<TextBox>(page, "solutionPatternTextBox").Text = "<@Name>";
                });
                // Past the licence check the start's Update makes.
                SsmsTitleService.Instance.SetEnabled(true);
                // With no document open, the no-documents pattern applies and "@Ssms" becomes the
                // host's product name.
                Assert.Equal("Idle - Microsoft SQL Server Management Studio", ConnectionsTests.WindowTitle(host.MainHandle));
                Assert.Equal("@FileName offline", SolroFenSettings.Instance.SsmsTitleSettings.NoConnectionTitlePattern);

                // The solution's name is taken from this file name, "Reports".
                host.Dte.Solution.FullName = "/tmp/Reports.ssmssln";
                var path = Path.Combine(Path.GetTempPath(), "caption.sql");
                File.WriteAllText(path, "SELECT 1");
                host.SetConnection(host.OpenDocument(path), Conn("srv1", "db1"));
                // Tracing the pattern: @FileName gives caption.sql, @Connection uses
                // "@Server/@Database" to give "[srv1/db1]", @Project wraps "Miscellaneous Files"
                // in parentheses, and @Solution gives "<Reports>". Until waits because the title
                // changes on host events.
                Assert.True(Until(() => ConnectionsTests.WindowTitle(host.MainHandle) == "caption.sql [srv1/db1] (Miscellaneous Files) <Reports>"));
            }
            finally
            {
                // Clears the solution, then restores default title settings, saves them and
                // updates the service.
                host.Dte.Solution.FullName = "";
                SolroFenSettings.Instance.SsmsTitleSettings = new SsmsTitleSettings();
                SolroFenSettings.Instance.Save();
                SsmsTitleService.Instance.Update();
            }
        }

        [Fact]
        public void LaunchersSelectProfileOpensTheTemplatesPageOnItsProfile()
        {
            SharedHost.Open();
            var service = GridScriptingService.Instance;
            // Adds the two test templates. The finally call passes them as the second argument to
            // take them out again.
            service.SaveTemplates(new[] { new PersistGridScripterTemplate { Name = "Alpha" }, new PersistGridScripterTemplate { Name = "Zulu" } }, new PersistGridScripterTemplate[0]);
            string opened = null;
            try
            {
                // The launcher is the licensed command's own form, opened past its gate.
                var launcher = new Launcher();
                launcher.Show();
                var profiles = GetField<DataGridView>(launcher, "ProfilesDataGridView");
                // Selects Zulu rather than the first row, Alpha, so the page opening on Zulu shows
                // the selection was passed along.
                profiles.CurrentCell = profiles.Rows.Cast<DataGridViewRow>().Single(it => (string)it.Cells[0].Value == "Zulu").Cells[0];
                // Armed before the click, because the settings editor's flow blocks PerformClick
                // until it closes. The callback records the page's current template and closes the
                // form.
                WhenOpen(() => Application.OpenForms.OfType<SettingsEditor>().SelectMany(All).OfType<GridScripterTemplatesEditor>().FirstOrDefault(), page =>
                {
                    opened = (string)All(page).OfType<DataGridView>().Single().CurrentRow.Cells[0].Value;
                    page.FindForm().Close();
                });
                GetField<Button>(launcher, "EditTemplatesButton").PerformClick();
                // opened is set on a timer tick, so the test pumps messages until it arrives.
                Assert.True(Until(() => opened != null));
                Assert.Equal("Zulu", opened);
            }
            finally
            {
                service.SaveTemplates(new PersistGridScripterTemplate[0], service.LoadTemplates().Where(it => it.Name == "Alpha" || it.Name == "Zulu"));
            }
        }

        /// <summary>Clicks the dialog's button and answers the file dialog it opens with the path.</summary>
        private static void FileDialog(string path, Control editor, string button)
        {
            // Mono's file dialog opens in the folder it last showed, kept in the user's Mono settings across runs;
            // one since deleted (an earlier checkout) leaves the dialog hanging, so the dialog is pointed at the file's.
            typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue")
                .Invoke(null, new object[] { "FileDialog", "LastFolder", Path.GetDirectoryName(path) });
            // The answer is armed before the click because PerformClick does not return while the
            // modal dialog is open. The dialog form's owner field holds the FileDialog whose
            // private controls are filled in.
            WhenOpen(() => Application.OpenForms.OfType<Form>().FirstOrDefault(it => it.GetType().Name == "DialogForm"), form =>
            {
                var dialog = GetField<FileDialog>(form, "owner");
                GetField<ComboBox>(dialog, "fileNameComboBox").Text = path;
                GetField<Button>(dialog, "openSaveButton").PerformClick();
            });
            GetField<Button>(editor, button).PerformClick();
        }

        private static T GetField<T>(object owner, string name)
        {
            // Walks from the runtime type up through BaseType, because a non-public lookup on a
            // derived type does not return private fields that a base class declares. If no type
            // declares the name, type reaches null and the lookup throws.
            for (var type = owner.GetType(); ; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
        }

        /// <summary>Opens Tools > Options, acts in the dialog and presses OK.</summary>
        private static void Options(SsmsHost.Host host, Action<SettingsEditor> act)
        {
            // The timer is armed before ExecuteCommand because the command shows the dialog
            // modally and returns only after OK closes it.
            WhenOpen(() => Application.OpenForms.OfType<SettingsEditor>().FirstOrDefault(), editor =>
            {
                act(editor);
                GetField<Button>(editor, "buttonOk").PerformClick();
            });
            host.ExecuteCommand("Options", null);
        }

        /// <summary>The user opens the pages tab and picks the page in its tree.</summary>
        private static T Page<T>(SettingsEditor editor) where T : Control
        {
            var pages = All(editor).OfType<SettingsPagesHost>().Single();
            // The pages tree sits on its own tab, so that tab is selected first, as a user would.
            All(editor).OfType<TabControl>().First().SelectedTab = (TabPage)pages.Parent;
            var tree = pages.Controls.OfType<TreeView>().Single();
            // Each node's Tag holds the page type. Single fails if no node, or more than one,
            // matches.
            tree.SelectedNode = Nodes(tree.Nodes).Single(it => (Type)it.Tag == typeof(T));
            return All(editor).OfType<T>().Single();
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            // Flattens the tree depth-first, listing each node before its children.
            return nodes.Cast<TreeNode>().SelectMany(it => new[] { it }.Concat(Nodes(it.Nodes)));
        }
    }
}
