/*
 * Shows regex search results from query result grids as a virtual-mode list with one tall row per
 * finding, and offers commands on the current finding. AcceptFindings appends batches to foundRows
 * and sets the grid's row count. The paint and row-height handlers then read each row straight
 * from foundRows, so grid row index and list index must stay equal. The toolbar and the context
 * menu call the same action methods, which all act on the grid's current row. The close command is
 * enabled only after OnComplete.
 */
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Properties;
using SolroFen.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace SolroFen.Ssms.Editor.Search
{
    public class GridSearchResultsControl : System.Windows.Forms.UserControl {
        /// <summary>
        /// Sole backing store for the virtual grid, indexed by grid row; items are only appended.
        /// </summary>
        private readonly List<FoundRow> foundRows = new List<FoundRow>();
        /// <summary>
        /// Pixel height of one drawn text line, the font height plus 2, shared by painting and
        /// row-height sizing so drawn lines and row heights agree.
        /// </summary>
        private readonly int cellLineHeight;

        private IContainer components;
        private DataGridViewTextBoxColumn valueColumn;
        private DataGridView dataGridView;
        private ToolStripMenuItem capturesMenuItem;
        private ToolStripMenuItem copyMatchesMenuItem;
        private ToolStripMenuItem copyValueMenuItem;
        private ToolStripMenuItem openInEditorMenuItem;
        private ToolStripMenuItem navigateMenuItem;
        private ToolStripMenuItem closeMenuItem;
        private MenuStrip menuStrip;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem capturesContextMenuItem;
        private ToolStripMenuItem copyMatchesContextMenuItem;
        private ToolStripMenuItem openInEditorContextMenuItem;
        private ToolStripMenuItem copyValueContextMenuItem;
        private ToolStripMenuItem navigateContextMenuItem;
        private ToolStripMenuItem selectMatchesMenuItem;
        private ToolStripMenuItem selectRowsMenuItem;

        /// <summary>
        /// VirtualMode means the grid keeps no cell values of its own: every row's text and height
        /// come from foundRows through the handlers wired here. Toolbar and context items for the
        /// same command share one handler.
        /// </summary>
        public GridSearchResultsControl() {
            this.InitializeComponent();

            this.dataGridView.VirtualMode = true;
            this.dataGridView.MouseDoubleClick += (sender, e) => this.NavigateToCell();

            this.cellLineHeight = this.dataGridView.DefaultCellStyle.Font.Height + 2;
            this.dataGridView.CellPainting += this.dataGridView_CellPainting;
            this.dataGridView.RowHeightInfoNeeded += this.dataGridView_RowHeightInfoNeeded;

            this.copyMatchesMenuItem.Click += (sender, e) => this.CopyMatches();
            this.copyValueMenuItem.Click += (sender, e) => this.CopyValue();
            this.navigateMenuItem.Click += (sender, e) => this.NavigateToCell();
            this.capturesMenuItem.Click += (sender, e) => this.ShowCaptures();
            this.openInEditorMenuItem.Click += (sender, e) => this.OpenInEditor();
            this.selectMatchesMenuItem.Click += (sender, e) => this.SelectMatches(false);
            this.selectRowsMenuItem.Click += (sender, e) => this.SelectMatches(true);

            this.closeMenuItem.Enabled = false;
            this.closeMenuItem.Click += (sender, e) => this.CloseTab();

            this.dataGridView.MouseClick += this.dataGridView_MouseClick;

            this.copyMatchesContextMenuItem.Click += (sender, e) => this.CopyMatches();
            this.copyValueContextMenuItem.Click += (sender, e) => this.CopyValue();
            this.navigateContextMenuItem.Click += (sender, e) => this.NavigateToCell();
            this.capturesContextMenuItem.Click += (sender, e) => this.ShowCaptures();
            this.openInEditorContextMenuItem.Click += (sender, e) => this.OpenInEditor();
        }

        /// <summary>
        /// Can be called repeatedly as batches arrive; each batch extends the existing rows rather
        /// than replacing them.
        /// </summary>
        public void AcceptFindings(IEnumerable<GridSearchFinding> findings) {
            var wasEmpty = !this.foundRows.Any();

            var takeCount = this.foundRows.Count;

            this.foundRows.AddRange(findings.Select(it => new FoundRow(it)));
            this.dataGridView.RowCount = this.foundRows.Count;

            // Forces a height refresh for at most ten of the newly added rows, starting at the old
            // count; with 5 existing rows and 30 added, rows 5 to 14 are refreshed.
            Enumerable.Range(takeCount, Math.Min(10, this.foundRows.Count - takeCount)).ToList()
                .ForEach(it => this.dataGridView.UpdateRowHeightInfo(it, false));

            // Only the first batch moves the current cell to the top, so later batches do not
            // reset the user's selection.
            if (wasEmpty) {
                this.dataGridView.CurrentCell = this.dataGridView[0, 0];
            }
        }

        public void OnComplete() {
            this.closeMenuItem.Enabled = true;
        }

        private void dataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs eventArgs) {
            eventArgs.PaintBackground(eventArgs.CellBounds, true);

            // Rows beyond foundRows only get their background painted.
            if (eventArgs.RowIndex < this.foundRows.Count) {
                var finding = this.foundRows[eventArgs.RowIndex];
                var stringFormat = new StringFormat(StringFormat.GenericTypographic);

                var chunks = new[] { GetHeaderChunks(finding) }
                    .Concat(finding.Captures.Select(capture => GetCaptureChunks(capture, finding.Value)));

                // The index chosen here picks the vertical line; positions within a line come from
                // DrawingUtils.MeasureLocations for the chunk texts from the line's start point.
                chunks.Select((it, index) => new { Chunks = it.ToArray(), Index = index }).ToList().ForEach(chunksRow => {
                    var g = eventArgs.Graphics;
                    var font = eventArgs.CellStyle.Font;
                    var point = new PointF(eventArgs.CellBounds.Left + 2, eventArgs.CellBounds.Top + 2 + chunksRow.Index * this.cellLineHeight);

                    var points = DrawingUtils.MeasureLocations(g, font, point, chunksRow.Chunks, it => it.Text);

                    for (var k = 0; k < points.Count(); k++) {
                        eventArgs.Graphics.DrawString(chunksRow.Chunks[k].Text, eventArgs.CellStyle.Font, chunksRow.Chunks[k].Brush, points[k], stringFormat);
                    }
                });
            }

            eventArgs.Handled = true;
        }

        /// <summary>
        /// Height is a 4 pixel margin plus one line for the header and one per capture. With a 13
        /// pixel font, cellLineHeight is 15, so a row with 3 captures is 4 + 15 * 4 = 64 pixels.
        /// </summary>
        private void dataGridView_RowHeightInfoNeeded(object sender, DataGridViewRowHeightInfoNeededEventArgs eventArgs) {
            if (eventArgs.RowIndex < this.foundRows.Count) {
                eventArgs.Height = 4 + this.cellLineHeight * (this.foundRows[eventArgs.RowIndex].Captures.Count() + 1);
            }
        }

        /// <summary>
        /// A right click first moves the current cell to the clicked cell, so that context menu
        /// commands act on the row under the mouse and not on the previously selected one. Clicks
        /// outside cells show no menu.
        /// </summary>
        private void dataGridView_MouseClick(object sender, MouseEventArgs eventArgs) {
            if (eventArgs.Button != MouseButtons.Right) return;

            var info = this.dataGridView.HitTest(eventArgs.X, eventArgs.Y);
            if (info.Type != DataGridViewHitTestType.Cell) return;

            this.dataGridView.CurrentCell = this.dataGridView[info.ColumnIndex, info.RowIndex];

            this.contextMenuStrip.Show(this.dataGridView, eventArgs.Location);
        }

        /// <summary>
        /// Alternates black and blue chunks; the blue ones carry the 1-based grid number, the
        /// 1-based row number and the column name.
        /// </summary>
        private static IEnumerable<TextChunk> GetHeaderChunks(FoundRow finding) {
            yield return new TextChunk { Text = "", Brush = Brushes.Black };
            yield return new TextChunk { Text = Convert.ToString(finding.Cell.Grid.Index + 1), Brush = Brushes.Blue };
            yield return new TextChunk { Text = "", Brush = Brushes.Black };
            yield return new TextChunk { Text = Convert.ToString(finding.Cell.Row + 1L), Brush = Brushes.Blue };
            yield return new TextChunk { Text = "", Brush = Brushes.Black };
            yield return new TextChunk { Text = finding.ColumnName, Brush = Brushes.Blue };
        }

        /// <summary>
        /// Builds one capture line: the 1-based position and length of the match, then a snippet of
        /// at most 100 characters of the value. At most 20 characters of leading context come
        /// first, then the match cut to the remaining budget, then trailing context filling what is
        /// left.
        /// </summary>
        private static IEnumerable<TextChunk> GetCaptureChunks(Capture capture, string content) {
            yield return new TextChunk { Text = new string(' ', 4), Brush = Brushes.Black };
            yield return new TextChunk { Text = "", Brush = Brushes.Black };
            yield return new TextChunk { Text = Convert.ToString(capture.Index + 1), Brush = Brushes.Blue };
            yield return new TextChunk { Text = "", Brush = Brushes.Black };
            yield return new TextChunk { Text = Convert.ToString(capture.Length), Brush = Brushes.Blue };
            yield return new TextChunk { Text = "", Brush = Brushes.Black };
            yield return new TextChunk { Text = new string(' ', 2), Brush = Brushes.Black };

            var budget = 100;

            // For Index 50 the prefix is characters 30 to 49 and the budget drops to 80. A match
            // of 90 characters then shows only its first 80 and nothing follows.
            if (capture.Index > 20) {
                yield return new TextChunk { Text = "" + StringUtils.CompactWhitespaces(content.Substring(capture.Index - 20, 20)), Brush = Brushes.DimGray };
                budget -= 20;
            }
            else if (capture.Index > 0) {
                yield return new TextChunk { Text = StringUtils.CompactWhitespaces(content.Substring(0, capture.Index)), Brush = Brushes.DimGray };
                budget -= capture.Index;
            }

            // For Index 5 and Length 10 in a 200-character value, the budget is 95 after the
            // prefix and 85 after the match. The tail then starts at 15 and is cut to 85
            // characters.
            if (capture.Length > budget) {
                yield return new TextChunk { Text = StringUtils.CompactWhitespaces(capture.Value.Substring(0, budget)) + "", Brush = Brushes.Red };
                budget = 0;
            }
            else {
                yield return new TextChunk { Text = StringUtils.CompactWhitespaces(capture.Value), Brush = Brushes.Red };
                budget -= capture.Length;
            }

            if (budget <= 0) yield break;

            var tailStart = capture.Index + capture.Length;
            // A match ending at the end of the value has no trailing context.
            if (content.Length - tailStart <= 0) yield break;

            if (content.Length - tailStart > budget) {
                yield return new TextChunk { Text = StringUtils.CompactWhitespaces(content.Substring(tailStart, budget)) + "", Brush = Brushes.DimGray };
            }
            else {
                yield return new TextChunk { Text = StringUtils.CompactWhitespaces(content.Substring(tailStart)), Brush = Brushes.DimGray };
            }
        }

        /// <summary>
        /// Copies every capture of the current row, joined by newlines, then shows a confirmation
        /// tip.
        /// </summary>
        private void CopyMatches() {
            if (this.dataGridView.CurrentRow == null) return;
            var matches = this.foundRows[this.dataGridView.CurrentRow.Index].Captures;
            Clipboard.SetText(matches.Select(it => it.Value).Aggregate((left, right) => left + Environment.NewLine + right));
            TipsController.Instance.PlaceTip(new Tip("", TipKind.Info), 2000);
        }

        private void CopyValue() {
            if (this.dataGridView.CurrentRow == null) return;
            Clipboard.SetText(this.foundRows[this.dataGridView.CurrentRow.Index].Value);
            TipsController.Instance.PlaceTip(new Tip("", TipKind.Info), 2000);
        }

        /// <summary>
        /// Failures are passed to the second delegate, which turns the exception message into an
        /// error tip instead of letting it escape the click handler; OpenInEditor and SelectMatches
        /// follow the same pattern.
        /// </summary>
        private void NavigateToCell() => SafeExecutor.DoAction(() =>
        {
            if (this.dataGridView.CurrentRow != null) {
                GridCellLocator.NavigateCell(this.foundRows[this.dataGridView.CurrentRow.Index].Cell);
            }
        }, (exception) => TipsController.Instance.PlaceTip(new Tip(exception.Message, TipKind.Error), 2000));

        private void ShowCaptures() {
            if (this.dataGridView.CurrentRow == null) return;

            var finding = this.foundRows[this.dataGridView.CurrentRow.Index];
            // The dialog is modal and is disposed as soon as it closes.
            using (var form = new GridSearchCapturesForm(finding.Cell, finding.Value, finding.Captures)) {
                form.ShowDialog();
            }
        }

        private void OpenInEditor() => SafeExecutor.DoAction(() =>
        {
            if (this.dataGridView.CurrentRow != null) {
                var finding = this.foundRows[this.dataGridView.CurrentRow.Index];
                // The script is opened on the connection of the editor that owns the grid where
                // the value was found.
                EditorService.CreateSqlScript(finding.Cell.Grid.EditorObject.Connection, finding.Value);
            }
        }, (exception) => TipsController.Instance.PlaceTip(new Tip(exception.Message, TipKind.Error), 2000));

        /// <summary>
        /// Requires this control to sit directly in a TabPage inside a TabControl, or the casts
        /// throw. Disposing the page also disposes this control.
        /// </summary>
        private void CloseTab() {
            var page = (TabPage)this.Parent;
            var tabControl = (TabControl)page.Parent;
            tabControl.TabPages.Remove(page);
            page.Dispose();
        }

        /// <summary>
        /// Hands every finding's cell to GridCellLocator, either the cells alone or their whole
        /// rows depending on entireRows.
        /// </summary>
        private void SelectMatches(bool entireRows) => SafeExecutor.DoAction(() =>
        {
            if (this.foundRows.Any()) {
                GridCellLocator.SelectCells(this.foundRows.Select(it => it.Cell), entireRows);
            }
        }, (exception) => TipsController.Instance.PlaceTip(new Tip(exception.Message, TipKind.Error), 2000));

        protected override void Dispose(bool disposing) {
            // components owns the context menu, so it is released here together with the control.
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a header-less, read-only grid with a single fill column and single selection,
        /// above which a toolbar mirrors the context menu. The toolbar also carries the
        /// right-aligned close item and the two selection commands.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            var dataGridViewCellStyle = new DataGridViewCellStyle();
            this.dataGridView = new DataGridView();
            this.valueColumn = new DataGridViewTextBoxColumn();
            this.closeMenuItem = new ToolStripMenuItem();
            this.menuStrip = new MenuStrip();
            this.capturesMenuItem = new ToolStripMenuItem();
            this.copyMatchesMenuItem = new ToolStripMenuItem();
            this.openInEditorMenuItem = new ToolStripMenuItem();
            this.copyValueMenuItem = new ToolStripMenuItem();
            this.navigateMenuItem = new ToolStripMenuItem();
            this.selectMatchesMenuItem = new ToolStripMenuItem();
            this.selectRowsMenuItem = new ToolStripMenuItem();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.capturesContextMenuItem = new ToolStripMenuItem();
            this.copyMatchesContextMenuItem = new ToolStripMenuItem();
            this.openInEditorContextMenuItem = new ToolStripMenuItem();
            this.copyValueContextMenuItem = new ToolStripMenuItem();
            this.navigateContextMenuItem = new ToolStripMenuItem();
            ((ISupportInitialize)this.dataGridView).BeginInit();
            this.menuStrip.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            //
            // dataGridView
            //
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.BackgroundColor = SystemColors.Window;
            this.dataGridView.ColumnHeadersVisible = false;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.valueColumn});
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = SystemColors.Window;
            dataGridViewCellStyle.Font = new Font("", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle.SelectionBackColor = Color.SkyBlue;
            dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle;
            this.dataGridView.Dock = DockStyle.Fill;
            this.dataGridView.Location = new Point(0, 24);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.Size = new Size(463, 179);
            this.dataGridView.TabIndex = 2;
            //
            // valueColumn
            //
            this.valueColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.valueColumn.HeaderText = "";
            this.valueColumn.Name = "";
            this.valueColumn.ReadOnly = true;
            //
            // closeMenuItem
            //
            this.closeMenuItem.Alignment = ToolStripItemAlignment.Right;
            this.closeMenuItem.AutoToolTip = true;
            this.closeMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.closeMenuItem.Name = "";
            this.closeMenuItem.Size = new Size(64, 22);
            this.closeMenuItem.Text = "";
            //
            // menuStrip
            //
            this.menuStrip.BackColor = Color.Transparent;
            this.menuStrip.GripMargin = new Padding(1);
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
                this.capturesMenuItem,
                this.openInEditorMenuItem,
                this.copyMatchesMenuItem,
                this.copyValueMenuItem,
                this.navigateMenuItem,
                this.closeMenuItem,
                this.selectMatchesMenuItem,
                this.selectRowsMenuItem});
            this.menuStrip.LayoutStyle = ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = "";
            this.menuStrip.Padding = new Padding(1);
            this.menuStrip.ShowItemToolTips = true;
            this.menuStrip.Size = new Size(463, 24);
            this.menuStrip.TabIndex = 3;
            //
            // capturesMenuItem
            //
            this.capturesMenuItem.AutoToolTip = true;
            this.capturesMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.capturesMenuItem.Image = Properties.Resources.Captures;
            this.capturesMenuItem.Name = "";
            this.capturesMenuItem.Size = new Size(28, 22);
            this.capturesMenuItem.Text = "";
            this.capturesMenuItem.ToolTipText = "";
            //
            // copyMatchesMenuItem
            //
            this.copyMatchesMenuItem.AutoToolTip = true;
            this.copyMatchesMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.copyMatchesMenuItem.Image = Properties.Resources.CopyMatches;
            this.copyMatchesMenuItem.Name = "";
            this.copyMatchesMenuItem.Size = new Size(28, 22);
            this.copyMatchesMenuItem.Text = "";
            this.copyMatchesMenuItem.ToolTipText = "";
            //
            // openInEditorMenuItem
            //
            this.openInEditorMenuItem.AutoToolTip = true;
            this.openInEditorMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.openInEditorMenuItem.Image = Properties.Resources.OpenInEditor;
            this.openInEditorMenuItem.Name = "";
            this.openInEditorMenuItem.Size = new Size(28, 22);
            this.openInEditorMenuItem.Text = "";
            this.openInEditorMenuItem.ToolTipText = "";
            //
            // copyValueMenuItem
            //
            this.copyValueMenuItem.AutoToolTip = true;
            this.copyValueMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.copyValueMenuItem.Image = Properties.Resources.CopyValue;
            this.copyValueMenuItem.Name = "";
            this.copyValueMenuItem.Size = new Size(28, 22);
            this.copyValueMenuItem.Text = "";
            this.copyValueMenuItem.ToolTipText = "";
            //
            // navigateMenuItem
            //
            this.navigateMenuItem.AutoToolTip = true;
            this.navigateMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.navigateMenuItem.Image = Properties.Resources.Navigate;
            this.navigateMenuItem.Name = "";
            this.navigateMenuItem.Size = new Size(28, 22);
            this.navigateMenuItem.Text = "";
            this.navigateMenuItem.ToolTipText = "";
            //
            // selectMatchesMenuItem
            //
            this.selectMatchesMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.selectMatchesMenuItem.Image = Properties.Resources.SelectMatches;
            this.selectMatchesMenuItem.Name = "";
            this.selectMatchesMenuItem.Size = new Size(28, 22);
            this.selectMatchesMenuItem.Text = "";
            this.selectMatchesMenuItem.ToolTipText = "";
            //
            // selectRowsMenuItem
            //
            this.selectRowsMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.selectRowsMenuItem.Image = Properties.Resources.SelectRows;
            this.selectRowsMenuItem.Name = "";
            this.selectRowsMenuItem.Size = new Size(28, 22);
            this.selectRowsMenuItem.Text = "";
            this.selectRowsMenuItem.ToolTipText = "";
            //
            // contextMenuStrip
            //
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.capturesContextMenuItem,
                this.openInEditorContextMenuItem,
                this.copyMatchesContextMenuItem,
                this.copyValueContextMenuItem,
                this.navigateContextMenuItem});
            this.contextMenuStrip.Name = "";
            this.contextMenuStrip.Size = new Size(203, 114);
            //
            // capturesContextMenuItem
            //
            this.capturesContextMenuItem.AutoToolTip = true;
            this.capturesContextMenuItem.Image = Properties.Resources.Captures;
            this.capturesContextMenuItem.Name = "";
            this.capturesContextMenuItem.Size = new Size(202, 22);
            this.capturesContextMenuItem.Text = "";
            this.capturesContextMenuItem.ToolTipText = "";
            //
            // copyMatchesContextMenuItem
            //
            this.copyMatchesContextMenuItem.AutoToolTip = true;
            this.copyMatchesContextMenuItem.Image = Properties.Resources.CopyMatches;
            this.copyMatchesContextMenuItem.Name = "";
            this.copyMatchesContextMenuItem.Size = new Size(202, 22);
            this.copyMatchesContextMenuItem.Text = "";
            this.copyMatchesContextMenuItem.ToolTipText = "";
            //
            // openInEditorContextMenuItem
            //
            this.openInEditorContextMenuItem.AutoToolTip = true;
            this.openInEditorContextMenuItem.Image = Properties.Resources.OpenInEditor;
            this.openInEditorContextMenuItem.Name = "";
            this.openInEditorContextMenuItem.Size = new Size(202, 22);
            this.openInEditorContextMenuItem.Text = "";
            this.openInEditorContextMenuItem.ToolTipText = "";
            //
            // copyValueContextMenuItem
            //
            this.copyValueContextMenuItem.AutoToolTip = true;
            this.copyValueContextMenuItem.Image = Properties.Resources.CopyValue;
            this.copyValueContextMenuItem.Name = "";
            this.copyValueContextMenuItem.Size = new Size(202, 22);
            this.copyValueContextMenuItem.Text = "";
            this.copyValueContextMenuItem.ToolTipText = "";
            //
            // navigateContextMenuItem
            //
            this.navigateContextMenuItem.AutoToolTip = true;
            this.navigateContextMenuItem.Image = Properties.Resources.Navigate;
            this.navigateContextMenuItem.Name = "";
            this.navigateContextMenuItem.Size = new Size(202, 22);
            this.navigateContextMenuItem.Text = "";
            this.navigateContextMenuItem.ToolTipText = "";
            //
            // GridSearchResultsControl
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.menuStrip);
            this.Name = "";
            this.Size = new Size(463, 203);
            ((ISupportInitialize)this.dataGridView).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Snapshot of one finding taken when it arrives, so painting and commands never go back to
        /// the original finding.
        /// </summary>
        private class FoundRow {
            public FoundRow(GridSearchFinding finding) {
                this.Cell = finding.Cell;
                this.ColumnName = finding.Cell.GetColumnName();
                this.Value = finding.Value;
                // The match chain is walked once and stored as an array, because painting and
                // height sizing read Captures many times.
                this.Captures = EnumerateMatches(finding.Match).ToArray();
            }

            public GridCell Cell { get; private set; }

            public string ColumnName { get; private set; }

            public string Value { get; private set; }

            public Capture[] Captures { get; private set; }

            /// <summary>
            /// Yields the first match and then every following match, stopping at the first
            /// unsuccessful one; an unsuccessful first match gives no captures.
            /// </summary>
            private static IEnumerable<Capture> EnumerateMatches(Match match) {
                for (; match.Success; match = match.NextMatch()) {
                    yield return match;
                }
            }
        }

        /// <summary>
        /// One piece of a drawn line: its text and the brush it is drawn with.
        /// </summary>
        private class TextChunk {
            public string Text { get; set; }

            public Brush Brush { get; set; }
        }
    }
}
