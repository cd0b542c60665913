using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Ssms.Sessions;

namespace SolroFen.Features.RecentSessions
{
    /// <summary>
    /// The recent sessions picker: the chosen session's files (double-click, Enter or Open) open
    /// again on their connections.
    /// </summary>
    public class RecentSessionsLauncher : Form
    {
        private readonly ListView sessionsList;

        public RecentSessionsLauncher()
        {
            Text = "Recent Sessions";
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(520, 360);

            sessionsList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            sessionsList.Columns.Add("Session", 140);
            sessionsList.Columns.Add("Files", 340);
            sessionsList.Items.AddRange(RecentSessionsService.Instance.GetItems()
                .Select(it => new ListViewItem(new[] { it.Name, string.Join(", ", it.Files.Select(f => System.IO.Path.GetFileName(f.Path))) }) { Tag = it }).ToArray());
            if (sessionsList.Items.Count > 0)
                sessionsList.Items[0].Selected = true;
            sessionsList.ItemActivate += (sender, e) => OpenSelected();

            var openButton = new Button { Text = "Open", Dock = DockStyle.Right };
            openButton.Click += (sender, e) => OpenSelected();
            var cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(openButton);
            buttons.Controls.Add(cancelButton);

            Controls.Add(sessionsList);
            Controls.Add(buttons);
            CancelButton = cancelButton;
        }

        private void OpenSelected()
        {
            if (sessionsList.SelectedItems.Count == 0)
                return;

            DialogResult = DialogResult.OK;
            RecentSessionsService.Instance.Reanimate((Session)sessionsList.SelectedItems[0].Tag);
        }
    }
}
