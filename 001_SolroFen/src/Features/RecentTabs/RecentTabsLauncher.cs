using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Ssms.Editor.RecentTabs;

namespace SolroFen.Features.RecentTabs
{
    /// <summary>
    /// The recent tabs picker: the chosen closed tab (double-click, Enter or Open) is reopened with
    /// its text and connection.
    /// </summary>
    public class RecentTabsLauncher : Form
    {
        private readonly ListView tabsList;

        public RecentTabsLauncher()
        {
            Text = "Recent Tabs";
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(520, 360);

            tabsList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            tabsList.Columns.Add("Tab", 200);
            tabsList.Columns.Add("Connection", 280);
            tabsList.Items.AddRange(RecentTabsService.Instance.Items
                .Select(it => new ListViewItem(new[] { System.IO.Path.GetFileName(it.Path), it.ConnectionGroup?.FirstOrDefault()?.ServerName ?? string.Empty }) { Tag = it }).ToArray());
            if (tabsList.Items.Count > 0)
                tabsList.Items[0].Selected = true;
            tabsList.ItemActivate += (sender, e) => OpenSelected();

            var openButton = new Button { Text = "Open", Dock = DockStyle.Right };
            openButton.Click += (sender, e) => OpenSelected();
            var cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(openButton);
            buttons.Controls.Add(cancelButton);

            Controls.Add(tabsList);
            Controls.Add(buttons);
            CancelButton = cancelButton;
        }

        private void OpenSelected()
        {
            if (tabsList.SelectedItems.Count == 0)
                return;

            DialogResult = DialogResult.OK;
            RecentTabsService.Instance.Reanimate((RecentTabEx)tabsList.SelectedItems[0].Tag);
        }
    }
}
