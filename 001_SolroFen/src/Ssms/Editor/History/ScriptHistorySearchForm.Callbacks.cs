/*
 * Finishes a script history search and handles closing of result tabs. On completion, the callback
 * closes out the active results recipient, restores the title and search button text, disposes the
 * progress timer, refreshes controls, then shows any error. The tab handler removes and disposes
 * the tab at its stored index, and disables that tab's context menu while it holds the current
 * search's results.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using SolroFen.Ssms.Editor.History;
using SolroFen.UI;
using SolroFen.Utils;
using Timer = System.Timers.Timer;

namespace SolroFen.Ssms.Editor.History
{
    public partial class ScriptHistorySearchForm : Form
    {
        private sealed partial class SearchCallbacks
        {
            public void OnSearchCompleted(Exception exception)
            {
                form.searchResults.OnComplete();
                // Clearing this marks no search as active, which lets ContextMenuOpening enable
                // the menu again.
                form.searchResults = null;
                form.Text = StringUtils.RemoveSubTitle(form.Text, "");
                form.btSearch.Text = findButtonOriginalText;
                form._progressTimer.Dispose();
                form.UpdateControlsState();
                if (exception != null)
                {
                    MessageForm.Show(form, exception.Message, "");
                }
            }
        }

        private sealed class TabCloseHandler
        {
            public ScriptHistorySearchForm form;
            public int tabIndex;

            public void RemoveTab(object sender, EventArgs e)
            {
                TabPage tabPage = form.tabControl.TabPages[tabIndex];
                form.tabControl.TabPages.Remove(tabPage);
                tabPage.Dispose();
            }

            public void ContextMenuOpening(object sender, CancelEventArgs e)
            {
                bool enabled = true;
                ScriptHistorySearchRecipient recipient = form.searchResults;
                // IndexOf gives -1 when the recipient's tab is absent, so the menu stays enabled.
                if (recipient != null && form.tabControl.TabPages.IndexOf(recipient.Tab) == tabIndex)
                {
                    enabled = false;
                }
                ((ContextMenuStrip)sender).Enabled = enabled;
            }
        }
    }
}
