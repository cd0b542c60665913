using System.Collections.Generic;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Commands.Specialized;
using SolroFen.UI;

namespace SolroFen.Services.RecentConnections
{
    /// <summary>
    /// The recent connections picker: the chosen connection is set on the active query window, or a
    /// new query window opens on it.
    /// </summary>
    public class RecentConnectionsLauncher : RecentItemsLauncher<RecentConnection>
    {
        public RecentConnectionsLauncher(IList<RecentConnection> items)
            : base("Recent Connections", "Connect", "Connection", 340, "Last used", items,
                it => new[] { it.Title, it.LastUsed.ToString("g") },
                it => new SetConnectionCommand(new UIConnectionGroupInfo(it.Connection.Copy())).Execute())
        {
        }
    }
}
