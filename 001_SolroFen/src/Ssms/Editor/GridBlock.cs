using System.Collections.Generic;
using System.Linq;

namespace SolroFen.Ssms.Editor
{
    /// <summary>
    /// A rectangle of cells of one results grid: Rows rows from FirstCell's row, Columns columns
    /// from its column.
    /// </summary>
    public class GridBlock
    {
        public GridBlock(GridObject grid, long row, int column, long rows, int columns)
        {
            Grid = grid;
            FirstCell = new GridCell(grid, row, column);
            Rows = rows;
            Columns = columns;
        }

        public GridObject Grid { get; private set; }

        public GridCell FirstCell { get; private set; }

        public GridCell LastCell
        {
            get { return new GridCell(Grid, FirstCell.Row + Rows - 1, FirstCell.Column + Columns - 1); }
        }

        public long Rows { get; private set; }

        public int Columns { get; private set; }

        public bool IsNonEmpty
        {
            get { return Rows > 0 && Columns > 0; }
        }

        public IEnumerable<long> GetRows()
        {
            for (var row = FirstCell.Row; row < FirstCell.Row + Rows; row++)
                yield return row;
        }

        public IEnumerable<int> GetColumns()
        {
            return Enumerable.Range(FirstCell.Column, Columns);
        }

        /// <summary>
        /// The cells of the scope: the whole current grid, its selection (a block per
        /// rectangle), or every grid whole.
        /// </summary>
        public static IEnumerable<GridBlock> GetBlocks(GridObject[] grids, GridDataScope scope)
        {
            if (scope == GridDataScope.AllGrids)
                return grids.Select(Whole).ToList();

            var current = GridObject.GetCurrent(grids);
            if (current == null)
                return new GridBlock[0];
            return scope == GridDataScope.CurrentGrid ? new[] { Whole(current) } : current.GetSelectedBlocks().ToList();
        }

        private static GridBlock Whole(GridObject grid)
        {
            return new GridBlock(grid, 0, 0, grid.RowCount, grid.ColumnCount);
        }
    }
}
