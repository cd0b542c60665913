/*
 * Keeps the objects grid and preview text in step with the lists grid, and wires text-change
 * handlers to the editing controls of chosen cells. When list rows are reset, added or deleted,
 * columnViews.DataArrays is rebuilt from each row's Columns and then rebound once.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace SolroFen.QuickInput
{
    public partial class ListGeneratorForm : Form
    {
        private void listsGrid_ListChanged(object sender, ListChangedEventArgs e)
        {
            // Only structural changes need a rebuild; any other change type returns early.
            switch (e.ListChangedType)
            {
                case ListChangedType.Reset:
                case ListChangedType.ItemAdded:
                case ListChangedType.ItemDeleted:
                    break;

                default:
                    return;
            }

            {
                // Pausing notifications stops a rebind on every Add; ResetBindings below sends one
                // reset once the rebuild is complete.
                columnViews.DataArrays.RaiseListChangedEvents = false;

                columnViews.DataArrays.Clear();

                foreach (var listRow in listRows)
                {
                    columnViews.DataArrays.Add(listRow.Columns);
                }

                columnViews.DataArrays.RaiseListChangedEvents = true;

                columnViews.DataArrays.ResetBindings();
            }

            // With a single list the column is hidden; two or more rows show it.
            listColumn.Visible = listRows.Count > 1;
            objectsGrid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

            RebuildPreviewText();
        }

        private void listsEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (listsGrid.CurrentCell is { OwningColumn: var x } && (x == listNameColumn || x == listTemplateColumn))
            {
                // Removing before adding keeps one subscription if the grid reuses the same
                // editing control.
                listsGrid.EditingControl.TextChanged -= listsEditingControlTextChanged;
                listsGrid.EditingControl.TextChanged += listsEditingControlTextChanged;
            }
        }

        private void objectsEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (objectsGrid.CurrentCell is { OwningColumn: var x } && x == objectNameColumn)
            {
                objectsGrid.EditingControl.TextChanged -= objectsEditingControlTextChanged;
                objectsGrid.EditingControl.TextChanged += objectsEditingControlTextChanged;
            }
        }
    }
}
