/*
 * Loads the recent connections and, when there is at least one, shows them in a modal launcher
 * dialog and then records a usage count for the feature. When the list is empty it shows a
 * five-second warning tip and opens no dialog.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using SolroFen.Services.RecentConnections;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Statistics;

namespace SolroFen.Features.RecentConnections
{
    public class RecentConnectionsLauncherCommand
    {
        public void Execute()
        {
            IList<RecentConnection> items = null;
            RecentConnectionsLauncher dlg = null;

            items = RecentConnectionsService.Instance.LoadItems( loadReal: true);

            if (items.Any())
            {
                try
                {
                    dlg = new RecentConnectionsLauncher(items);
                    dlg.ShowDialog();
                    // The count is recorded only after ShowDialog returns without throwing.
                    FeatureCounters.Instance.Invoked(SolroFen.Common.Features.Feature.RecentConnections);
                }
                finally
                {
                    // Null-conditional because the constructor can throw before dlg is assigned.
                    dlg?.Dispose();
                }
            }
            else
            {
                TipsController.Instance.PlaceTip("No recent connections found.", TipKind.Warning, Tip.ShowForFiveSeconds);
            }
        }
    }
}
