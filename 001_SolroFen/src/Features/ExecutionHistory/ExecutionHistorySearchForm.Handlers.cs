/*
 * Handles the execution history search form's events: keyboard shortcuts, closing, folder filter
 * buttons, tab focus and context menus, and filter option changes. Closing is turned into hiding,
 * so the form object survives and can be shown again; any running search worker is cancelled first
 * and the main window is brought back to the front. Every filter control change goes through
 * SearchPatterns_Changed. Showing the form or selecting the options tab queues focus and
 * select-all on the query box. Searches start through SearchPlans or GetSettingsAndSearch.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolroFen.Settings;
using SolroFen.Utils;
using SolroFen.Win32;

namespace SolroFen.Features.ExecutionHistory {
    public partial class ExecutionHistorySearchForm : Form {

        /// <summary>
        /// Escape calls Close, which the Closing handler turns into a hide; Ctrl+Shift+C clears the
        /// search worker's cache. Any other key matches no case and does nothing.
        /// </summary>
        private void ExecutionHistorySearchForm_KeyDown(object sender, KeyEventArgs e) {
            switch (true) {
                case true when e.KeyCode == Keys.Escape: {
                    this.Close();
                    break;
                }
                case true when e.Control && e.Shift && e.KeyCode == Keys.C: {

                    ExecutionHistorySearchWorker.ClearCache();
                    break;
                }
            }
        }

        private void ExecutionHistorySearchForm_Closing(object sender, System.ComponentModel.CancelEventArgs e) {

            if (ExecutionHistorySearchWorker.InProgress) {

                ExecutionHistorySearchWorker.Cancel();
            }

            // Cancelling the close keeps the form and its control values alive; the Hide call
            // below is what the user sees instead.
            e.Cancel = true;
            this.Hide();

            // After hiding, the main window of Ssms.Dte.Instance is brought to the foreground
            // through its window handle.
            NativeMethods.SetForegroundWindow(Ssms.Dte.Instance.MainWindow.HWnd);

        }

        private void buttonRunSearch_ShowProgress(object sender, EventArgs e) {

            // While a search runs at 40 percent the caption reads "Search (40)"; when no search is
            // in progress it reads "Search (0)".
            this.buttonRunSearch.Text = string.Format("Search ({0})",
                ExecutionHistorySearchWorker.InProgress ? ExecutionHistorySearchWorker.ProgressPercent : 0);
        }

        private void buttonSetUserFilter_Click(object sender, EventArgs e) {

            string selectedFolder = userFilterText.Text;

            // The current filter text is passed in as the starting folder and the choice comes
            // back through ref; a false return leaves the filter text unchanged.
            if (!FileUtils.PromptFolder(ref selectedFolder, "Select folder", false))
                return;


            userFilterText.Text = selectedFolder;
        }

        private void buttonClearUserFilter_Click(object sender, EventArgs e) {
            userFilterText.Text = ExecutionHistorySearchWorker.GetDefaultFolder();
        }

        private void buttonRunSearch_Click(object sender, EventArgs e) {
            SearchPlans();
        }

        private void btnGetSettingsAndSearch_Click(object sender, EventArgs e) {
            GetSettingsAndSearch();
        }

        private void ExecutionHistorySearchForm_VisibleChanged(object sender, EventArgs e) {

            if (this.Visible) {

                tabControl.SelectedTab = tabOptions;

                // BeginInvoke runs focus and select-all after the current event handling finishes,
                // rather than during the visibility change.
                this.BeginInvoke(new Action(() => {
                    comboQueryText.Focus();
                    comboQueryText.SelectAll();
                }));
            }
        }

        private void tabControl_Selected(object sender, TabControlEventArgs e) {

            if (e.TabPage == this.tabOptions) {

                this.BeginInvoke(new Action(() => {
                    comboQueryText.Focus();
                    comboQueryText.SelectAll();
                }));
            }

            // This runs for every tab selection, not only the options tab.
            SearchPatterns_Changed();
        }

        private void tabControl_MouseClick(object sender, MouseEventArgs e) {

            if (e.Button != MouseButtons.Right) {
                return;
            }

            // The value stays -1 when the right-click falls outside every tab header.
            int tabIndex=-1;
            for (int j = 0; j < tabControl.TabCount; j++) {
                Rectangle r = this.tabControl.GetTabRect(j);
                if (r.Contains(e.Location)) {

                    tabIndex = j;
                    break;
                }
            }

            // Only tabs after the first get a context menu; index 0 and clicks outside the headers
            // show nothing.
            if (tabIndex > 0) {

                GetTabContextMenu(tabIndex).Show(tabControl, e.Location);
            }

        }

        private void SaveSettings() {

            // The settings built from the current control values are stored under SettingsKey.
            AppSettings.Instance.Put(SettingsKey, BuildSettings());
        }

        /// <summary>
        /// This handler and the ones below share one effect: any change to case, match mode, date
        /// range, folder part or execution-time limits is pushed through SearchPatterns_Changed.
        /// </summary>
        private void checkMatchCase_CheckedChanged(object sender, EventArgs e) {
            SearchPatterns_Changed();
        }

        private void chkSearchFileNames_CheckedChanged(object sender, EventArgs e) {
            SearchPatterns_Changed();
        }

        private void dateRangeOption_Click(object sender, EventArgs e) {
            SearchPatterns_Changed();
        }

        private void matchMode_CheckedChanged(object sender, EventArgs e) {
            SearchPatterns_Changed();
        }

        private void rdSearchFolderPart_CheckedChanged(object sender, EventArgs e) {
            SearchPatterns_Changed();
        }

        private void chkFilePathsMatchCase_CheckedChanged(object sender, EventArgs e) {
            SearchPatterns_Changed();
        }

        private void rdFilePathsMatchMode_CheckedChanged(object sender, EventArgs e) {
            SearchPatterns_Changed();
        }

        private void checkExecMoreThan_CheckedChanged(object sender, EventArgs e) {
            SearchPatterns_Changed();
        }

        private void checkExecLessThan_CheckedChanged(object sender, EventArgs e) {
            SearchPatterns_Changed();
        }

        private void executionTime_ValueChanged(object sender, EventArgs e) {
            SearchPatterns_Changed();
        }

        private void MinDurationNotApplied(Exception e) {
            numericUpDownExecutionTime.Value = numericUpDownExecutionTime.Value;
        }

        private void MaxDurationNotApplied(Exception e) {
            numericUpDownExecutionTimeMax.Value = numericUpDownExecutionTimeMax.Value;
        }
    }
}
