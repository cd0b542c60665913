using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SolroFen.UI
{
    /// <summary>
    /// A picker of recent items in two columns: the chosen item (double-click, Enter or the action
    /// button) is handed to the action and the picker closes.
    /// </summary>
    public class RecentItemsLauncher<T> : Form
    {
        private readonly ListView itemsList;
        private readonly Action<T> action;

        protected RecentItemsLauncher(string title, string actionText, string firstColumn, int firstWidth, string secondColumn,
            IEnumerable<T> items, Func<T, string[]> row, Action<T> action)
        {
            this.action = action;
            Text = title;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(520, 360);

            itemsList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            itemsList.Columns.Add(firstColumn, firstWidth);
            // The two columns always total 480 pixels: a firstWidth of 180 leaves 300 for the
            // second.
            itemsList.Columns.Add(secondColumn, 480 - firstWidth);
            itemsList.Items.AddRange(items.Select(it => new ListViewItem(row(it)) { Tag = it }).ToArray());
            // Preselecting the first row lets Enter run it at once; an empty list leaves nothing
            // selected.
            if (itemsList.Items.Count > 0)
                itemsList.Items[0].Selected = true;
            itemsList.ItemActivate += (sender, e) => RunSelected();

            var actionButton = new Button { Text = actionText, Dock = DockStyle.Right };
            actionButton.Click += (sender, e) => RunSelected();
            var cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            // Of two right-docked buttons, the one added last sits furthest right, so Cancel ends
            // up right of the action button.
            buttons.Controls.Add(actionButton);
            buttons.Controls.Add(cancelButton);

            // The list is added before the panel, so the panel docks first and the list fills only
            // what is left.
            Controls.Add(itemsList);
            Controls.Add(buttons);
            CancelButton = cancelButton;
        }

        public IEnumerable<T> Items
        {
            get { return itemsList.Items.Cast<ListViewItem>().Select(it => (T)it.Tag); }
        }

        private void RunSelected()
        {
            // With no selection nothing runs and the picker stays open.
            if (itemsList.SelectedItems.Count == 0)
                return;

            // This is set before the action runs; when the picker is shown modally, it closes once
            // this handler returns.
            DialogResult = DialogResult.OK;
            action((T)itemsList.SelectedItems[0].Tag);
        }
    }
}
