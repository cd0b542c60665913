using System.Linq;
using System.Collections.Generic;

namespace SolroFen.Ssms.Editor
{
    /// <summary>
    /// Shows cells found in the results grids: the cursor goes to the cell, or the cells are
    /// selected.
    /// </summary>
    public static class GridCellLocator
    {
        public static void NavigateCell(GridCell cell)
        {
            cell.Grid.Select(cell, new[] { cell }, false);
        }

        /// <summary>
        /// In each grid that holds some of the cells, selects them (their whole rows with
        /// entireRows), with the cursor on the first.
        /// </summary>
        public static void SelectCells(IEnumerable<GridCell> cells, bool entireRows)
        {
            foreach (var gridCells in cells.GroupBy(it => it.Grid.GridControl))
                gridCells.First().Grid.Select(gridCells.First(), gridCells, entireRows);
        }
    }
}
