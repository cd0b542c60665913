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
        /// <summary>
        /// Option changes, the refresh timer and the scope option all funnel into the same method.
        /// </summary>
        private void OnCurrentOptionsChanged(object sender, EventArgs e)
        {
            JMTME6wxP2();
        }

        private void OnOpenFilesClick(object sender, EventArgs e)
        {
            rrFMQ7NcCv();
        }

        private void OnRefreshTimerTick(object sender, EventArgs e)
        {
            JMTME6wxP2();
        }

        private void OnScopeOptionClick(object sender, EventArgs e)
        {
            JMTME6wxP2();
        }

        private void OnSelectDefaultClick(object sender, EventArgs e)
        {
            CaMM3kRd9B();
        }

        private void OnBrowseClick(object sender, EventArgs e)
        {
            FjaMK1DDeC();
        }

        private void OnFileGridCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // The row is read lazily so only the clicked column's branch resolves it; it yields
            // null when the row is not bound to an OutputFile, and the called methods receive that
            // null.
            if (e.RowIndex < 0)
            {
                return;
            }

            Func<OutputFile> getOutputFile = () => ((DataGridView)sender).Rows[e.RowIndex].DataBoundItem as OutputFile;

            // Column indexes are compared against the designer columns, so reordering columns by
            // index would not change which action runs; clicks on other cells, including header
            // row clicks, do nothing here.
            if (fcLQ9tGk7s.Index == e.ColumnIndex)
            {
                cQlEit4WuG9xV3jrPeYP(getOutputFile());
                return;
            }

            if (GArQN8CgIK.Index == e.ColumnIndex)
            {
                uvm5314WSAogglvgHkCw(getOutputFile());
            }
        }

        private void OnActionButtonClick(object sender, EventArgs e)
        {
            QOZM4ZlKKc();
        }

        private void OnSecondaryActionButtonClick(object sender, EventArgs e)
        {
            yKKMGakFqq();
        }
    }
}
