/*
 * A window that hides when closed and holds a read-only table. ShowAggregates refills the table
 * with one row per IAggregates, or leaves it empty when given null.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SolroFen.Features.GridAggregates
{
    /// <summary>
    /// The aggregates window: a row per column of the selection. Closing it only hides it.
    /// </summary>
    public class GridAggregatesForm : Form
    {
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false
        };

        public GridAggregatesForm()
        {
            Text = "Grid Aggregates";
            Size = new Size(900, 200);
            ShowInTaskbar = false;
            Icon = Properties.Resources.MainIcon;
            // The header order must match the cell order ShowAggregates builds: the name, the two
            // counts, then the nine aggregate values.
            foreach (var header in new[] { "Column", "Count", "NULLs", "Distinct", "Min", "Max", "Sum", "Avg", "Min Length", "Max Length", "Sum Length", "Avg Length" })
                grid.Columns.Add(header, header);
            Controls.Add(grid);
            FormClosing += (sender, e) =>
            {
                // Cancelling the close keeps the form alive, so the same instance can be shown
                // again.
                e.Cancel = true;
                Hide();
            };
        }

        /// <summary>
        /// Null: the selection has too many cells.
        /// </summary>
        public void ShowAggregates(IAggregates[] aggregates)
        {
            grid.Rows.Clear();
            // Null means the selection had too many cells; the title says so, and it is then
            // treated as no rows.
            Text = aggregates == null ? "Grid Aggregates - the selection has too many cells" : "Grid Aggregates";
            foreach (var it in aggregates ?? new IAggregates[0])
                grid.Rows.Add(new object[] { it.ColumnName, it.Count, it.NullsCount }
                    .Concat(new[] { it.DistinctCount, it.Min, it.Max, it.Sum, it.Avg, it.DataLengthMin, it.DataLengthMax, it.DataLengthSum, it.DataLengthAvg }
                        .Select(value => value != null ? value.DisplayValue : string.Empty)).ToArray());
        }
    }
}
