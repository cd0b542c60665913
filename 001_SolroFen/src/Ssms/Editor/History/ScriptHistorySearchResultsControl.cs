/*
 * Displays script history search results in a virtual-mode grid and runs commands on the selected
 * results: open the script, show its matches, and compare scripts. AcceptFindings merges incoming
 * findings into one array kept newest first, and the grid paints row i straight from findings[i],
 * so every command that reads a row index depends on that shared array. Each row is drawn as
 * colored text chunks: a header line, then up to 10 capture lines. The same limit of 10 appears in
 * the painting code, the row height handler and the header note, so all three must change
 * together. The Close button stays disabled until OnComplete is called.
 */
namespace SolroFen.Ssms.Editor.History
{
    using Commands.Specialized;
    using EnvDTE;
    using EnvDTE80;
    using Microsoft.SqlServer.Management.UI.VSIntegration;
    using Microsoft.VisualStudio.Shell;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using Utils;
    using Data.Tips;
    using Controllers.Tips;

    /// <summary>
    /// Control representing the final form used to show the results from a search operation
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Necessary.")]
    public partial class ScriptHistorySearchResultsControl : UserControl
    {
        #region Member variables

        /// <summary>
        /// Stores the findings being presented in the form
        /// </summary>
        private ScriptHistorySearchFinding[] findings = new ScriptHistorySearchFinding[0];

        #endregion Member variables

        #region Constructors

