/*
 * Event handlers for the script history search form: keys, tab switching, folder picking and
 * filter changes feed into Search, Copy and UpdateUi. Every filter control's change event calls
 * UpdateUi, so UpdateUi is expected to re-derive control state from the current control values.
 * Closing never disposes the form: it cancels any running ScriptHistorySearchWorker job, hides the
 * form and hands focus back to the main window from Ssms.Dte.Instance. Showing the form again goes
 * back to the search tab and selects the pattern text, so a new search can be typed at once.
 */
using SolroFen.Settings;
using SolroFen.Utils;
using SolroFen.Win32;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolroFen.Features.EditorContentHistory
{
    public partial class ScriptHistorySearchForm : Form
    {
        /// <summary>
        /// Escape and Ctrl+Shift+C are tested separately, so a key event can reach both checks;
        /// Close ends up in the Closing handler below, which only hides the form.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScriptHistorySearchForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
            }

            if (e.Control && e.Shift && e.KeyCode == Keys.C)
            {
                Copy();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScriptHistorySearchForm_Closing(object sender, CancelEventArgs e)
        {
            // A background search is cancelled before hiding, so it does not keep running while
            // the form is not visible.
            if (ScriptHistorySearchWorker.InProgress)
            {
                ScriptHistorySearchWorker.Cancel();
            }
            // Cancelling the close keeps the form instance and its control values alive for the
            // next time it is shown.
            e.Cancel = true;
            Hide();
            NativeMethods.SetForegroundWindow(Ssms.Dte.Instance.MainWindow.HWnd);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void progressTimer_Tick(object sender, EventArgs e)
        {
            // Shows the worker's FilesProcessed count while a job runs and 0 otherwise; for
            // example, 120 processed files gives "Saving ...120".
            lblProgress.Text = "Saving ..." + (ScriptHistorySearchWorker.InProgress ? ScriptHistorySearchWorker.FilesProcessed : 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnSelectSearchFolder_Click(object sender, EventArgs e)
        {
            string text = cbSearchFolder.Text;
            // A false result from the prompt leaves the combo box text as it was; assigning a new
            // folder raises TextChanged, which calls UpdateUi.
            if (!FileUtils.PromptFolder(ref text, "Scripts Folder (CSV:*,-bin)", false))
            {
                return;
            }
            cbSearchFolder.Text = text;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbSearchFolder_TextChanged(object sender, EventArgs e)
        {
            UpdateUi();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void btnSearch_Click(object sender, EventArgs e)
        {
            Search();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tabControl_Selected(object sender, TabControlEventArgs e)
        {
            if (e.TabPage == tabPage)
            {
                // Focusing the pattern box and selecting all its text lets a new pattern replace
                // the old one as the user types.
                Invoke(new Action(() =>
                {
                    cbSearchPattern.Focus();
                    cbSearchPattern.SelectAll();
                }));
            }
            UpdateUi();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tabControl_OnRightClick(object sender, MouseEventArgs e)
        {
            // Stays -1 when the click is not inside any tab header.
            int index = -1;
            for (int i = 0; i < tabControl.TabCount; i++)
            {
                var rect = tabControl.GetTabRect(i);
                if (rect.Contains(e.Location))
                {
                    index = i;
                    break;
                }
            }

            // Only tabs after the first get a context menu: index 0 fails the test, and so does -1
            // from a click outside the headers.
            if (index > 0 && e.Button == MouseButtons.Right)
            {
                GetTabContextMenu(index).Show(tabControl, e.Location);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ScriptHistorySearchForm_VisibleChanged(object sender, EventArgs eventArgs)
        {
            if (!Visible)
            {
                return;
            }

            // Each time the form becomes visible it returns to the search tab, whichever tab was
            // selected before it was hidden.
            tabControl.SelectedTab = tabPage;
            Invoke(new Action(() =>
            {
                cbSearchPattern.Focus();
                cbSearchPattern.SelectAll();
            }));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Save()
        {
            // Stores the settings built from the current controls under the "ScriptHistorySearch"
            // key.
            AppSettings.Instance.Put<ScriptHictorySearchSettings>("ScriptHistorySearch", BuildSettings());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void numericMinSize_ValueChanged(object sender, EventArgs e)
        {
            UpdateUi();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void numericMaxSize_ValueChanged(object sender, EventArgs e)
        {
            UpdateUi();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void chkMinSize_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUi();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void chkMaxSize_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUi();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbTimeSpanAdaptive_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUi();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbTimeSpanSimple_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUi();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbTimeSpanAdvanced_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUi();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void chkMatchCase_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUi();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rbSearchMethod_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUi();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void chkActiveOnlyFullPath_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUi();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbDateRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateUi();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void cbTargetFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateUi();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void numericMinSize_Error(Exception ex)
        {
            // After an error the control's value falls back to its Minimum, so the value stays
            // inside the control's range.
            numericMinSize.Value = numericMinSize.Minimum;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void numericMaxSize_Error(Exception ex)
        {
            numericMaxSize.Value = numericMaxSize.Minimum;
        }
    }
}
