using System.Linq;
using SolroFen.Ssms.Sessions;
using SolroFen.UI;

namespace SolroFen.Features.RecentSessions
{
    /// <summary>
    /// The recent sessions picker: the chosen session's files open again on their connections.
    /// </summary>
    public class RecentSessionsLauncher : RecentItemsLauncher<Session>
    {
        public RecentSessionsLauncher()
            : base("Recent Sessions", "Open", "Session", 140, "Files", RecentSessionsService.Instance.GetItems(),
                it => new[] { it.Name, string.Join(", ", it.Files.Select(f => System.IO.Path.GetFileName(f.Path))) },
                it => RecentSessionsService.Instance.Reanimate(it))
        {
        }
    }
}