        /// <summary>
        /// Initializes the <see cref="ScriptHistorySearchResultsControl"/> class
        /// </summary>
        public ScriptHistorySearchResultsControl()
        {
            // This must run first, because every handler below is attached to a control that it
            // creates.
            InitializeComponent();
            //// Enable virtualized events on the grid
            this.resultsGrid.VirtualMode = true;

            // A double-click on the grid opens the script of the current row, the same as the Open
            // script command.
            this.resultsGrid.MouseDoubleClick +=
                ((MouseEventHandler)
                ((sender, args) => this.openSourceFinding()));

            // One text line takes the font height plus 2 pixels. Painting and row height share
            // this value so the drawn lines fit in the row.
            var cellLineHeight =
                this.resultsGrid.DefaultCellStyle.Font.Height + 2;

            // The grid holds no cell values. This handler draws each cell from the finding at the
            // same row index and sets Handled so the default cell painting is skipped.
            this.resultsGrid.CellPainting +=
                ((DataGridViewCellPaintingEventHandler)
                ((sender, e) =>
                {
                    // Rows past the end of findings are marked handled and left blank.
                    if (e.RowIndex >= this.findings.Count())
                    {
                        e.Handled = true;
                        return;
                    }

                    var finding = this.findings[e.RowIndex];

                    // The background and selection color are painted first, then the text is drawn
                    // over them.
                    e.PaintBackground(e.CellBounds, true);

                    var formatter = new StringFormat(StringFormat.GenericTypographic);
                    // No more than 10 capture lines are drawn. Findings with more matches get a
                    // note in their header line.
                    var maximumRowOverflow = 10;

                    new[]
                    {
                        createPresentationCapture(
                            finding,
                            this.fullPathCheckBox.Checked)
                    }
                        .Concat(
                            finding
                                .Captures
                                .Take(maximumRowOverflow)
                                .Select(
                                    capture =>
                                        createPresentationLine(capture, finding.Content)))
                        .Select((it, index) => new { Chunks = it.ToArray(), Index = index })
                        .ToList()
                        .ForEach(
                            chunksRow =>
                            {
                                var graphics = e.Graphics;
                                var font = e.CellStyle.Font;
                                var points = DrawingUtils.MeasureLocations(
                                    graphics,
                                    font,
                                    new PointF(
                                        e.CellBounds.Left + 2,
                                        e.CellBounds.Top + 2 + chunksRow.Index * cellLineHeight),
                                    chunksRow.Chunks,
                                    chunk => chunk.Text);

                                // Chunks are indexed at the same positions as the returned points,
                                // which treats the two as matching one to one.
                                for (var index = 0; index < points.Count(); index++)
                                {
                                    e.Graphics.DrawString(
                                        chunksRow.Chunks[index].Text,
                                        e.CellStyle.Font,
                                        chunksRow.Chunks[index].PlainBrush,
                                        points[index],
                                        formatter);
                                }
                            });

                    // Handled stops the grid from painting its own text on top of the custom
                    // drawing.
                    e.Handled = true;
                }));

            // Virtual mode asks for each row height. The height reserves space for the header line
            // plus the visible capture lines.
            this.resultsGrid.RowHeightInfoNeeded +=
                ((DataGridViewRowHeightInfoNeededEventHandler)
                ((sender, e) =>
                {
                    if (e.RowIndex < this.findings.Count())
                    {
                        // With a 13-pixel font, cellLineHeight is 15. A finding with 3 captures
                        // gets 4 + 15 * 4 = 64 pixels, and one with 25 captures is capped at 4 +
                        // 15 * 11 = 169.
                        e.Height =
                            4 +
                            cellLineHeight *
                            (Math.Min(
                                this
                                    .findings[e.RowIndex]
                                    .Captures
                                    .Count(),
                                10) 
                                + 1);
                    }
                }));

            // Command enablement depends on the current row and on the selection count, so it is
            // recomputed on every selection change.
            this.resultsGrid.SelectionChanged +=
                ((EventHandler)
                ((sender, args) => this.updateMenuItems()));

            // The header text is built at paint time, so toggling full paths only needs a repaint.
            this.fullPathCheckBox.CheckedChanged +=
                ((EventHandler)
                ((sender, args) => this.resultsGrid.Invalidate()));

            //// Attach menu item event handlers
            this.openCapturesToolBarButton.Click +=
                ((EventHandler)
                ((sender, args) => this.openCaptures()));

            this.openCapturesMenuItem.Click +=
                ((EventHandler)
                ((sender, args) => this.openCaptures()));

            this.openSourceToolBarButton.Click +=
                ((EventHandler)
                ((sender, args) => this.openSourceFinding()));

            this.openSourceMenuItem.Click +=
                ((EventHandler)
                ((sender, args) => this.openSourceFinding()));

            // Both the toolbar button and the context menu item compare the current row with the
            // active editor tab.
            this.compareCasesToolBarButton.Click +=
                ((EventHandler)
                ((sender, args) => this.openSourceCompareTool()));

            this.compareCasesMenuItem.Click +=
                ((EventHandler)
                ((sender, args) => this.openSourceCompareTool()));

            // This command has no context menu entry. It needs exactly two selected rows.
            this.compareSelectedCasesToolBarButton.Click +=
                ((EventHandler)
                ((sender, args) => this.openSelectionCompareTool()));

            // Close stays disabled until OnComplete reports that the search has finished.
            this.closeToolBarButton.Enabled = false;

            this.closeToolBarButton.Click +=
                ((EventHandler)
                ((sender, args) => this.closeResults()));

            // The context menu is shown by hand on right click so that the clicked row can become
            // current first.
            this.resultsGrid.MouseClick +=
                ((MouseEventHandler)
                ((sender, args) => this.showContextMenu(args)));

            // At this point the grid has no rows, so every row-based command starts disabled.
            this.updateMenuItems();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Updates the results grid with a dataset
        /// </summary>
        /// <param name="findings">Collection of results to show</param>
        public void AcceptFindings(IEnumerable<ScriptHistorySearchFinding> findings)
        {
            // Captured before the merge. Only the first batch that arrives into an empty grid
            // moves the current cell.
            var isEmptySet = !this.findings.Any();
            var existingCount = this.findings.Count();

            // New findings are appended and the whole set is re-sorted by CreationDate, newest
            // first. A later batch can therefore move earlier rows to new indexes.
            this.findings = (this
                .findings
                .Concat(findings))
                .OrderByDescending(old => old.CreationDate)
                .ToArray();

            // Setting RowCount is what makes the virtual grid show the merged findings.
            this.resultsGrid.RowCount = this.findings.Count();
            // Row heights are refreshed from the first row to the end, as any row may have moved.
            Enumerable
                .Range(
                    0, 
                    Math.Min(1, this.findings.Count()))
                .ToList()
                .ForEach(
                    row => this.resultsGrid.UpdateRowHeightInfo(row, true));

            // The first non-empty batch puts the current cell on the newest finding, which enables
            // the row commands.
            if (isEmptySet)
            {
                this.resultsGrid.CurrentCell = this.resultsGrid[0, 0];
            }
        }

        /// <summary>
        /// Enables closing the results once the search operation is complete
        /// </summary>
        public void OnComplete()
        {
            // Close becomes available only once the producer signals completion.
            this.closeToolBarButton.Enabled = true;
        }

        /// <summary>
        /// Creates the header chunk sequence for a finding: the script path and
        /// its creation date
        /// </summary>
        /// <param name="finding">Finding presented by the line</param>
        /// <param name="fullPath">Indicates whether full paths or only file names should
        /// be displayed</param>
        /// <returns>Sequence containing the chunks for the header line</returns>
        private static IEnumerable<Chunk> createPresentationCapture(
            ScriptHistorySearchFinding finding,
            bool fullPath)
        {
            // The header reads "Script: ", the file name or full path, four spaces, the creation
            // date, and an optional overflow note.
            yield return
                new Chunk
                {
                    Text = "Script: ",
                    PlainBrush = System.Drawing.Brushes.Black
                };

            // Findings without an original file path get a gray placeholder instead of a name.
            if (String.IsNullOrEmpty(finding.OriginalFilePath))
            {
                yield return
                    new Chunk
                    {
                        Text = "(not saved)",
                        PlainBrush = System.Drawing.Brushes.DimGray
                    };
            }
            else
            {
                // If fullPath is false, only the file name is shown. For example, a path ending in
                // "\Queries\a.sql" is shown as "a.sql".
                yield return
                    new Chunk
                    {
                        Text = fullPath
                            ? finding.OriginalFilePath
                            : Path.GetFileName(finding.OriginalFilePath),
                        PlainBrush = System.Drawing.Brushes.Blue
                    };
            }

            yield return
                new Chunk
                {
                    Text = "    ",
                    PlainBrush = System.Drawing.Brushes.Black
                };

            // The "s" format yields the sortable pattern, for example 2020-01-31T14:05:00.
            yield return
                new Chunk
                {
                    Text = finding.CreationDate.ToString("s"),
                    PlainBrush = System.Drawing.Brushes.Blue
                };

            // This note matches the limit of 10 capture lines drawn per row.
            if (finding.Captures.Count() > 10)
            {
                yield return
                    new Chunk
                    {
                        Text = "    (first " + 10 + " matches shown)",
                        PlainBrush = System.Drawing.Brushes.Black
                    };
            }
        }

        /// <summary>
        /// Creates a chunk sequence that highlights a capture within its surrounding text
        /// </summary>
        /// <param name="capture">Capture presented by the line</param>
        /// <param name="input">Text the capture was taken from</param>
        /// <returns>Sequence containing the highlights for the line</returns>
        private static IEnumerable<Chunk> createPresentationLine(Capture capture, string input)
        {
            // Capture lines are indented by four spaces under the header.
            yield return
                new Chunk
                {
                    Text = new string(' ', 4),
                    PlainBrush = System.Drawing.Brushes.Black
                };

            // Budget in characters for the context before the match, the match itself, and the
            // context after it.
            var remaining = 100;

            // A capture at index 50 shows "..." followed by the 20 characters before it, leaving a
            // budget of 80.
            if (capture.Index > 20)
            {
                yield return
                    new Chunk
                    {
                        Text = "..." +
                            SolroFen.Utils.StringUtils.CompactWhitespaces(
                                input.Substring(capture.Index - 20, 20)),
                        PlainBrush = System.Drawing.Brushes.DimGray
                    };
                remaining -= 20;
            }
            else if (capture.Index > 0)
            {
                // A capture at index 1 to 20 shows its whole prefix without an ellipsis. A capture
                // at index 0 shows no prefix.
                yield return
                    new Chunk
                    {
                        Text = SolroFen.Utils.StringUtils.CompactWhitespaces(
                            input.Substring(0, capture.Index)),
                        PlainBrush = System.Drawing.Brushes.DimGray
                    };
                remaining -= capture.Index;
            }

            // A match longer than the budget is cut and ends the line. With index 0 and length
            // 150, only its first 100 characters are shown, followed by "...".
            if (capture.Length > remaining)
            {
                yield return
                    new Chunk
                    {
                        Text = SolroFen.Utils.StringUtils.CompactWhitespaces(
                            capture.Value.Substring(0, remaining)) + "...",
                        PlainBrush = System.Drawing.Brushes.Red
                    };
                yield break;
            }

            // Match text is drawn in red. The surrounding context is drawn in dim gray.
            yield return
                new Chunk
                {
                    Text = SolroFen.Utils.StringUtils.CompactWhitespaces(capture.Value),
                    PlainBrush = System.Drawing.Brushes.Red
                };

            // The line ends here when the match uses up the budget exactly.
            remaining -= capture.Length;
            if (remaining <= 0)
            {
                yield break;
            }

            // i2 counts the characters of input that follow the match.
            var index = capture.Index + capture.Length;
            var i2 = input.Length - index;
            if (i2 <= 0)
            {
                yield break;
            }

            // With index 50, length 10 and an input of 200 characters, the budget left is 70 and
            // i2 is 140. The tail becomes the 70 characters from position 60 plus "...".
            if (i2 > remaining)
            {
                yield return
                    new Chunk
                    {
                        Text = SolroFen.Utils.StringUtils.CompactWhitespaces(
                            input.Substring(index, remaining)) + "...",
                        PlainBrush = System.Drawing.Brushes.DimGray
                    };
            }
            else
            {
                yield return
                    new Chunk
                    {
                        Text = SolroFen.Utils.StringUtils.CompactWhitespaces(
                            input.Substring(index)),
                        PlainBrush = System.Drawing.Brushes.DimGray
                    };
            }
        }

        #region Menu management

        /// <summary>
        /// Updates the menu items according to the current grid selection
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Not really.")]
        private void updateMenuItems()
        {
            // Single-row commands need a current row. Before any findings arrive, there is none.
            this.openCapturesToolBarButton.Enabled =
                (this.resultsGrid.CurrentRow != null);

            this.openCapturesMenuItem.Enabled =
                (this.resultsGrid.CurrentRow != null);

            this.openSourceToolBarButton.Enabled =
                (this.resultsGrid.CurrentRow != null);

            this.openSourceMenuItem.Enabled =
                (this.resultsGrid.CurrentRow != null);

            // Comparing selected rows needs exactly two selected rows. Any other count disables
            // the command.
            this.compareSelectedCasesToolBarButton.Enabled =
                (this.resultsGrid.SelectedRows.Count == 2);

            this.compareCasesToolBarButton.Enabled =
                (this.resultsGrid.CurrentRow != null);

            this.compareCasesMenuItem.Enabled =
                (this.resultsGrid.CurrentRow != null);
        }

        /// <summary>
        /// Selects the clicked cell and shows the context menu on right click
        /// </summary>
        /// <param name="args">Mouse event data</param>
        private void showContextMenu(MouseEventArgs args)
        {
            // Only a right click over a grid cell opens the menu. Clicks on empty grid space are
            // ignored.
            if (args.Button != MouseButtons.Right)
            {
                return;
            }

            var hit = this.resultsGrid.HitTest(args.X, args.Y);
            if (hit.Type != DataGridViewHitTestType.Cell)
            {
                return;
            }

            // The clicked row becomes current before the menu opens, so its commands act on that
            // row.
            this.resultsGrid.CurrentCell = this.resultsGrid[hit.ColumnIndex, hit.RowIndex];
            this.contextMenu.Show(this.resultsGrid, args.Location);
        }

        #endregion Menu management

        #region Command management

        /// <summary>
        /// Shows all the captures of the current finding
        /// </summary>
        private void openCaptures()
        {
            ScriptHistorySearchFinding finding;
            ScriptHistorySearchCapturesForm resultsForm;

            if (this.resultsGrid.CurrentRow == null)
            {
                return;
            }

            // Grid row indexes equal indexes into findings, because the painting code reads rows
            // the same way.
            finding = this.findings[this.resultsGrid.CurrentRow.Index];
            resultsForm = new ScriptHistorySearchCapturesForm(
                finding.Content,
                finding.Captures);

            // The captures window is modal and is disposed as soon as it closes.
            using (resultsForm)
            {
                resultsForm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the source of the current finding in the editor
        /// </summary>
        private void openSourceFinding()
        {
            // Failures from opening or searching the document are passed to the second callback,
            // which shows the exception message as an error tip.
            Utils.SafeExecutor.DoAction(
                () =>
                {
                    if (this.resultsGrid.CurrentRow == null)
                    {
                        return;
                    }

                    var finding = this.findings[this.resultsGrid.CurrentRow.Index];

                    EnvDTE.Document document = null;
                    // If the script is already open in a frame, that document is reused instead of
                    // opening it again.
                    var frame = EditorService.GetDocumentFrame(finding.FilePath);
                    if (frame != null)
                    {
                        document = ShellUtilities.GetWindow(frame).Document;
                    }

                    // Otherwise the file is opened and the active document is taken as the newly
                    // opened one.
                    if (document == null)
                    {
                        EditorService.OpenDocument(finding.FilePath, null);
                        document = Dte.Instance.ActiveDocument;
                    }

                    // If the finding has captures, the caret is placed at the first occurrence of
                    // the first capture's text, searched from the start of the document.
                    if (finding.Captures.Any())
                    {
                        var textDocument =
                            (TextDocument)
                            document.Object(String.Empty);
                        var current = textDocument.StartPoint.CreateEditPoint();
                        EditPoint end = null;
                        TextRanges ranges = null;
                        if (current.FindPattern(
                            finding.Captures.First().Value,
                            (int)vsFindOptions.vsFindOptionsFromStart,
                            ref end,
                            ref ranges))
                        {
                            // The caret moves to the match line and offset without extending the
                            // selection.
                            textDocument.Selection.MoveToLineAndOffset(
                                current.Line,
                                current.LineCharOffset,
                                false);
                        }
                    }

                    // The document window is activated whether or not a match was found.
                    document.ActiveWindow.Activate();
                },
                (exc) =>
                {
                    // Errors here use a shorter display value than the compare commands, and the
                    // tip has no close button.
                    TipsController.Instance.PlaceTip(new Tip(exc.Message, TipKind.Error), 2000);
                });
        }

        /// <summary>
        /// Compares the current finding with the contents of the current editor tab
        /// </summary>
        private void openSourceCompareTool()
        {
            Utils.SafeExecutor.DoAction(
                () =>
                {
                    if (this.resultsGrid.CurrentRow == null)
                    {
                        return;
                    }

                    var finding = this.findings[this.resultsGrid.CurrentRow.Index];

                    // The ApplicationException messages in this method are written for the user:
                    // the error callback shows them as tip text.
                    var currentTab = ScriptHistoryService.Instance.CurrentEditorTab;
                    if (currentTab == null)
                    {
                        throw new ApplicationException("Please open a tab.");
                    }

                    // The editor text is read from the running document table using the tab's
                    // cookie, so it reflects the open buffer.
                    var rdt = new RunningDocumentTable((IServiceProvider)ServiceCache.ServiceProvider);
                    var content = (string)rdt.GetRunningDocumentContents(currentTab.DocumentCookie);

                    // Empty or whitespace-only editor content is rejected before any temporary
                    // file is created.
                    if (String.IsNullOrEmpty(content) ||
                        content.Trim() == String.Empty)
                    {
                        throw new ApplicationException("Please save changes to file too.");
                    }

                    // GetTempFileName creates an empty file, and AppendAllText then writes the
                    // editor content into it for the compare tool.
                    var scriptFile = Path.GetTempFileName();
                    File.AppendAllText(scriptFile, content);

                    // The finding's file is passed as the first argument and the editor snapshot
                    // as the second.
                    new RunCompareToolCommad(
                        finding.FilePath,
                        scriptFile).Execute();
                },
                (exc) =>
                {
                    var tip = new Tip(exc.Message, TipKind.Error);
                    tip.CloseButton = true;
                    TipsController.Instance.PlaceTip(tip, 30000);
                });
        }

        /// <summary>
        /// Compares the two selected findings
        /// </summary>
        private void openSelectionCompareTool()
        {
            Utils.SafeExecutor.DoAction(
                () =>
                {
                    if (this.resultsGrid.SelectedRows.Count != 2)
                    {
                        return;
                    }

                    // The order of SelectedRows decides which finding is passed to the compare
                    // tool first.
                    var firstFinding = this.findings[this.resultsGrid.SelectedRows[0].Index];
                    var secondFinding = this.findings[this.resultsGrid.SelectedRows[1].Index];

                    new RunCompareToolCommad(
                        firstFinding.FilePath,
                        secondFinding.FilePath).Execute();
                },
                (exc) =>
                {
                    var tip = new Tip(exc.Message, TipKind.Error);
                    tip.CloseButton = true;
                    TipsController.Instance.PlaceTip(tip, 30000);
                });
        }

        /// <summary>
        /// Removes the tab page hosting these results
        /// </summary>
        private void closeResults()
        {
            // The casts assume this control sits directly on a TabPage inside a TabControl. Any
            // other parent throws here.
            var page = (TabPage)this.Parent;
            var tabs = (TabControl)page.Parent;
            tabs.TabPages.Remove(page);
            // Disposing the removed page also disposes its child controls, including this one.
            page.Dispose();
        }

        #endregion Command management

        #endregion Methods

        #region Nested types

        /// <summary>
        /// Represents a chunk of colored text in a presentation row
        /// </summary>
        private class Chunk
        {
            /// <summary>
            /// Gets or sets the text for the chunk
            /// </summary>
            public string Text { get; set; }

            /// <summary>
            /// Gets or sets the color for the chunk
            /// </summary>
            public Brush PlainBrush { get; set; }
        }

        #endregion Nested types
    }
}
