/*
 * Tests the results-grid features against a grid filled from a DataTable. These cover copying
 * headers, cells and SQL values, XML spreadsheet export, template scripting, saved templates with
 * their launcher profiles, grid and column search, find-all tabs, choosing the current grid, and
 * aggregates. The EditorHost fixture is shared by the whole class. xUnit builds a new class
 * instance for each test, so the constructor opens results.sql and shows a fresh three-row table
 * each time. Select sets the current cell and then marks a block selected. Wait pumps the message
 * loop until a condition holds, for the background scripting and search workers. Several tests put
 * the settings or saved templates they change back at their end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using SolroFen.Features.Common.DataFormatters;
using SolroFen.Features.GridAggregates;
using SolroFen.Features.GridColumnSearch;
using SolroFen.Features.GridDataCopying;
using SolroFen.Features.GridScripting;
using SolroFen.Features.GridSearch;
using SolroFen.Settings;
using SolroFen.Ssms.Editor;
using SolroFen.Ssms.Editor.Scripting.Writers;
using SolroFen.Ssms.Editor.Search;
using Xunit;
using Context = SolroFen.Features.GridScripting.ScriptingDocumentTemplateContext;

namespace SolroFen.Tests
{
    /// <summary>The jobs on the results grid, on a grid filled as if a query ran: id, name, unit price (one NULL).</summary>
    public class ResultsGridTests : IClassFixture<EditorHost>
    {
        private readonly EditorHost _h;
        /// <summary>
        /// Rows hold 1/Anna/10.50, 2/O'Brien/NULL and 3/Anne/20. Some tests rename a column or show
        /// extra tables next to it.
        /// </summary>
        private readonly DataTable _table = new DataTable();
        /// <summary>
        /// The grid shown for _table when the test starts. Tests that call ShowResults again fetch
        /// the new grids from ActiveEditor.
        /// </summary>
        private readonly DataGridView _grid;

        public ResultsGridTests(EditorHost h)
        {
            _h = h;
            var table = _table;
            table.Columns.Add("id", typeof(int));
            table.Columns.Add("name", typeof(string));
            table.Columns.Add("unit price", typeof(decimal));
            table.Rows.Add(1, "Anna", 10.50m);
            table.Rows.Add(2, "O'Brien", null);
            table.Rows.Add(3, "Anne", 20m);
            var editor = h.Open("results.sql", "SELECT * FROM Customers|");
            h.Host.ShowResults(table);
            _grid = editor.ResultsGrids.Single();
        }

        /// <summary>The user selects the cells from (row, column) on, rows by columns; the cursor goes to the first.</summary>
        private void Select(int row, int column, int rows, int columns)
        {
            // In the default cell-select mode, setting CurrentCell also selects that cell.
            // Clearing the selection afterwards leaves exactly the block marked by the loop.
            _grid.CurrentCell = _grid[column, row];
            _grid.ClearSelection();
            for (var r = row; r < row + rows; r++)
                for (var c = column; c < column + columns; c++)
                    _grid[c, r].Selected = true;
        }

        private static void Wait(Func<bool> done)
        {
            // Gives the work up to 20 seconds while processing messages, so workers that report
            // back on the UI thread can finish. The last assert fails if time ran out.
            var until = DateTime.Now.AddSeconds(20);
            while (!done() && DateTime.Now < until)
                Application.DoEvents();
            Assert.True(done());
        }

        [Fact]
        public void HeadersAreCopiedAllOrOfTheSelectionAndDelimitedByTheMode()
        {
            var settings = SolroFenSettings.Instance;
            // Selects row 0's name and unit price. CopyHeaders still copies every column, while
            // CopySelectionWithHeaders copies only these two. In the starting mode only "unit
            // price", which holds a space, is bracketed.
            Select(0, 1, 1, 2);
            GridDataCopyingService.CopyHeaders();
            Assert.Equal("id, name, [unit price]", Clipboard.GetText());
            GridDataCopyingService.CopySelectionWithHeaders();
            Assert.Equal("name, [unit price]", Clipboard.GetText());
            settings.DelimitColumnNamesWhenCopyingGridHeaders = ColumnNamesDelimitMode.Always;
            GridDataCopyingService.CopyHeaders();
            Assert.Equal("[id], [name], [unit price]", Clipboard.GetText());
            settings.DelimitColumnNamesWhenCopyingGridHeaders = ColumnNamesDelimitMode.Never;
            GridDataCopyingService.CopyHeaders();
            Assert.Equal("id, name, unit price", Clipboard.GetText());
            // Restores IfNeeded, the mode the first assertions show in effect.
            settings.DelimitColumnNamesWhenCopyingGridHeaders = ColumnNamesDelimitMode.IfNeeded;
        }

        [Fact]
        public void TheCurrentCellIsCopiedAsItIsAndNullEmptiesTheClipboard()
        {
            Select(1, 1, 1, 1);
            GridDataCopyingService.CopyCurrentCell();
            Assert.Equal("O'Brien", Clipboard.GetText());
            // Row 1, column 2 is O'Brien's NULL price; copying it leaves an empty text on the
            // clipboard.
            Select(1, 2, 1, 1);
            GridDataCopyingService.CopyCurrentCell();
            Assert.Equal("", Clipboard.GetText());
        }

        [Fact]
        public void TheSelectionIsCopiedAsSqlValues()
        {
            // Two rows by three columns: each row becomes a parenthesized tuple, strings become
            // N-literals with quotes doubled, and NULL is written for null. Rows are joined by a
            // comma and CRLF. The copy runs on the scripting worker, hence Wait.
            Select(0, 0, 2, 3);
            GridDataCopyingService.CopySqlValues();
            Wait(() => !GridScriptingWorker.InProgress);
            Assert.Equal("(1, N'Anna', 10.50),\r\n(2, N'O''Brien', NULL)", Clipboard.GetText());
        }

        [Fact]
        public void TheSelectionIsCopiedAsXmlSpreadsheetAsTheGridShowsIt()
        {
            // Renaming the column to hold &, < and > checks XML escaping. Showing the table again
            // builds a new grid, which is fetched from the editor.
            _table.Columns[1].ColumnName = "R&D <name>";
            _h.Host.ShowResults(_table);
            var grid = _h.Host.ActiveEditor.ResultsGrids[0];
            grid.CurrentCell = grid[1, 0];
            // Together with the current cell this marks a 2 by 2 block: name and unit price of
            // rows 0 and 1.
            grid[2, 0].Selected = grid[1, 1].Selected = grid[2, 1].Selected = true;
            GridScriptingService.Instance.SelectionAsXmlSpreadsheetToClipboard();
            var xml = Clipboard.GetText();
            Assert.Equal("Workbook", XDocument.Parse(xml).Root.Name.LocalName);
            // The header row comes first. The price is typed Number and keeps "10.50", the
            // apostrophe becomes &apos;, and the NULL price is an empty Cell.
            Assert.Contains("<Table><Row><Cell><Data ss:Type=\"String\">R&amp;D &lt;name&gt;</Data></Cell><Cell><Data ss:Type=\"String\">unit price</Data></Cell></Row>" +
                "<Row><Cell><Data ss:Type=\"String\">Anna</Data></Cell><Cell><Data ss:Type=\"Number\">10.50</Data></Cell></Row>" +
                "<Row><Cell><Data ss:Type=\"String\">O&apos;Brien</Data></Cell><Cell></Cell></Row></Table>", xml);
        }

        [Fact]
        public void ATemplateScriptsTheSelectionWithItsParameters()
        {
            // Worked output for rows 0 and 1, columns name and unit price. The Document line
            // becomes "-- VIP" from the parameter, and each row is numbered. Strings are wrapped
            // in double quotes but O'Brien's quote is still doubled. The decimal price goes
            // through DoubleFormatter with "0.0" and the invariant culture, so 10.50 becomes 10.5,
            // and null becomes "-". The two characters of "\\n" come out as a line break between
            // rows.
            var template = new GridScripterTemplate
            {
                Document = "-- <title, sysname, Customers>\n" + Context.Placeholder(Context.BlockSeparator),
                Selection = Context.Placeholder(Context.RowEntries),
                Row = Context.Placeholder(Context.RowNumber) + ": " + Context.Placeholder(Context.ColumnEntries),
                RowsSeparator = "\\n",
                HeadersSeparator = "<separator, sysname, ;>", // written as it is: not asked for
                Value = Context.Placeholder(Context.ColumnName) + "=" + Context.Placeholder(Context.Value),
                ValuesSeparator = "; ",
                NStringFormatter = new DataFormatterBase { Pattern = "\"" + Context.Placeholder(Context.Value) + "\"" },
                DoubleFormatter = new DataFormatter { Format = "0.0", Pattern = Context.Placeholder(Context.Value) },
                NullString = "-",
                UseInvariantCulture = true
            };
            var parameters = template.GetParameters().ToArray();
            Assert.Equal(new[] { "title" }, parameters.Select(it => it.Name));
            parameters[0].Value = "VIP";
            var path = Path.Combine(Path.GetTempPath(), "grid-script-test.txt");
            Select(0, 1, 2, 2);
            // Entire granularity writes one document, given to the file writer at path. The
            // failure callbacks do nothing, so the file contents carry the whole check.
            GridScriptingWorker.Do(template, parameters, GridDataScope.CurrentGridSelection, ScriptingGranularity.Entire,
                document => new GridScriptingFileWriter(path), (writer, exception) => { }, exception => { });
            Wait(() => !GridScriptingWorker.InProgress);
            Assert.Equal("-- VIP\n1: name=\"Anna\"; unit price=10.5\n2: name=\"O''Brien\"; unit price=-", File.ReadAllText(path));
        }

        [Fact]
        public void SavedTemplatesAreTheScriptersItemsWithALauncherProfileEach()
        {
            var service = GridScriptingService.Instance;
            // The second argument of SaveTemplates lists templates to remove; the finally block
            // passes this template there so it does not stay saved.
            var template = new PersistGridScripterTemplate { Name = "Test CSV", ValuesSeparator = " ", RowsSeparator = "\t" };
            service.SaveTemplates(new[] { template }, new PersistGridScripterTemplate[0]);
            var profiles = new LaunchOptionsRepository();
            try
            {
                Assert.Contains(service.Items, it => it.Name == "Test CSV" && it.ValuesSeparator == " " && it.RowsSeparator == "\t");
                // Saving a template adds it to the scripter's items and adds a launcher profile
                // for it, scoped to the current grid selection.
                Assert.Contains(profiles.LoadItems(), it => it.Name == "Test CSV" && it.Scope == GridDataScope.CurrentGridSelection);
                // The profiles are saved back as loaded; removing the template afterwards must
                // still drop its profile.
                profiles.SaveItems(profiles.LoadItems());
            }
            finally
            {
                service.SaveTemplates(new PersistGridScripterTemplate[0], new[] { template });
            }
            Assert.DoesNotContain(service.Items, it => it.Name == "Test CSV");
            Assert.DoesNotContain(profiles.LoadItems(), it => it.Name == "Test CSV");
        }

        [Fact]
        public void TheLauncherEnablesTheOptionsOfTheChosenTarget()
        {
            var template = new PersistGridScripterTemplate { Name = "Test Launcher" };
            GridScriptingService.Instance.SaveTemplates(new[] { template }, new PersistGridScripterTemplate[0]);
            try
            {
                using (var launcher = new Launcher())
                {
                    launcher.Show();
                    // Unnamed controls are left out; ToDictionary requires the remaining names to
                    // be unique across the launcher's control tree.
                    var controls = SharedHost.All(launcher).Where(it => it.Name != "").ToDictionary(it => it.Name);
                    ((RadioButton)controls["SaveRadioButton"]).Checked = true;
                    // The Save target enables the path box and the open check box but not the
                    // clipboard options. The Clipboard target disables the path and enables the
                    // clipboard options.
                    Assert.Equal(new[] { true, true, false }, new[] { controls["PathTextBox"].Enabled, controls["OpenClipboardCheckBox"].Enabled, controls["ClipboardOptionsPanel"].Enabled });
                    ((RadioButton)controls["ClipboardRadioButton"]).Checked = true;
                    Assert.Equal(new[] { false, true }, new[] { controls["PathTextBox"].Enabled, controls["ClipboardOptionsPanel"].Enabled });
                }
            }
            finally
            {
                GridScriptingService.Instance.SaveTemplates(new PersistGridScripterTemplate[0], new[] { template });
            }
        }

        [Fact]
        public void GridSearchFindsValuesAndWildcardsFromTheCursorButNotAMissingValue()
        {
            var editor = EditorObject.Create();
            // Runs one search over the current grid and records each match as "row:value". The
            // completion callback keeps the error and ends the Wait.
            List<string> Search(string pattern, bool single, StartingPosition start, out Exception error)
            {
                var found = new List<string>();
                Exception failure = null;
                var done = false;
                GridSearchWorker.Do(pattern, false, true, new GridNavigator(editor, GridDataScope.CurrentGrid, true, GridTraverseOrder.RowByRow, start),
                    single, it => found.Add(it.Cell.Row + ":" + it.Value), exception => { failure = exception; done = true; });
                Wait(() => done);
                error = failure;
                return found;
            }

            Exception none;
            // Worked cases: "ann" matches Anna and Anne regardless of case, and "o*n" matches only
            // O'Brien. From the current cell on row 2, a single search skips Anne and wraps to
            // Anna. "Smith" finds nothing, and the completion gets a "Nothing was found" error.
            Assert.Equal(new[] { "0:Anna", "2:Anne" }, Search("ann", false, StartingPosition.First, out none));
            Assert.Null(none);
            Assert.Equal(new[] { "1:O'Brien" }, Search("o*n", false, StartingPosition.First, out none));
            Select(2, 1, 1, 1);
            Assert.Equal(new[] { "0:Anna" }, Search("ann", true, StartingPosition.NextToCurrent, out none));
            Assert.Empty(Search("Smith", false, StartingPosition.First, out none));
            Assert.Equal("Nothing was found", none.Message);

            // Find Next over all the grids goes on from the match it went to, in whichever grid.
            var codes = new DataTable();
            codes.Columns.Add("code", typeof(string));
            codes.Rows.Add("annex");
            _h.Host.ShowResults(_table, codes);
            var next = new List<string>();
            for (var i = 0; i < 4; i++)
            {
                var done = false;
                GridSearchWorker.Do("ann", false, false, new GridNavigator(EditorObject.Create(), GridDataScope.AllGrids, true, GridTraverseOrder.RowByRow, StartingPosition.NextToCurrent),
                    true, new GridSearchFindNextRecipient("Finding", new Button()).OnMatch, exception => done = true);
                Wait(() => done);
                var current = GridObject.Current.CurrentCell;
                next.Add(current.Grid.Index + ":" + current.Row + "," + current.Column);
            }
            Assert.Equal(new[] { "0:0,1", "0:2,1", "1:0,0", "0:0,1" }, next);
        }

        [Fact]
        public void AFindAllTabStillBeingFilledCannotBeClosedAfterAnEarlierTabWasClosed()
        {
            // Adds two tabs and removes the first, so the running search's tab no longer sits
            // where it would have without that removal.
            GridSearchService.Instance.ShowToolWindow();
            var form = Application.OpenForms.OfType<GridSearchForm>().Single();
            var tabs = SharedHost.All(form).OfType<TabControl>().Single();
            var earlier = new[] { new TabPage(), new TabPage() };
            tabs.TabPages.AddRange(earlier);
            tabs.TabPages.Remove(earlier[0]);
            var running = new GridSearchFindAllRecipient("Finding all", new Button(), tabs, 10);
            // The recipient creates its tab on its first match; Until waits for the tab to exist.
            running.OnMatch(new GridSearchFinding(new GridCell(GridObject.Current, 0, 1), "Anna", Regex.Match("Anna", "Ann")));
            SharedHost.Until(() => running.Tab != null);
            var active = typeof(GridSearchForm).GetField("activeRecipient", BindingFlags.Instance | BindingFlags.NonPublic);
            // Marks the recipient as the form's active search through the private activeRecipient
            // field.
            active.SetValue(form, running);
            try
            {
                var menu = (ContextMenuStrip)typeof(GridSearchForm).GetMethod("CreateResultsTabMenu", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { tabs.TabPages.IndexOf(running.Tab) });
                // Runs the menu's opening logic by reflection without showing it. The menu built
                // for the still-running search's tab then ends up disabled.
                typeof(ToolStripDropDown).GetMethod("OnOpening", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { new CancelEventArgs() });
                Assert.False(menu.Enabled);
            }
            finally
            {
                // Undoes the setup in order: clear the active search, complete it, remove both
                // tabs, hide the form.
                active.SetValue(form, null);
                running.OnComplete();
                tabs.TabPages.Remove(running.Tab);
                tabs.TabPages.Remove(earlier[1]);
                form.Hide();
            }
        }

        [Fact]
        public void ColumnSearchFindsAColumnAndTakesTheCursorToIt()
        {
            // The cursor starts on row 2. "*price" finds unit price, and Locate moves to its
            // column while keeping the row, giving cell (2, 2).
            Select(2, 0, 1, 1);
            var found = GridColumnSearchService.Instance.FindColumns("*price").ToList();
            Assert.Equal(new[] { "unit price" }, found.Select(it => it.GetColumnName()));
            Assert.Empty(GridColumnSearchService.Instance.FindColumns("city"));
            GridColumnSearchService.Instance.Locate(found[0]);
            Assert.Equal(new[] { 2, 2 }, new[] { _grid.CurrentCell.RowIndex, _grid.CurrentCell.ColumnIndex });

            // A column of an empty result set is found; there is no row to take the cursor to.
            var empty = new DataTable();
            empty.Columns.Add("city", typeof(string));
            _h.Host.ShowResults(_table, empty);
            // The empty table is the second grid, index 1. Locate must cope with a grid that has
            // no row to move to.
            var city = GridColumnSearchService.Instance.FindColumns("city").Single();
            Assert.Equal(1, city.Grid.Index);
            GridColumnSearchService.Instance.Locate(city);
        }

        [Fact]
        public void TheCurrentGridIsTheOneLastWorkedInWhileAnotherWindowHasTheFocus()
        {
            var codes = new DataTable();
            codes.Columns.Add("code", typeof(string));
            codes.Rows.Add("x1");
            codes.Rows.Add("x2");
            _h.Host.ShowResults(_table, codes);
            var second = _h.Host.ActiveEditor.ResultsGrids[1];
            // The second grid gets the focus and a full selection, then another form takes the
            // focus.
            second.Focus();
            second.SelectAll();
            using (var other = new Form())
            {
                other.Show();
                other.Focus();
                // Copying, the aggregates and a new navigator all still act on the second grid,
                // the one last worked in.
                GridDataCopyingService.CopySqlValues();
                Wait(() => !GridScriptingWorker.InProgress);
                Assert.Equal("(N'x1'),\r\n(N'x2')", Clipboard.GetText());
                Assert.Equal("code", GridAggregatesService.Instance.Calculate().Single().ColumnName);
                Assert.Equal("x1", new GridNavigator(EditorObject.Create(), GridDataScope.CurrentGrid, true, GridTraverseOrder.RowByRow, StartingPosition.First).CurrentCell.GetDisplayValue());
            }
        }

        [Fact]
        public void CellsAreCopiedAsSsmsShowsThem()
        {
            var table = new DataTable();
            table.Columns.Add("data", typeof(byte[]));
            table.Columns.Add("at", typeof(DateTime));
            table.Columns.Add("on", typeof(bool));
            table.Columns.Add("id", typeof(Guid));
            // Holds one row of binary, date-time, bit and uniqueidentifier values, each formatted
            // differently.
            table.Rows.Add(new byte[] { 1, 0xAB }, new DateTime(2024, 5, 6, 7, 8, 9, 123), true, new Guid("0f8fad5b-d9cb-469f-a165-70867728950e"));
            _h.Host.ShowResults(table);
            var grid = _h.Host.ActiveEditor.ResultsGrids[0];
            grid.CurrentCell = grid[0, 0];
            GridDataCopyingService.CopySqlValues();
            Wait(() => !GridScriptingWorker.InProgress);
            // Binary becomes a 0x hex literal in the SQL values.
            Assert.Equal("(0x01AB)", Clipboard.GetText());
            // Select is lazy: each step runs when Assert.Equal enumerates it, moving the current
            // cell before copying. The date keeps milliseconds, true is copied as 1, and the Guid
            // is upper case.
            var copied = Enumerable.Range(1, 3).Select(column =>
            {
                grid.CurrentCell = grid[column, 0];
                GridDataCopyingService.CopyCurrentCell();
                return Clipboard.GetText();
            });
            Assert.Equal(new[] { "2024-05-06 07:08:09.123", "1", "0F8FAD5B-D9CB-469F-A165-70867728950E" }, copied);
        }

        [Fact]
        public void AggregatesWindowFollowsTheSelectionOnlyPastTheLicenceCheck()
        {
            var settings = SolroFenSettings.Instance.GridAggregates;
            settings.Enabled = settings.AutoShow = true;
            // Saved options run the start's updaters: with the trial over, a selection of several cells opens nothing.
            SharedHost.SettingsChanged();
            Select(0, 2, 3, 1);
            // The condition never holds, so Until only runs the message loop for its whole wait,
            // giving any auto-show time to appear.
            SharedHost.Until(() => false);
            Assert.DoesNotContain(Application.OpenForms.OfType<GridAggregatesForm>(), it => it.Visible);

            // Past the command's gate the window shows the selection's aggregates.
            GridAggregatesService.Instance.ShowToolWindow();
            Assert.Contains(Application.OpenForms.OfType<GridAggregatesForm>(), it => it.Visible);
            settings.Enabled = false;
            // Turns aggregates off again and lets the service update itself with the setting off.
            GridAggregatesService.Instance.Update();
        }

        [Fact]
        public void AggregatesOfANumericSelection()
        {
            // Worked numbers for 10.50, NULL and 20: three cells collected, two counted and one
            // NULL. Distinct is 2, min 10.50, max 20, sum 30.50 and average 15.25. The shown texts
            // "10.50" and "20" are 5 and 2 characters long, giving a length sum of 7 and an
            // average of 3.5.
            Select(0, 2, 3, 1);
            var price = GridAggregatesService.Instance.Calculate().Single();
            Assert.Equal("unit price", price.ColumnName);
            Assert.Equal(new long[] { 3, 2, 1 }, new[] { price.AllCollected, price.Count, price.NullsCount });
            Assert.Equal(new[] { "2", "10.50", "20", "30.50", "15.25", "2", "5", "7", "3.5" },
                new[] { price.DistinctCount, price.Min, price.Max, price.Sum, price.Avg, price.DataLengthMin, price.DataLengthMax, price.DataLengthSum, price.DataLengthAvg }
                    .Select(it => it.DisplayValue));
        }
    }
}
