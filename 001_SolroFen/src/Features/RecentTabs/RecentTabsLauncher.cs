using System.Linq;
using SolroFen.Ssms.Editor.RecentTabs;
using SolroFen.UI;

namespace SolroFen.Features.RecentTabs
{
    /// <summary>
    /// The recent tabs picker: the chosen closed tab is reopened with its text and connection.
    /// </summary>
    public class RecentTabsLauncher : RecentItemsLauncher<RecentTabEx>
    {
        public RecentTabsLauncher()
            : base("Recent Tabs", "Open", "Tab", 200, "Connection", RecentTabsService.Instance.Items,
                it => new[] { System.IO.Path.GetFileName(it.Path), it.ConnectionGroup?.FirstOrDefault()?.ServerName ?? string.Empty },
                it => RecentTabsService.Instance.Reanimate(it))
        {
        }
    }
}
