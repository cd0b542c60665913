/*
 * Exercises the add-in's execution features through the shared editor host: the guard that asks
 * before a risky script runs on a guarded connection, the history file written per execution and
 * its search, post-execution handlers, and the warning on closing a window with an open
 * transaction. Each test sets values on SolroFenSettings.Instance, opens a script with
 * EditorHost.Open, gives it a connection, starts the service's listener and then calls
 * Host.Execute, checking the returned message, the files written or the forms shown. Settings and
 * services are process-wide singletons, so tests that change sizes, handlers or templates put them
 * back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.Shell.Interop;
using SolroFen.Data;
using SolroFen.Features.Common.DataFormatters;
using SolroFen.Features.ExecutionGuard;
using SolroFen.Commands.Specialized;
using SolroFen.Features.ExecutionHistory;
using SolroFen.Features.ExecutionPostHandling;
using SolroFen.Features.GridScripting;
using SolroFen.Settings.Connections;
using SsmsHost;
using Xunit;
using static SolroFen.Tests.SharedHost;
using Context = SolroFen.Features.GridScripting.ScriptingDocumentTemplateContext;

namespace SolroFen.Tests
{
    /// <summary>
    /// Joins the "Host" xUnit collection, so this class never runs in parallel with the other
    /// classes in it, which drive the same shared host and settings.
    /// </summary>
    [Collection("Host")]
    public class ExecutionTests : IClassFixture<EditorHost>
    {
        /// <summary>
        /// Made once by xUnit for the whole class; its Dispose closes every document after the last
        /// test.
        /// </summary>
        private readonly EditorHost _h;

        public ExecutionTests(EditorHost h)
        {
            _h = h;
        }

        [Fact]
        public void TheGuardStopsADeleteWithoutWhereOnAGuardedConnectionAndLetsOneWithWhereRun()
        {
            // The guard is matched to this connection through the preferred-connections entry
            // added next, whose ExecutionGuard switch is On.
            var connection = new UIConnectionInfo { ServerName = "guarded" };
            SolroFenSettings.Instance.PreferredConnections.Add(new ConnectionSetting { ConnectionInfo = connection, ExecutionGuard = ExecutionGuardSwitch.On });
            var e = _h.Open("guard.sql", "|DELETE FROM dbo.Orders");
            // The connection must be set before Execute, since the guard's decision depends on the
            // window's server.
            _h.Host.SetConnection(e, connection);
            ListenGuard();

            // The user is asked and says no (the box is closed): the script does not run.
            Assert.Equal(1, ClosingMessageBoxes(() => Assert.Null(_h.Host.Execute(e))));
            // UserEdit replaces the whole text and puts the caret at 0. With a WHERE the guard
            // asks nothing (zero boxes), and the run reaches the executor, which has no server and
            // answers with NoServerMessage.
            e.UserEdit("DELETE FROM dbo.Orders WHERE Id = 1", 0, 0);
            Assert.Equal(0, ClosingMessageBoxes(() => Assert.Equal(QueryExecutor.NoServerMessage, _h.Host.Execute(e))));
        }

        [Theory]
        [InlineData("DELETE FROM t", "1: DELETE without WHERE")]
        [InlineData("UPDATE t SET a = 1 WHERE b = 2;\nDELETE t WHERE id IN (SELECT id FROM u)", "")]
        [InlineData("SELECT 1\nGO\ntruncate table t", "3: TRUNCATE TABLE")]
        [InlineData("IF 1 = 1\nBEGIN\n  UPDATE t SET a = 1\nEND", "3: UPDATE without WHERE")]
        public void FatalActionsAreDeletesAndUpdatesWithoutWhereAndTruncates(string script, string found)
        {
            // Findings are joined with "|", so no finding gives the empty string of the second
            // case.
            Assert.Equal(found, string.Join("|", ExecutionGuardService.FindFatalActions(script).Select(it => it.Line + ": " + it.Message)));
        }

        [Fact]
        public void AnExecutedScriptIsWrittenToTheHistoryWithItsBatches()
        {
            // A folder unique to this run, so Single() below sees only the file this test writes.
            var folder = Path.Combine(Path.GetTempPath(), "history-" + Guid.NewGuid().ToString("N"));
            // The file name is built from date parts and the connected servers; with server srv1
            // it ends in " srv1.sql".
            SolroFenSettings.Instance.ExecutionHistoryPath = Path.Combine(folder, "{yyyy}{mm}{dd} {servers}.sql");
            // Detailed logging adds the per-batch entries (Index, Text, Message) checked below.
            SolroFenSettings.Instance.ExecutionHistoryDetailedLogging = true;
            var e = _h.Open("history.sql", "SELECT 1\nGO\nSELECT 2|");
            _h.Host.SetConnection(e, new UIConnectionInfo { ServerName = "srv1" });

            var listener = new ScriptExecutionListener(e.Frame.As<IVsWindowFrame>());
            // Listen reaches the editor control through a method whose name is hidden (a placeholder): it logs the
            // failure and subscribes nothing. The test stands in for that step and for the hidden executor field: it
            // hands the listener's own handlers the host's control and executor.
            listener.Listen();
            var handler = typeof(ScriptExecutionListener).GetMethod("QueryExecutingHandler", BindingFlags.NonPublic | BindingFlags.Instance);
            // Binds the listener's private QueryExecutingHandler to the host control's
            // ScriptExecuted event as a plain EventHandler.
            e.Control.ScriptExecuted += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), listener, handler);
            // Passes the host's executor and true to the private StatementExecuted.
            typeof(ScriptExecutionListener).GetMethod("StatementExecuted", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(listener, new object[] { e.Control.Executor, true });

            // No server is connected, so every batch fails with NoServerMessage and the history
            // records a failed execution.
            _h.Host.Execute(e);

            var file = Directory.GetFiles(folder).Single();
            Assert.EndsWith(" srv1.sql", file);
            var text = File.ReadAllText(file);
            Assert.Contains("File Name: " + e.FilePath, text);
            Assert.Contains("Execution Result: Failure", text);
            // "SELECT 1\nGO\nSELECT 2" splits into two batches; the second, "SELECT 2", carries
            // Index 1.
            Assert.Contains("<Index>1</Index>", text);
            Assert.Contains("<Text>SELECT 2</Text>", text);
            Assert.Contains("<Message>" + QueryExecutor.NoServerMessage + "</Message>", text);
            // The whole script follows the marker and a blank line, with its own "\n" line breaks
            // kept as typed.
            Assert.EndsWith("==Batch Code Start==" + Environment.NewLine + Environment.NewLine + "SELECT 1\nGO\nSELECT 2", text);

            // Times are on the 24-hour clock, in the text and in the file name.
            SolroFenSettings.Instance.ExecutionHistoryPath = Path.Combine(folder, "at {hh}.sql");
            // 13.9 hours past midnight is 13:54:00; the 24-hour form shows 13, not 01.
            new ScriptExecutionInfo { Text = "SELECT 3", StartTime = DateTime.Today.AddHours(13.9) }.Flush();
            // The {hh} part of the file name comes from the clock when the file is written, not
            // from StartTime, so the expected name uses DateTime.Now.
            Assert.Contains(" 13:54:00", File.ReadAllText(Path.Combine(folder, $"at {DateTime.Now:HH}.sql")));

            // The script is cut at the page's size only while its size limit is ticked.
            SolroFenSettings.Instance.ExecutionHistoryPath = Path.Combine(folder, "limit.sql");
            // A limit of 4 characters, to show the cut plainly.
            SolroFenSettings.Instance.ExecutionHistoryFileMaxSize = 4;
            try
            {
                // The size is set but not marked as specified, so the whole "SELECT 4" is written.
                new ScriptExecutionInfo { Text = "SELECT 4" }.Flush();
                Assert.EndsWith("\nSELECT 4", File.ReadAllText(Path.Combine(folder, "limit.sql")));
                SolroFenSettings.Instance.ExecutionHistoryFileMaxSizeSpecified = true;
                new ScriptExecutionInfo { Text = "SELECT 4" }.Flush();
                // Once the limit counts, only the first 4 characters, "SELE", are kept.
                Assert.EndsWith("\nSELE", File.ReadAllText(Path.Combine(folder, "limit.sql")));
            }
            finally
            {
                // Put back to 1 MB and unticked, so later history tests write whole scripts.
                SolroFenSettings.Instance.ExecutionHistoryFileMaxSize = 1024 * 1024;
                SolroFenSettings.Instance.ExecutionHistoryFileMaxSizeSpecified = false;
            }
        }

        [Fact]
        public void UntickingTheHistoryLetsGoOfTheOpenWindowsListeners()
        {
            var e = _h.Open("off.sql", "SELECT 1|");
            // The state Update leaves past the licence check: started, with a listener on the open window.
            var service = typeof(ScriptExecutionHistoryService);
            // Read through reflection: the static list of listeners the service keeps, one per
            // open window.
            var listeners = (IList<ScriptExecutionListener>)service.GetField("listeners", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Marks the service as started without going through Update's licence check.
            service.GetField("isStarted", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
            listeners.Add(new ScriptExecutionListener(e.Frame.As<IVsWindowFrame>()));

            // With history switched off, Update must release every listener, leaving the list
            // empty.
            SolroFenSettings.Instance.EnableExecutionHistory = false;
            ScriptExecutionHistoryService.Update();
            Assert.Empty(listeners);
        }

        [Fact]
        public void TheSearchFindsAnExecutionByTextAndDateRangeAndNotOutsideIt()
        {
            var folder = Path.Combine(Path.GetTempPath(), "search-" + Guid.NewGuid().ToString("N"));
            // Write sets the history path to this exact file, so each call makes one history file.
            Write(Path.Combine(folder, "a.sql"), "DELETE FROM dbo.Orders WHERE Id = 1");
            // A file in a subfolder, found below, shows that the search walks nested folders.
            Write(Path.Combine(folder, "old", "b.sql"), "SELECT * FROM dbo.Orders");
            // The date range is matched against the file's write time: both entries were written
            // now, yet b.sql is found only in the range ten days back.
            File.SetLastWriteTime(Path.Combine(folder, "old", "b.sql"), DateTime.Now.AddDays(-10));
            // Text matching ignores case: "orders" finds "dbo.Orders".
            var search = new ExecutionHistorySearchSettings { Folder = folder, Text = "orders" };

            search.DateRange = new DateRange { Type = DateRangeType.WithinLastWeek };
            Assert.Equal(new[] { "DELETE FROM dbo.Orders WHERE Id = 1" }, ExecutionHistorySearchWorker.Find(search).Select(it => it.Script));
            search.DateRange = new DateRange { Type = DateRangeType.Custom, CustomDateFrom = DateTime.Now.AddDays(-11), CustomDateTo = DateTime.Now.AddDays(-9) };
            Assert.Equal(new[] { "SELECT * FROM dbo.Orders" }, ExecutionHistorySearchWorker.Find(search).Select(it => it.Script));
            search.Text = "Customers";
            Assert.Empty(ExecutionHistorySearchWorker.Find(search));

            // The form runs the same search and lists the findings on a tab of their own.
            var form = ShowSearchForm();
            // The form gets the folder and the text as a user would type them.
            Find<TextBox>(form, "userFilterText").Text = folder;
            Find<ComboBox>(form, "comboQueryText").Text = "Id = 1";
            Find<Button>(form, "buttonRunSearch").PerformClick();
            var tabs = Find<TabControl>(form, "tabControl");
            // The search runs off the UI thread; messages are pumped for up to 10 seconds until
            // the result tab is added.
            for (var wait = DateTime.Now.AddSeconds(10); tabs.TabCount < 2 && DateTime.Now < wait;)
                Application.DoEvents();
            // One finding, since only a.sql holds "Id = 1", so the tab is titled with a count of
            // 1.
            Assert.Equal("Search 1 (1)", tabs.TabPages[1].Text);
            form.Close();
            Assert.False(form.Visible);
        }

        [Fact]
        public void AChosenPostExecutionHandlerRunsAfterTheScriptAndIsListedOnItsOptionsPage()
        {
            var folder = Path.Combine(Path.GetTempPath(), "post-" + Guid.NewGuid().ToString("N"));
            // Runs on every execution without being chosen, and writes the executed script to a
            // file.
            var handler = new ExecutionPostCommand { Name = "Keep the script", TriggeredByDefault = true, StoreExecutedScript = true, ExecutedScriptPath = Path.Combine(folder, "executed.sql") };
            // Not triggered by default; it stores the result grid through the template named "Post
            // grid".
            var gridHandler = new ExecutionPostCommand { Name = "Keep the grid", StoreGrid = true, GridScripter = "Post grid" };
            // Each value is written bare and rows are joined by ";", so rows 1 and 2 give "1;2".
            var template = new PersistGridScripterTemplate
            {
                Name = "Post grid", SavePath = Path.Combine(folder, "grid.txt"), Document = Context.Placeholder(Context.BlockSeparator),
                Selection = Context.Placeholder(Context.RowEntries), Row = Context.Placeholder(Context.ColumnEntries), RowsSeparator = ";", Value = Context.Placeholder(Context.Value),
                IntegerFormatter = new DataFormatter { Pattern = Context.Placeholder(Context.Value) }
            };
            // Only this test's handlers and template, whatever an earlier run saved.
            GridScriptingService.Instance.SaveTemplates(new[] { template }, GridScriptingService.Instance.LoadTemplates());
            // Removes every stored handler before saving this test's two, so the options page
            // lists only them.
            var repository = new ExecutionPostCommandsRepository();
            repository.DeleteItems(repository.LoadItems());
            repository.SaveItems(new[] { handler, gridHandler });
            try
            {
                var e = _h.Open("post.sql", "SELECT 1|\nGO\nSELECT 2");
                // A one-column int table with rows 1 and 2, shown as the window's results for the
                // grid handler to store.
                var table = new DataTable();
                table.Columns.Add("a", typeof(int));
                table.Rows.Add(1);
                table.Rows.Add(2);
                _h.Host.ShowResults(table);
                ListenPostHandling();
                // The user picks the grid handler for this window in the selector.
                ExecutionPostHandlingService.Instance.ShowCommandsSelector();
                ((List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
                    .Select(it => it.Target).OfType<ContextMenuStrip>().Where(it => it.Visible).SelectMany(it => it.Items.OfType<ToolStripMenuItem>())
                    .Single(it => it.Text == "Keep the grid").PerformClick();
                // Runs both handlers: the default one and the one picked in the selector.
                _h.Host.Execute(e);
                // The script is stored exactly as in the editor, GO line included.
                Assert.Equal("SELECT 1\nGO\nSELECT 2", File.ReadAllText(handler.ExecutedScriptPath));
                // Grid scripting runs in the background, so the check waits until it ends and the
                // file exists.
                Assert.True(Until(() => !GridScriptingWorker.InProgress && File.Exists(template.SavePath)));
                Assert.Equal("1;2", File.ReadAllText(template.SavePath));

                string listed = null;
                // The callback finds the handlers page in the open settings window, reads the
                // first grid column sorted and the single combo box's items, then closes the form.
                WhenOpen(() => Application.OpenForms.OfType<SettingsEditor>().SelectMany(All).OfType<ExecutionPostCommandsEditor>().FirstOrDefault(), page =>
                {
                    var grid = All(page).OfType<DataGridView>().First();
                    listed = string.Join("|", grid.Rows.Cast<DataGridViewRow>().Select(it => it.Cells[0].Value).OrderBy(it => it))
                        + " " + string.Join("|", All(page).OfType<ComboBox>().Single().Items.Cast<string>());
                    page.FindForm().Close();
                });
                new InvokeSettingsCommand(typeof(ExecutionPostCommandsEditor)).Execute();
                // Handler names sorted and joined by "|", then a space, then the one template name
                // the combo box offers.
                Assert.Equal("Keep the grid|Keep the script Post grid", listed);
            }
            finally
            {
                // Removes the handlers and the template so later runs start from an empty store.
                repository.DeleteItems(new[] { handler, gridHandler });
                GridScriptingService.Instance.SaveTemplates(new PersistGridScripterTemplate[0], new[] { template });
            }
        }

        /// <summary>
        /// Each call makes a history file at the given path, stamped with the current completion
        /// time.
        /// </summary>
        private static void Write(string path, string script)
        {
            SolroFenSettings.Instance.ExecutionHistoryPath = path;
            new ScriptExecutionInfo { Text = script, CompletionTime = DateTime.Now }.Flush();
        }

        /// <summary>
        /// Searches nested controls too; Single fails when the name is missing or appears twice.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Form ShowSearchForm()
        {
            // Shows the form if needed; Single then fails if more than one search form is open.
            ExecutionHistorySearchForm.EnsureDisplayed();
            return Application.OpenForms.OfType<ExecutionHistorySearchForm>().Single();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ListenPostHandling() => ExecutionPostHandlingService.Instance.Listen();

        // Kept apart so that the guard, which listens to the host's commands, is first touched after the host started.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ListenGuard() => ExecutionGuardService.Instance.Listen();

        [Fact]
        public void ClosingAWindowThatLeftATransactionOpenWarns()
        {
            ListenGuard();
            ListenTransactionsGuard();
            // A run the fatal-actions guard cancelled opened no transaction.
            var guarded = new UIConnectionInfo { ServerName = "guarded-tran" };
            SolroFenSettings.Instance.PreferredConnections.Add(new ConnectionSetting { ConnectionInfo = guarded, ExecutionGuard = ExecutionGuardSwitch.On });
            var cancelled = _h.Open("cancelled.sql", "BEGIN TRAN; DELETE FROM t");
            _h.Host.SetConnection(cancelled, guarded);
            // The guard asks once because of the DELETE without WHERE; closing the box cancels, so
            // Execute returns null.
            Assert.Equal(1, ClosingMessageBoxes(() => Assert.Null(_h.Host.Execute(cancelled))));
            _h.Host.Close(cancelled, null);
            // The cancelled run opened no transaction, so closing it shows no tip.
            Assert.DoesNotContain(Application.OpenForms.OfType<UI.Tips.TipWindow>(), it => it.Tip.Text.StartsWith("cancelled.sql"));
            var open = _h.Open("tran.sql", "BEGIN TRAN; UPDATE t SET a = 1 WHERE b = 2");
            _h.Host.Execute(open);
            // COMMIT ends the transaction; the "BEGIN TRAN" after "--" is a comment and opens
            // none.
            var committed = _h.Open("commit.sql", "BEGIN TRANSACTION\nUPDATE t SET a = 1 WHERE b = 2\nCOMMIT -- BEGIN TRAN");
            _h.Host.Execute(committed);
            _h.Host.Close(committed, null);
            Assert.DoesNotContain(Application.OpenForms.OfType<UI.Tips.TipWindow>(), it => it.Tip.Text.StartsWith("commit.sql"));
            _h.Host.Close(open, null);
            // The unclosed BEGIN TRAN of tran.sql is counted as one open transaction on close.
            Assert.Contains(Application.OpenForms.OfType<UI.Tips.TipWindow>(), it => it.Tip.Text.StartsWith("tran.sql was closed with 1 open"));
        }

        private static void ListenTransactionsGuard() => Features.TransactionsGuard.TransactionsGuardSevice.Instance.Listen();
    }
}
