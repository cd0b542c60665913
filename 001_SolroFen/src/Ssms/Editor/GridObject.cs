using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Reflection;
using SolroFen.Utils;

namespace SolroFen.Ssms.Editor
{
    /// <summary>
    /// One results grid of a query editor, a grid per result set: its columns, the values its
    /// storage holds (System.Data.SqlTypes values; a NULL is the type's null value), the text it
    /// shows for them, its current cell and its selection. The host offers the grids only through
    /// the script window's internals; they are read here as the DataGridViews the window keeps
    /// in ResultsGridsMember.
    /// </summary>
    public class GridObject
    {
        /// <summary>
        /// The script window's member that holds its results grids. SSMS keeps them under names
        /// this tree does not hold, so under SSMS no grid is found.
        /// </summary>
        private const string ResultsGridsMember = "ResultsGrids";

        private readonly DataGridView _grid;

        private GridObject(EditorObject editorObject, int index, DataGridView grid)
        {
            EditorObject = editorObject;
            Index = index;
            _grid = grid;
        }

        public EditorObject EditorObject { get; private set; }

        /// <summary>
        /// The grid's place in the results pane, from 0.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// The grid control; it belongs to the host's UI thread.
        /// </summary>
        public Control GridControl
        {
            get { return _grid; }
        }

        public long RowCount
        {
            get { return _grid.RowCount; }
        }

        public int ColumnCount
        {
            get { return _grid.ColumnCount; }
        }

        /// <summary>
        /// The cell under the grid's cursor; null in a grid without rows.
        /// </summary>
        public GridCell CurrentCell
        {
            get
            {
                var cell = _grid.CurrentCell;
                return cell != null ? new GridCell(this, cell.RowIndex, cell.ColumnIndex) : null;
            }
        }

        public GridColumn GetColumn(int column)
        {
            return new GridColumn(column, _grid.Columns[column]);
        }

        public object GetValue(long row, int column)
        {
            return _grid[column, (int)row].Value;
        }

        /// <summary>
        /// The text the grid shows in the cell ("NULL" for a NULL).
        /// </summary>
        public string GetDisplayValue(long row, int column)
        {
            return Convert.ToString(_grid[column, (int)row].FormattedValue);
        }

        /// <summary>
        /// The selection as rectangles: from the top-left selected cell not yet covered, a block
        /// grows right, then down while its whole row part is selected. A rectangular selection
        /// is one block; cells picked one by one give a block each.
        /// </summary>
        internal IEnumerable<GridBlock> GetSelectedBlocks()
        {
            var selected = new HashSet<Tuple<int, int>>(_grid.SelectedCells.Cast<DataGridViewCell>().Select(it => Tuple.Create(it.RowIndex, it.ColumnIndex)));
            Func<int, int, bool> isSelected = (row, column) => selected.Contains(Tuple.Create(row, column));
            foreach (var first in selected.OrderBy(it => it.Item1).ThenBy(it => it.Item2).ToList())
            {
                if (!selected.Contains(first))
                    continue;

                var columns = 1;
                while (isSelected(first.Item1, first.Item2 + columns))
                    columns++;
                var rows = 1;
                while (Enumerable.Range(first.Item2, columns).All(column => isSelected(first.Item1 + rows, column)))
                    rows++;

                for (var row = first.Item1; row < first.Item1 + rows; row++)
                    for (var column = first.Item2; column < first.Item2 + columns; column++)
                        selected.Remove(Tuple.Create(row, column));
                yield return new GridBlock(this, first.Item1, first.Item2, rows, columns);
            }
        }

        /// <summary>
        /// Puts the grid's cursor on the cell, which the grid scrolls into view, and selects the
        /// cells (their whole rows with entireRows), nothing else. The grid becomes the results
        /// control's current one, as when the user enters it, so a next search goes on from the
        /// cell; the focus stays where it is, in the search window that asked.
        /// </summary>
        internal void Select(GridCell current, IEnumerable<GridCell> cells, bool entireRows)
        {
            SafeExecutor.DoAction(() => ReflectionUtils.SetNonPublicField(ResultSelection(EditorObject), "grid", _grid), exception => { });
            if (current != null)
                _grid.CurrentCell = _grid[current.Column, (int)current.Row];
            _grid.ClearSelection();
            foreach (var cell in cells)
            {
                if (entireRows)
                    _grid.Rows[(int)cell.Row].Selected = true;
                else
                    _grid[cell.Column, (int)cell.Row].Selected = true;
            }
        }

        /// <summary>
        /// The editor's results grids, in the pane's order; none when the window keeps none.
        /// </summary>
        internal static GridObject[] GetGrids(EditorObject editor)
        {
            var view = ShellUtilities.GetView(editor.WindowFrame);
            var grids = view != null && ReflectionUtils.PropertyExists(view, ResultsGridsMember)
                ? ReflectionUtils.GetProperty<IEnumerable>(view, ResultsGridsMember, null)
                : null;
            return grids != null
                ? grids.OfType<DataGridView>().Select((grid, index) => new GridObject(editor, index, grid)).ToArray()
                : new GridObject[0];
        }

        /// <summary>
        /// The current grid of the active editor; null without an editor or a grid.
        /// </summary>
        public static GridObject Current
        {
            get
            {
                var editor = EditorObject.Create();
                return editor != null ? GetCurrent(editor.MakeGridsSnapshot()) : null;
            }
        }

        /// <summary>
        /// The grid the user last worked in, as the results control keeps it (its
        /// QueryResultSelection, read as GridCellCopyingService reads it), otherwise the first;
        /// null without grids.
        /// </summary>
        internal static GridObject GetCurrent(IEnumerable<GridObject> grids)
        {
            var first = grids.FirstOrDefault();
            var current = first == null ? null : SafeExecutor.DoFunc(() => ReflectionUtils.GetNonPublicField(ResultSelection(first.EditorObject), "grid"), exception => null);
            return grids.FirstOrDefault(it => it._grid == current) ?? first;
        }

        /// <summary>
        /// The editor's results control's QueryResultSelection, whose grid is the current one.
        /// </summary>
        private static object ResultSelection(EditorObject editor)
        {
            return ReflectionUtils.GetNonPublicProperty(ReflectionUtils.GetNonPublicField(ReflectionUtils.GetNonPublicField(
                ShellUtilities.GetView(editor.WindowFrame), "s"), "resultsControl"), "QueryResultSelection", null);
        }

        internal bool IsSameGrid(GridObject other)
        {
            return other != null && other._grid == _grid;
        }
    }
}
