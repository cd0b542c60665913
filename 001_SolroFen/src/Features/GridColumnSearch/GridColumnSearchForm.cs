/*
 * A window that hides when closed and relists the service's matching columns on every keystroke.
 * It sends the chosen entry back to the service, which moves the grid cursor to that column.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Ssms.Editor;

namespace SolroFen.Features.GridColumnSearch
{
    /// <summary>
    /// The column search window: the columns matching the typed name; Enter or a double click
    /// goes to the chosen one. Escape hides the window.
    /// </summary>
    public class GridColumnSearchForm : Form
    {
        private readonly GridColumnSearchService service;
        private readonly TextBox patternTextBox = new TextBox { Dock = DockStyle.Top };
        /// <summary>
        /// Items are label and cell pairs; DisplayMember shows the label while the cell stays in
        /// Value.
        /// </summary>
        private readonly ListBox columnsListBox = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Key" };

        public GridColumnSearchForm(GridColumnSearchService service)
        {
            this.service = service;
            Text = "Grid Column Search";
            Size = new Size(360, 400);
            ShowInTaskbar = false;
            // KeyPreview lets the form see Enter, Escape and Down while the text box has focus.
            KeyPreview = true;
            Icon = Properties.Resources.MainIcon;
            Controls.Add(columnsListBox);
            Controls.Add(patternTextBox);
            patternTextBox.TextChanged += (sender, e) => ListColumns();
            columnsListBox.DoubleClick += (sender, e) => LocateChosen();
            KeyDown += (sender, e) =>
            {
                // Down hands focus to the list only when it has items, so the arrow keys can then
                // walk the matches.
                if (e.KeyCode == Keys.Enter)
                    LocateChosen();
                else if (e.KeyCode == Keys.Escape)
                    Hide();
                else if (e.KeyCode == Keys.Down && columnsListBox.Items.Count > 0)
                    columnsListBox.Focus();
            };
            FormClosing += (sender, e) =>
            {
                e.Cancel = true;
                Hide();
            };
        }

        private void ListColumns()
        {
            // The data source is replaced on every change. A label reads like "Id (int, grid 1)",
            // the grid number being the zero-based index plus one.
            columnsListBox.DataSource = service.FindColumns(patternTextBox.Text)
                .Select(it => new KeyValuePair<string, GridCell>(
                    string.Format("{0} ({1}, grid {2})", it.GetColumnName(), it.Grid.GetColumn(it.Column).NativeTypeDisplayName, it.Grid.Index + 1), it))
                .ToList();
        }

        private void LocateChosen()
        {
            // With nothing selected, Enter or a double click does nothing.
            if (columnsListBox.SelectedItem != null)
                service.Locate(((KeyValuePair<string, GridCell>)columnsListBox.SelectedItem).Value);
        }
    }
}
