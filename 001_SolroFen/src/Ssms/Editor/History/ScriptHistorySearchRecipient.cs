/*
 * Buffers search findings behind a lock and, on each tick of a Windows Forms timer, moves them
 * onto a results tab in the parent TabControl. The tab is created on the first flush that has
 * findings. OnComplete ends the run: it stops the timer, flushes what remains and notifies the
 * results control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Utils;

namespace SolroFen.Ssms.Editor.History
{
    public class ScriptHistorySearchRecipient
    {
        /// <summary>
        /// Shared by all instances and incremented each time a new tab is created.
        /// </summary>
        private static int sTabCounter;
        private readonly Timer mFlushTimer;
        private readonly List<ScriptHistorySearchFinding> mFindings;
        /// <summary>
        /// Guards mFindings, which OnMatch appends to and Flush empties.
        /// </summary>
        private readonly object mLock;
        private int mTotalMatches;
        private TabControl mParent;
        private TabPage mTab;

        public TabControl Parent
        {
            get
            {
                return this.mParent;
            }
            private set
            {
                this.mParent = value;
            }
        }

        public TabPage Tab
        {
            get
            {
                return this.mTab;
            }
            private set
            {
                this.mTab = value;
            }
        }

        /// <summary>
        /// flushInterval is in milliseconds. The timer starts at once.
        /// </summary>
        public ScriptHistorySearchRecipient(TabControl parent, int flushInterval)
        {
            this.mFindings = new List<ScriptHistorySearchFinding>();
            this.mLock = new object();
            this.Parent = parent;
            this.Tab = null;
            Timer timer = new Timer();
            timer.Interval = flushInterval;
            timer.Enabled = true;
            this.mFlushTimer = timer;
            this.mFlushTimer.Tick += new EventHandler(this.FlushTimer_Tick);
        }

        public void OnMatch(ScriptHistorySearchFinding finding)
        {
            lock (this.mLock)
            {
                this.mFindings.Add(finding);
            }

            // Running total across all flushes, shown in the tab title.
            ++this.mTotalMatches;
        }

        public void OnComplete()
        {
            // Disposing the timer first stops further ticks, so the Flush below is the last one.
            this.mFlushTimer.Dispose();
            this.Flush();
            if (this.Tab != null)
                ((ScriptHistorySearchResultsControl)this.Tab.Controls[0]).OnComplete();
        }

        private void Flush()
        {
            ScriptHistorySearchFinding[] array;
            lock (this.mLock)
            {
                // Copying and clearing under the lock keeps the lock out of the UI work. Findings
                // added after this point wait for the next flush.
                array = this.mFindings.ToArray();
                this.mFindings.Clear();
            }
            if (!array.Any<ScriptHistorySearchFinding>())
                return;
            if (this.Tab == null)
            {
                this.Tab = new TabPage();
                this.Tab.Name = string.Format("Search Tab", (object)(sTabCounter = sTabCounter + 1));
                ScriptHistorySearchResultsControl resultsControl = new ScriptHistorySearchResultsControl();
                resultsControl.Dock = DockStyle.Fill;
                this.Tab.Controls.Add((Control)resultsControl);
                this.Parent.TabPages.Add(this.Tab);
                this.Parent.SelectedTab = this.Tab;
            }
            ((ScriptHistorySearchResultsControl)this.Tab.Controls[0]).AcceptFindings(array);
            // For example, batches of 3 and then 2 findings give a title showing 5 matches.
            this.Tab.Text = StringUtils.AddSubTitle(this.Tab.Name, string.Format("{0} matches", (object)this.mTotalMatches));
        }

        private void FlushTimer_Tick(object sender, EventArgs e)
        {
            this.Flush();
        }
    }
}
