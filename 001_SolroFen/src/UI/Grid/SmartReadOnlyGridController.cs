using System.ComponentModel;
using System.Windows.Forms;
using SolroFen.UI.Grid.Lists;

namespace SolroFen.UI.Grid
{
    /// <summary>
    /// A SmartGridController whose records cannot be edited: only the filter row takes input. A
    /// grid without columns gets one text column per property of the list.
    /// </summary>
    public class SmartReadOnlyGridController : SmartGridController
    {
        private readonly DataGridView _grid;

        public SmartReadOnlyGridController(DataGridView grid, IEasyList sourceList)
            : base(AddColumns(grid, sourceList), sourceList)
        {
            _grid = grid;
            _grid.CellBeginEdit += (sender, e) => e.Cancel |= e.RowIndex > 0;
        }

        /// <summary>
        /// Puts the caret into the column's cell of the filter row, so that typing filters.
        /// </summary>
        public void BeginEditAutoFilterCell(string columnName)
        {
            var column = _grid.Columns[columnName];
            if (column == null || _grid.RowCount == 0)
                return;

            _grid.CurrentCell = _grid.Rows[0].Cells[column.Index];
            _grid.BeginEdit(true);
        }

        private static DataGridView AddColumns(DataGridView grid, IEasyList sourceList)
        {
            if (grid.Columns.Count == 0)
            {
                foreach (PropertyDescriptor property in sourceList.GetProperties())
                {
                    grid.Columns.Add(new DataGridViewTextBoxColumn
                    {
                        Name = property.Name,
                        DataPropertyName = property.Name,
                        HeaderText = property.DisplayName
                    });
                }
            }

            return grid;
        }
    }
}
