/*
 * Routes the control's UI events to methods in other parts of the same partial class. The
 * options-changed, scope-option and refresh-timer handlers all just call UpdateUI. A grid cell
 * click acts only on the file-path or delete column, passing the row's bound OutputFile to the
 * open or delete routine.
 */
using System;
using System.Windows.Forms;
using SolroFen.Ssms.Editor;
using SolroFen.Statistics;
using SolroFen.Utils;
using SolroFen.Properties;

namespace SolroFen.Features.GridScripting
{
    public partial class LauncherControl: UserControl
    {
        private void OnCurrentOptionsChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void OnOpenFilesClick(object sender, EventArgs e)
        {
            OpenFiles();
        }

        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void OnScopeOptionClick(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void OnSelectDefaultClick(object sender, EventArgs e)
        {
            SetCurrentAsDefault();
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
            BrowseOutputFile();
        }

        private void OnFileGridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header report a RowIndex of -1, which would be out of range for
            // Rows, so they are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            // The lookup is deferred until a matching column is found, and the "as" cast yields
            // null when the bound item is not an OutputFile.
            Func<OutputFile> getOutputFile = () => ((DataGridView)sender).Rows[e.RowIndex].DataBoundItem as OutputFile;

            if (filePathColumn.Index == e.ColumnIndex)
            {
                OpenOutputFile(getOutputFile());
                return;
            }

            if (deleteColumn.Index == e.ColumnIndex)
            {
                DeleteOutputFile(getOutputFile());
            }
        }

        private void OnActionButtonClick(object sender, EventArgs e)
        {
            RunOrCancelScripting();
        }

        private void OnSecondaryActionButtonClick(object sender, EventArgs e)
        {
            yKKMGakFqq();
        }
    }
}
