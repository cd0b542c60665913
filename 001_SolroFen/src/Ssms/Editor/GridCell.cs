namespace SolroFen.Ssms.Editor
{
    /// <summary>
    /// A cell of a results grid: two cells are equal when they are the same cell of the same
    /// grid.
    /// </summary>
    public class GridCell
    {
        public GridCell(GridObject grid, long row, int column)
        {
            Grid = grid;
            Row = row;
            Column = column;
        }

        public GridObject Grid { get; private set; }

        public long Row { get; private set; }

        public int Column { get; private set; }

        public object GetValue()
        {
            return Grid.GetValue(Row, Column);
        }

        public string GetDisplayValue()
        {
            return Grid.GetDisplayValue(Row, Column);
        }

        public string GetColumnName()
        {
            return Grid.GetColumn(Column).Name;
        }

        public override bool Equals(object obj)
        {
            var other = obj as GridCell;
            return other != null && other.Row == Row && other.Column == Column && Grid.IsSameGrid(other.Grid);
        }

        public override int GetHashCode()
        {
            return Row.GetHashCode() ^ Column;
        }
    }
}
