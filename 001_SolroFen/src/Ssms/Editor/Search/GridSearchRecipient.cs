/*
 * Passes grid search matches to a consumer chosen by the caller, which also gets a busy message
 * and an abort button from the shared base. The find-all recipient adds each match to a pending
 * list under a lock. A Windows Forms timer then moves each batch into a results tab, which it
 * creates on the first batch. OnComplete stops the timer and does a last flush. The find-next
 * recipient moves the grid to the matched cell instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Utils;

namespace SolroFen.Ssms.Editor.Search
{
    public abstract class GridSearchRecipient
    {
        public abstract void OnMatch(GridSearchFinding finding);
        public abstract void OnComplete();

        public string BusyMessage { get; private set; }
        public Button AbortButton { get; private set; }

        protected GridSearchRecipient(string busyMessage, Button abortButton)
        {
            AbortButton = abortButton;
            BusyMessage = busyMessage;
        }
    }

    public class GridSearchFindAllRecipient : GridSearchRecipient
    {
        /// <summary>
        /// Static, so numbering is shared across instances and each created tab gets a distinct
        /// name; it advances only when a tab is created.
        /// </summary>
        private static int newTabIndex;

        private readonly Timer ssvTimer;
        private readonly List<GridSearchFinding> findings;
        private readonly object lockHandle = new object();
        /// <summary>
        /// Running total of matches, unlike findings, which is emptied at each flush.
        /// </summary>
        private long nrOfFindings;

        public TabControl Parent { get; private set; }
        public TabPage Tab { get; private set; }

        /// <summary>
        /// The matches go to a new results tab of parent, in batches every flushInterval
        /// milliseconds.
        /// </summary>
        public GridSearchFindAllRecipient(string busyMessage, Button abortButton, TabControl parent, int flushInterval)
            : base(busyMessage, abortButton)
        {
            Parent = parent;
            findings = new List<GridSearchFinding>();
            ssvTimer = new Timer { Interval = flushInterval };
            ssvTimer.Tick += OnTimerTick;
            ssvTimer.Start();
        }

        public override void OnMatch(GridSearchFinding finding)
        {
            // The lock keeps the list and count consistent against a flush that takes the batch at
            // the same moment.
            lock (lockHandle)
            {
                findings.Add(finding);
                nrOfFindings++;
            }
        }

        public override void OnComplete()
        {
            // Disposing the timer first makes the next flush the last one before the results
            // control is told the search ended.
            ssvTimer.Dispose();

            FlushFindings();

            if (Tab != null)
                ((GridSearchResultsControl)Tab.Controls[0]).OnComplete();
        }

        private void FlushFindings()
        {
            // Starts empty so that nothing below runs when no matches are pending.
            var copy = new GridSearchFinding[] { };

            lock (lockHandle)
            {
                if (findings.Any())
                {
                    // The batch is copied and cleared under the lock, and the UI work runs after
                    // the lock is released.
                    copy = findings.ToArray();
                    findings.Clear();
                }
            }

            if (copy.Any())
            {
                // The tab is created only when a batch has matches, so a search with no matches
                // adds no tab.
                if (Tab == null)
                {
                    Tab = new TabPage
                    {
                        Name = string.Format("Find{0}", ++newTabIndex)
                    };

                    var results = new GridSearchResultsControl { Dock = DockStyle.Fill };
                    Tab.Controls.Add(results);

                    Parent.TabPages.Add(Tab);

                    Parent.SelectedTab = Tab;
                }

                // The results control is the only control added to the tab, hence index 0.
                var resultView = ((GridSearchResultsControl)Tab.Controls[0]);

                resultView.AcceptFindings(copy);

                // The title shows the running total, so batches of 3 then 2 give "(5)".
                Tab.Text = StringUtils.AddSubTitle(Tab.Name, string.Format("({0})", this.nrOfFindings));
            }
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            FlushFindings();
        }
    }

    public class GridSearchFindNextRecipient : GridSearchRecipient
    {
        public GridSearchFindNextRecipient(string busyMessage, Button abortButton) : base(busyMessage, abortButton) {}

        public override void OnMatch(GridSearchFinding finding)
        {
            ((ISynchronizeInvoke)finding.Cell.Grid.GridControl).Invoke(new Action(() =>
            {
                GridCellLocator.NavigateCell(finding.Cell);
            }), null);

        }

        public override void OnComplete() { }
    }
}
