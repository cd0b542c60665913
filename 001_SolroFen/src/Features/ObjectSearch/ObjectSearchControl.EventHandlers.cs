/*
 * Handlers in this part of the class pass WinForms events from the search box, filters, settings,
 * grid, toolbar and context menu on to helper methods defined elsewhere in the class. Toolbar
 * buttons and menu items that share an action call the same helper, and a boolean argument picks
 * the variant. The worker callback handles only the database worker. On success it may seed the
 * connection selector, and it then starts background work. After any result it updates the warning
 * label and command state.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Features.ObjectSearch.Data;
using SolroFen.Features.ObjectSearch.Workers;

namespace SolroFen.Features.ObjectSearch
{
    public partial class ObjectSearchControl : UserControl
    {
        #region Event handlers

        private bool FilterPredicate(object item)
        {
            // The cast throws if the view ever holds an item that is not an ObjectInfo.
            return IsObjectVisible((ObjectInfo)item);
        }

        private void SearchOptions_Changed(object sender, EventArgs e)
        {
            UpdateSearch(false, false);
        }

        private void ButtonClearSearch_Click(object sender, EventArgs e)
        {
            ClearSearchText();
        }

        private void FilterOptions_Changed(object sender, EventArgs e)
        {
            ApplyFilterOptions();
        }

        private void SettingsChanged(object sender, EventArgs e)
        {
            // Settings are applied before InitializeContent so that the rebuilt content uses the
            // new values. The handler below repeats the same two steps in the same order.
            ApplyAppSettings(dataController);
            InitializeContent();
        }

        private void AppSettingsChanged(object sender, EventArgs e)
        {
            ApplyAppSettings(dataController);
            InitializeContent();
        }

        private void ButtonRefresh_Click(object sender, EventArgs e)
        {
            RefreshData();
        }

        private void Grid_SelectionChanged(object sender, EventArgs e)
        {
            // The enabled state of commands depends on the current grid selection, so it is
            // recomputed on every selection change.
            UpdateCommandsState();
        }

        private void Grid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            OnGridCellDoubleClick(e);
        }

        #region ToolStrip

        private void ButtonLocate_Click(object sender, EventArgs e)
        {
            LocateSelectedObject(false);
        }

        private void ButtonScript_Click(object sender, EventArgs e)
        {
            ScriptSelectedObject();
        }

        private void MenuItemCopy_Click(object sender, EventArgs e)
        {
            CopySelection();
        }

        private void ContextMenu_Opening(object sender, CancelEventArgs e)
        {
            // This runs before the menu is shown, so its items match the selection at the moment
            // of opening.
            UpdateCommandsState();
        }

        private void MenuItemLocate_Click(object sender, EventArgs e)
        {
            LocateSelectedObject(false);
        }

        private void MenuItemLocateAndExpand_Click(object sender, EventArgs e)
        {
            // Same action as the plain locate item, but it passes true instead of false.
            LocateSelectedObject(true);
        }

        private void MenuItemScript_Click(object sender, EventArgs e)
        {
            ScriptSelectedObject();
        }

        private void MenuItemOpenScript_Click(object sender, EventArgs e)
        {
            OpenScriptForSelected(true);
        }

        private void MenuItemOpenScriptForAlter_Click(object sender, EventArgs e)
        {
            // Same call as the item above, with false instead of true.
            OpenScriptForSelected(false);
        }

        private void MenuItemCopyName_Click(object sender, EventArgs e)
        {
            CopyObjectName();
        }

        private void MenuItemCopyUrn_Click(object sender, EventArgs e)
        {
            CopyObjectUrn();
        }

        private void MenuItemSelectAll_Click(object sender, EventArgs e)
        {
            SelectAllRows();
        }

        private void MenuItemExport_Click(object sender, EventArgs e)
        {
            ExportResults();
        }

        private void LabelWarning_Click(object sender, EventArgs e)
        {
            // Passing null is the same value the worker callback passes on success, so clicking
            // the label dismisses the shown warning.
            setWarningLabel(null);
        }

        #endregion

        #region Data grid view

        private bool CanScriptRecord(int rowIndex)
        {
            return ((ObjectInfo)dataController.GetDataRecord(rowIndex)).AllowScript;
        }

        private bool CanScriptRecordToWindow(int rowIndex)
        {
            // Checks the same AllowScript flag as CanScriptRecord, so both commands are enabled
            // for the same rows.
            return ((ObjectInfo)dataController.GetDataRecord(rowIndex)).AllowScript;
        }

        private bool CanScriptRecordForAlter(int rowIndex)
        {
            return ((ObjectInfo)dataController.GetDataRecord(rowIndex)).AllowScriptForAlter;
        }

        private void WhenWorkerChanged_FinishInitializationAndContinue(ChildrenWorker<ObjectInfo> worker, Exception error)
        {
            // Casting to object forces a reference comparison, so callbacks from any other worker
            // are ignored.
            if ((object)worker == (object)this.databaseWorker)
            {
                if (error == null)
                {
                    if (this.databaseWorker.Database == null)
                    {
                        // With no database set, the selector takes the connection of the first
                        // child. If the worker has no children, the connection stays unchanged.
                        var firstObject = worker.Children.FirstOrDefault();

                        if (firstObject != null)
                        {
                            connectionSelectorController.SetConnection(firstObject.Connection);
                        }
                    }

                    // Background workers start only after a successful load, and the array holds
                    // just this one worker.
                    StartBackgrounddWorkers(new DatabaseWorker[] { this.databaseWorker });
                }

                // This runs on both success and failure. A null error goes to the same call that
                // the label click uses.
                setWarningLabel(error);

                UpdateCommandsState();
            }
        }

        private string AggregateCellContent(IGrouping<int, DataGridViewCell> e)
        {
            // Joins the text of the cells in one group with commas, for example "a", "b", "c"
            // becomes "a,b,c".
            return e.Select(GetCellText).Aggregate((x, y) => x + "," + y);
        }

        private string AggregateCellContentWithTabs(IGrouping<int, DataGridViewCell> e)
        {
            // Tab-separated form of the same join, for example "a\tb\tc".
            return e.Select(GetCellText).Aggregate((x, y) => x + "\t" + y);
        }

        #endregion
        #endregion
    }
}
