/*
 * Shows an info tip, then asks the synchronizer to find the URN asynchronously. Whether Object
 * Explorer gets focus comes from the user setting. The callback always removes the tip and, when
 * the lookup fails, shows an error tip saying the result is outdated.
 */
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Framework;
using SolroFen.Settings;
using SolroFen.Statistics;
using SolroFen.Ssms.ObjectExplorer;

namespace SolroFen.Commands.Specialized
{
    public class LocateObjectCommand
    {
        private readonly UIConnectionInfo connection;

        private readonly string urn;

        public LocateObjectCommand(UIConnectionInfo connection, string urn)
        {
            this.urn = urn;
            this.connection = connection;
        }

        public void Execute()
        {
            var locatingObjectTip = new Tip("Locating object on server ..", TipKind.Info);
            TipsController.Instance.PlaceTip(locatingObjectTip, 0);

            ObjectExplorerSynchronizer.SynchronizeAsync(connection, urn, SolroFenSettings.Instance.
                FocusObjectExplorerAfterObjectLocate, success =>
                {
                    TipsController.Instance.EnsureTipRemoved(locatingObjectTip);

                    // A failed lookup means the URN no longer matches the server, so the stored
                    // result is treated as stale.
                    if (!success)
                    {
                        TipsController.Instance.PlaceTip(new Tip("Can't locate object on server, result is outdated", TipKind.Error), 2000);
                    }
                });

            // Counted right after the request starts, before the callback reports success.
            FeatureCounters.Instance.FeatureInvoked(Feature.LocateObject);
        }
    }
}
