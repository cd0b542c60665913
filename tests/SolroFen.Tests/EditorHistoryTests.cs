/*
 * Tests for the add-in's script history, recent tabs, recent sessions and saved workspaces, driven
 * through the shared host. Each public test hands a private job to Run, which makes a fresh temp
 * folder, takes the shared host with no editor open, runs the job and closes every editor
 * afterwards. The jobs write scripts with Script, then act through the host and the services'
 * singletons and assert on files, editors and service lists. Settings live on the SolroFenSettings
 * singleton, so jobs put the values they changed back where later tests depend on them. Waits go
 * through Until, which pumps messages for at most five seconds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Commands.Specialized;
using SolroFen.Features.RecentSessions;
using SolroFen.Features.RecentTabs;
using SolroFen.Ssms.Sessions.UI;
using SolroFen.Ssms.Editor.History;
using SolroFen.Utils;
using SsmsHost;
using Xunit;
using static SolroFen.Tests.SharedHost;

namespace SolroFen.Tests
{
    /// <summary>
    /// Editor history, recent tabs, workspaces and sessions through the add-in in the host stand-in. The services are
    /// started (as ServicesManager does) before the scripts open, so they see the host's document events.
    /// </summary>
    [Collection("Host")]
    public class EditorHistoryTests
    {
        [Fact]
        public void SnapshotOfAWindowIsWrittenAndFoundByTheHistorySearchAndItsForm() => Run(History);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void History(Host host, string dir)
        {
            // The history goes into this run's own folder, so the searches below can only find
            // snapshots this job writes.
            SolroFenSettings.Instance.EditorHistoryPath = Path.Combine(dir, "history");
            ScriptHistoryService.Instance.Update();
            // Every search in this job looks for 'snapshot-mark', and the wait below recognises
            // this script's snapshot by its ending "from t".
            var a = host.OpenDocument(Script(dir, "a.sql", "select 'snapshot-mark', 123456789012 from t"));

            // This snapshots the active editor, which is a, the only one open.
            ScriptHistoryService.Instance.SaveHistoryCurrent();
            // The snapshot is written in the background: waited for until it is whole.
            Assert.True(Until(() => Directory.Exists(SolroFenSettings.Instance.EditorHistoryPath)
                && Directory.GetFiles(SolroFenSettings.Instance.EditorHistoryPath, "*.sql", SearchOption.AllDirectories).Any(it => File.ReadAllText(it).EndsWith("from t"))));

            // With every kind of file and no path filter there is exactly one finding, the
            // snapshot of a.
            var hit = Assert.Single(Search(TargetFiles.All, null));
            Assert.Contains("File: " + a.FilePath, hit.Content);
            // A twelve-digit number in the script is no history header: it stays in the content, and the file stays saved.
            Assert.EndsWith("select 'snapshot-mark', 123456789012 from t", hit.Content);

            // The same search from the Script History form lists the hit on a results tab; a file path left in its box
            // filters nothing once "Any file" is chosen.
            ScriptHistorySearchForm.EnsureDisplayed();
            // EnsureDisplayed opens the form. Single fails if an earlier form of this type was
            // left open, which is why it is disposed below.
            var form = Application.OpenForms.OfType<ScriptHistorySearchForm>().Single();
            // All walks the control tree depth first, so First and ElementAt pick controls in tree
            // order: the first text box gets the history folder, the first combo box the search
            // text, and the second the path filter "new".
            var all = All(form).ToList();
            all.OfType<TextBox>().First().Text = SolroFenSettings.Instance.EditorHistoryPath;
            all.OfType<ComboBox>().First().Text = "snapshot-mark";
            all.OfType<ComboBox>().ElementAt(1).Text = "new";
            // One chained assignment checks both radio buttons. The value true passes from right
            // to left.
            all.OfType<RadioButton>().Single(r => r.Text == "Saved").Checked = all.OfType<RadioButton>().Single(r => r.Text == "Any file").Checked = true;
            var tabs = all.OfType<TabControl>().Single();
            // Message boxes the search opens are closed by a 100 ms timer, so they cannot block
            // the wait.
            ClosingMessageBoxes(() =>
            {
                all.OfType<Button>().First(b => b.Text == "Find").PerformClick();
                Assert.True(Until(() => tabs.TabCount == 2 && !ScriptHistorySearchWorker.InProgress));
            });
            // The second tab's title carries the count. It is 1 because "new" is ignored under
            // "Any file", and the snapshot of a still matches.
            Assert.Contains("1 matches", tabs.TabPages[1].Text);
            // Disposing the form keeps it out of later lookups through Application.OpenForms.
            form.Dispose();

            // A new query (not on disk) is found as unsaved, the saved script by its file name.
            host.OpenDocument(Path.Combine(dir, "new.sql")).UserEdit("select 'snapshot-mark' as n", 0, 0);
            // The second snapshot is of new.sql, which was edited but never written to disk. The
            // wait requires exactly one snapshot of it.
            ScriptHistoryService.Instance.SaveHistoryCurrent();
            Assert.True(Until(() => Directory.GetFiles(SolroFenSettings.Instance.EditorHistoryPath, "*.sql", SearchOption.AllDirectories).Count(it => File.ReadAllText(it).EndsWith("snapshot-mark' as n")) == 1));
            // The path filter "a.sql" finds the saved script. Its stored original path ends in
            // "_a.sql".
            Assert.EndsWith("_a.sql", Assert.Single(Search(TargetFiles.Saved, "a.sql")).OriginalFilePath);
            // new.sql was never saved, so a Saved search for "new" finds nothing. The "new" left
            // in the form's box would therefore have hidden the hit had it been applied.
            Assert.Empty(Search(TargetFiles.Saved, "new"));
            // The unsaved snapshot is recorded with an empty original path.
            var unsaved = Assert.Single(Search(TargetFiles.Unsaved, null));
            Assert.Equal("", unsaved.OriginalFilePath);
            Assert.EndsWith("select 'snapshot-mark' as n", unsaved.Content);
        }

        /// <summary>
        /// Runs the worker over the history folder and collects its findings. Findings are added
        /// under a lock, and the completion callback sets done together with any error.
        /// </summary>
        private static List<ScriptHistorySearchFinding> Search(TargetFiles files, string filePath)
        {
            var found = new List<ScriptHistorySearchFinding>();
            Exception error = null;
            var done = false;
            ScriptHistorySearchWorker.Do(SolroFenSettings.Instance.EditorHistoryPath, "snapshot-mark", false, SearchMethod.PlainText, files,
                filePath, SearchMethod.PlainText, null, null, null, null, f => { lock (found) found.Add(f); }, e => { error = e; done = true; });
            Assert.True(Until(() => done));
            // An error is accepted only when nothing was found, and its message shows when the
            // assertion fails.
            Assert.True(error == null || found.Count == 0, error?.Message);
            return found;
        }

        [Fact]
        public void ClosedTabIsReopenedWithItsTextAndConnection() => Run(RecentTab);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RecentTab(Host host, string dir)
        {
            SolroFenSettings.Instance.RecentFilesEnabled = true;
            SolroFenSettings.Instance.MaxSavedRecent = 20;
            // With the trial over the start keeps no closed tab; keeping them is tried past the check.
            RecentTabsService.Instance.Update();
            // Update was called with the trial over, so this closed tab is not recorded, as the
            // next line asserts.
            host.Close(host.OpenDocument(Script(dir, "locked.sql", "select 1")), EnvDTE.vsSaveChanges.vsSaveChangesNo);
            Assert.DoesNotContain(RecentTabsService.Instance.Items, it => it.Path == Path.Combine(dir, "locked.sql"));
            // Listen(true) is the step past the check: tabs closed from here on are recorded.
            RecentTabsService.Instance.Listen(true);
            var b = host.OpenDocument(Script(dir, "b.sql", "select 2"));
            host.SetConnection(b, Conn("srv5"));
            host.Close(b, EnvDTE.vsSaveChanges.vsSaveChangesNo);
            Assert.Empty(host.Editors);

            // ReanimateTop reopens the most recently closed tab, b. The array comparison checks
            // its path, text and server srv5 at once, and the reopened entry leaves the list.
            RecentTabsService.Instance.ReanimateTop();
            var back = Assert.Single(host.Editors);
            Assert.Equal(new object[] { b.FilePath, "select 2", "srv5" }, new object[] { back.FilePath, back.Buffer.Text, back.ConnectionInfo?.ServerName });
            Assert.DoesNotContain(RecentTabsService.Instance.Items, it => it.Path == b.FilePath);

            // Of the closed new unsaved tabs, the last MaxNewUnsavedRecent are kept.
            SolroFenSettings.Instance.MaxNewUnsavedRecent = 1;
            RecentTabsService.Instance.Listen(true);
            // Both new files are edited and closed without ever reaching disk. With the cap at 1,
            // only new2.sql, the last one closed, stays in the list.
            foreach (var name in new[] { "new1.sql", "new2.sql" })
            {
                var n = host.OpenDocument(Path.Combine(dir, name));
                n.UserEdit("select 3", 0, 0);
                host.Close(n, EnvDTE.vsSaveChanges.vsSaveChangesNo);
            }
            SolroFenSettings.Instance.MaxNewUnsavedRecent = 20;
            // Entries whose path is not on disk are exactly the closed new unsaved tabs.
            Assert.Equal(new[] { Path.Combine(dir, "new2.sql") }, RecentTabsService.Instance.Items.Where(it => !File.Exists(it.Path)).Select(it => it.Path));
            RecentTabsService.Instance.Update();
        }

        [Fact]
        public void OpenTabsAreKeptAsRecentSessionsAsTheRecentTabsPageSaysAndReadAfterARestart() => Run(RecentSessions);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RecentSessions(Host host, string dir)
        {
            var settings = SolroFenSettings.Instance;
            // Sessions are kept on execute, document open and exit, but not on save. At most two
            // are stored.
            settings.EnableTabsAutorecovery = settings.SaveTabsOnExecute = settings.SaveTabsOnDocumentOpen = settings.SaveTabsOnExit = true;
            settings.SaveTabsOnDocumentSave = false;
            settings.MaxRobotRecentSessions = 2;
            var tops = new List<string>();
            // Top records the file names of the newest recent session, in file order.
            void Top() => tops.Add(string.Join(" ", RecentSessionsService.Instance.GetItems().First().Files.Select(it => Path.GetFileName(it.Path))));
            try
            {
                // With the trial over the start keeps no session; keeping them is tried past the check.
                RecentSessionsService.Instance.Update();
                var a = host.OpenDocument(Script(dir, "r1.sql", "select 1"));
                // Before Listen, opening a document keeps no session.
                Assert.DoesNotContain(RecentSessionsService.Instance.GetItems(), it => it.Files.Any(f => f.Path == a.FilePath));
                RecentSessionsService.Instance.Listen(true);
                host.Close(a, EnvDTE.vsSaveChanges.vsSaveChangesNo);
                a = host.OpenDocument(a.FilePath);
                Top();
                var b = host.OpenDocument(Script(dir, "r2.sql", "select 2"));
                Top();
                host.Close(a, EnvDTE.vsSaveChanges.vsSaveChangesNo);
                host.Save(b, null);
                Top();
                host.Execute(b);
                Top();
                settings.EnableTabsAutorecovery = false;
                host.OpenDocument(Script(dir, "r3.sql", "select 3"));
                Top();
                RecentSessionsService.Instance.Shutdown();
                Top();
                // The trace runs as follows. Reopening r1 gives "r1.sql", and opening r2 gives
                // "r1.sql r2.sql". The save keeps nothing because saving is off, so the top stays
                // the same. Execute with only r2 open gives "r2.sql". With autorecovery off,
                // opening r3 keeps nothing. Shutdown still keeps the open "r2.sql r3.sql".
                Assert.Equal(new[] { "r1.sql", "r1.sql r2.sql", "r1.sql r2.sql", "r2.sql", "r2.sql", "r2.sql r3.sql" }, tops);
                // Four sessions were kept, but the cap of 2 leaves only the newest two.
                Assert.Equal(2, RecentSessionsService.Instance.GetItems().Count());

                // A fresh instance, made through the non-public constructor, reads the stored
                // sessions back as after a restart, newest first.
                var restarted = (RecentSessionsService)Activator.CreateInstance(typeof(RecentSessionsService), true);
                Assert.Equal(new[] { "r2.sql r3.sql", "r2.sql" }, restarted.GetItems().Select(it => string.Join(" ", it.Files.Select(f => Path.GetFileName(f.Path)))));
            }
            finally
            {
                // These values are set whatever the job did, ready for the tests that follow.
                settings.EnableTabsAutorecovery = true;
                settings.SaveTabsOnDocumentOpen = false;
                settings.SaveTabsOnDocumentSave = true;
                settings.MaxRobotRecentSessions = 10;
                RecentSessionsService.Instance.Update();
            }
        }

        [Fact]
        public void WorkspaceOfTwoWindowsIsSavedAndLoadedBack() => Run(Workspace);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Workspace(Host host, string dir)
        {
            var a = host.OpenDocument(Script(dir, "w1.sql", "select 1"));
            host.SetConnection(a, Conn("srv7"));
            var b = host.OpenDocument(Script(dir, "w2.sql", "select 2"));
            host.SetConnection(b, Conn("srv8"));
            // The OK timer is armed before Execute, so it answers the dialog once the command
            // shows it.
            Answer<SaveSessionForm>();
            new SaveSessionCommand().Execute();
            // Both windows are closed, so the load has to reopen them with their connections.
            host.Close(a, EnvDTE.vsSaveChanges.vsSaveChangesNo);
            host.Close(b, EnvDTE.vsSaveChanges.vsSaveChangesNo);

            Answer<LoadSessionForm>();
            new LoadSessionCommand().Execute();
            // The results are sorted before comparing, so the order the load opens windows in does
            // not matter.
            Assert.Equal(new[] { a.FilePath + " srv7", b.FilePath + " srv8" },
                host.Editors.Select(e => e.FilePath + " " + e.ConnectionInfo?.ServerName).OrderBy(x => x));
            // The saved workspace is dropped again, so later runs' Sessions tab starts without it.
            SolroFenSettings.Instance.Sessions.RemoveAll(it => it.Files.Any(f => f.Path == a.FilePath));
            // Saving writes the settings without the workspace that was just removed.
            SolroFenSettings.Instance.Save();
        }

        [Fact]
        public void PreviousSessionIsSwitchedTo() => Run(PreviousSession);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PreviousSession(Host host, string dir)
        {
            var a = host.OpenDocument(Script(dir, "s1.sql", "select 1"));
            host.SetConnection(a, Conn("srv9"));
            // This keeps s1 with its connection srv9 as a recent session before a is closed.
            RecentSessionsService.Instance.CreateSession();
            host.Close(a, EnvDTE.vsSaveChanges.vsSaveChangesNo);
            var b = host.OpenDocument(Script(dir, "s2.sql", "select 2"));
            // Saving or running b keeps the open tabs as the newest recent session; the previous one is the one before.
            RecentSessionsService.Instance.CreateSession();

            // The command runs behind the licence check: with the trial over nothing is switched.
            host.ExecuteCommand("PreviousSession", null);
            // b is still the same single editor: the command switched nothing.
            Assert.Same(b, Assert.Single(host.Editors));
            // Calling the service directly goes past the check. b is replaced by a with its
            // connection.
            SessionsService.Instance.SwitchToNextSession();
            var back = Assert.Single(host.Editors);
            Assert.Equal(a.FilePath + " srv9", back.FilePath + " " + back.ConnectionInfo?.ServerName);
        }

        [Fact]
        public void SavingAWindowWritesASnapshotOnlyPastTheLicenceCheck() => Run(SnapshotOnSave);

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SnapshotOnSave(Host host, string dir)
        {
            var path = SolroFenSettings.Instance.EditorHistoryPath = Path.Combine(dir, "history");
            SolroFenSettings.Instance.SaveEditorHistoryOnSaved = true;
            var a = host.OpenDocument(Script(dir, "saved.sql", "select 1"));
            // The trigger as Update sets it with a licence; saved options run the start's updaters, which turn it off.
            ScriptHistoryService.Instance.SaveOnEditorSaved = true;
            // The trigger is now off, so the save of "locked-mark" must write no snapshot.
            SettingsChanged();
            a.UserEdit("select 'locked-mark'", 0, 0);
            host.Save(a, null);
            // The trigger is set again without saving options, so the next save writes a snapshot.
            ScriptHistoryService.Instance.SaveOnEditorSaved = true;
            a.UserEdit("select 'saved-mark'", 0, 0);
            host.Save(a, null);

            // Reads every snapshot's text, or gives none while the folder does not exist yet.
            Func<string[]> snapshots = () => Directory.Exists(path) ? Directory.GetFiles(path, "*.sql", SearchOption.AllDirectories).Select(File.ReadAllText).ToArray() : new string[0];
            Assert.True(Until(() => snapshots().Any(it => it.EndsWith("select 'saved-mark'"))));
            // This is checked only after the saved-mark snapshot appears, so a snapshot of the
            // first save would have had time to be written.
            Assert.DoesNotContain(snapshots(), it => it.Contains("locked-mark"));
        }

        /// <summary>The dialog of type T, once shown, is closed with OK.</summary>
        private static void Answer<T>() where T : Form
        {
            // Only a visible form counts, so the dialog is answered once it is actually shown.
            WhenOpen(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible), form => form.DialogResult = DialogResult.OK);
        }

        private static string Script(string dir, string name, string text)
        {
            var path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        private static void Run(Action<Host, string> job)
        {
            // No run of twelve digits in the path: the history search would take it for a snapshot's time header.
            var dir = Path.Combine(Path.GetTempPath(), "hist-" + Path.GetRandomFileName().Replace(".", ""));
            // The folder is left in place after the job.
            Directory.CreateDirectory(dir);
            // Open closes every editor and clears the servers, so the job starts with nothing
            // open.
            var host = SharedHost.Open();
            try
            {
                job(host, dir);
            }
            finally
            {
                // Editors are closed unsaved even when the job fails, so the next test starts
                // clean.
                SharedHost.CloseAll();
            }
        }
    }
}
