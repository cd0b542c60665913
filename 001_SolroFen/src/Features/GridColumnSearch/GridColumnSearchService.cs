using System.Collections.Generic;
using System.Linq;
using SolroFen.Ssms.Editor;
using SolroFen.Statistics;
using SolroFen.Utils;

namespace SolroFen.Features.GridColumnSearch
{
    /// <summary>
    /// Finds columns of the active editor's results grids by name and takes the grid's cursor
    /// to one: the column search window lists the matches as the user types.
    /// </summary>
    public class GridColumnSearchService
    {
        public static readonly GridColumnSearchService Instance = new GridColumnSearchService();

        private GridColumnSearchForm _window;

        private GridColumnSearchService()
        {
        }

        public bool ShowToolWindowAvailable()
        {
            return GridObject.Current != null;
        }

        public void ShowToolWindow()
        {
            if (_window == null || _window.IsDisposed)
                _window = new GridColumnSearchForm(this);
            _window.Show();
            _window.Activate();
            FeatureCounters.Instance.Invoked(SolroFen.Common.Features.Feature.GridColumnsFinder);
        }

        /// <summary>
        /// For each column of every grid whose name holds the pattern (with wildcards * and ?,
        /// ignoring case), its cell in the grid's current row, grid after grid.
        /// </summary>
        public IEnumerable<GridCell> FindColumns(string pattern)
        {
            var editor = EditorObject.Create();
            if (editor == null || string.IsNullOrEmpty(pattern))
                return new GridCell[0];

            var regex = StringUtils.BuildRegex(pattern, false, true);
            return editor.MakeGridsSnapshot()
                .SelectMany(grid => Enumerable.Range(0, grid.ColumnCount)
                    .Where(column => regex.IsMatch(grid.GetColumn(column).Name))
                    .Select(column => new GridCell(grid, grid.CurrentCell != null ? grid.CurrentCell.Row : 0, column)))
                .ToList();
        }

        /// <summary>
        /// Takes the cursor to the cell; a column of a result set without rows has no cell to go to.
        /// </summary>
        public void Locate(GridCell cell)
        {
            if (cell.Row < cell.Grid.RowCount)
                GridCellLocator.NavigateCell(cell);
        }
    }
}
