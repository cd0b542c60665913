using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Commands.Specialized;

namespace SolroFen.Services.RecentConnections
{
    /// <summary>
    /// The recent connections picker: the chosen connection (double-click, Enter or Connect) is
    /// set on the active query window, or a new query window opens on it.
    /// </summary>
    public class RecentConnectionsLauncher : Form
    {
        private readonly ListView connectionsList;

        public RecentConnectionsLauncher(IList<RecentConnection> items)
        {
            Text = "Recent Connections";
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(520, 360);

            connectionsList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            connectionsList.Columns.Add("Connection", 340);
            connectionsList.Columns.Add("Last used", 140);
            connectionsList.Items.AddRange(items.Select(it => new ListViewItem(new[] { it.Title, it.LastUsed.ToString("g") }) { Tag = it }).ToArray());
            if (connectionsList.Items.Count > 0)
                connectionsList.Items[0].Selected = true;
            connectionsList.ItemActivate += (sender, e) => ConnectSelected();

            var connectButton = new Button { Text = "Connect", Dock = DockStyle.Right };
            connectButton.Click += (sender, e) => ConnectSelected();
            var cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.Add(connectButton);
            buttons.Controls.Add(cancelButton);

            Controls.Add(connectionsList);
            Controls.Add(buttons);
            CancelButton = cancelButton;
        }

        public IEnumerable<RecentConnection> Items
        {
            get { return connectionsList.Items.Cast<ListViewItem>().Select(it => (RecentConnection)it.Tag); }
        }

        private void ConnectSelected()
        {
            if (connectionsList.SelectedItems.Count == 0)
                return;

            var item = (RecentConnection)connectionsList.SelectedItems[0].Tag;
            DialogResult = DialogResult.OK;
            new SetConnectionCommand(new UIConnectionGroupInfo(item.Connection.Copy())).Execute();
        }
    }
}
