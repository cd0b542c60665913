using System.Linq;

namespace SolroFen.Ssms.Editor
{
    /// <summary>
    /// Walks the cells of a scope of the editor's results grids, block after block, row by row
    /// or column by column within a block, forward or backward, and wraps around at the end.
    /// </summary>
    public class GridNavigator
    {
        private readonly GridBlock[] _blocks;
        private readonly GridTraverseOrder _order;
        private readonly int _step;
        private long _position;

        /// <summary>
        /// Starts at the scope's first cell, or next to (after or, backward, before) the current
        /// grid's current cell; when that cell is outside the scope, at the first cell forward
        /// and the last backward.
        /// </summary>
        public GridNavigator(EditorObject editor, GridDataScope scope, bool forward, GridTraverseOrder order, StartingPosition startingPosition)
        {
            var grids = editor.MakeGridsSnapshot();
            _blocks = GridBlock.GetBlocks(grids, scope).Where(it => it.IsNonEmpty).ToArray();
            _order = order;
            _step = forward ? 1 : -1;
            TotalCells = _blocks.Sum(it => it.Rows * it.Columns);
            if (TotalCells == 0 || startingPosition == StartingPosition.First)
                return;

            var current = GridObject.GetCurrent(grids).CurrentCell;
            var position = current != null ? Find(current) : -1;
            if (position < 0)
                _position = forward ? 0 : TotalCells - 1;
            else
            {
                _position = position;
                MoveNext();
            }
        }

        public long TotalCells { get; private set; }

        /// <summary>
        /// Null when the scope holds no cell.
        /// </summary>
        public GridCell CurrentCell
        {
            get { return TotalCells > 0 ? CellAt(_position) : null; }
        }

        public void MoveNext()
        {
            _position = (_position + _step + TotalCells) % TotalCells;
        }

        private GridCell CellAt(long position)
        {
            foreach (var block in _blocks)
            {
                var size = block.Rows * block.Columns;
                if (position < size)
                {
                    var rowByRow = _order == GridTraverseOrder.RowByRow;
                    var row = rowByRow ? position / block.Columns : position % block.Rows;
                    var column = rowByRow ? position % block.Columns : position / block.Rows;
                    return new GridCell(block.Grid, block.FirstCell.Row + row, block.FirstCell.Column + (int)column);
                }
                position -= size;
            }
            return null;
        }

        private long Find(GridCell cell)
        {
            long offset = 0;
            foreach (var block in _blocks)
            {
                var row = cell.Row - block.FirstCell.Row;
                var column = cell.Column - block.FirstCell.Column;
                if (block.Grid.IsSameGrid(cell.Grid) && row >= 0 && row < block.Rows && column >= 0 && column < block.Columns)
                    return offset + (_order == GridTraverseOrder.RowByRow ? row * block.Columns + column : column * block.Rows + row);
                offset += block.Rows * block.Columns;
            }
            return -1;
        }
    }
}
