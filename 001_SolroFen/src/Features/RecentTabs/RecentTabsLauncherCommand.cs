/*
 * Shows the loaded items in a launcher dialog, or places a ten-second warning tip when there are
 * none.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;

namespace SolroFen.Features.RecentTabs
{
    public class RecentTabsLauncherCommand
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute()
        {
            var items = RecentTabsService.Instance.LoadItems(true);

            if (items.Any())
            {
                // The using block disposes the launcher once ShowDialog returns, even if
                // ShowDialog throws.
                using (var launcher = new RecentTabsLauncher(items))
                    launcher.ShowDialog();
            }
            else
                TipsController.Instance.PlaceTip("No items", TipKind.Warning,

                    Tip.ShowForTenSeconds
                );
        }
    }
}
