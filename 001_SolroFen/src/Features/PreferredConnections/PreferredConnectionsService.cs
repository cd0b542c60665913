using System.Linq;
using SolroFen.Commands;
using SolroFen.Connections;
using SolroFen.Ssms.Editor;
using SolroFen.Statistics;
using Feature = SolroFen.Common.Features.Feature;

namespace SolroFen.Features.PreferredConnections
{
    /// <summary>
    /// Connects the preferred connections marked "connect on start-up": each gets a query window
    /// connected to it, so its server also shows in Object Explorer.
    /// </summary>
    public class PreferredConnectionsService
    {
        public static readonly PreferredConnectionsService Instance = new PreferredConnectionsService();

        private bool _connected;

        private PreferredConnectionsService()
        {
        }

        /// <summary>
        /// Runs at launch and after every settings change; only the first run connects, so saving
        /// the options later opens no more windows.
        /// </summary>
        public void Update()
        {
            if (_connected)
                return;

            _connected = true;
            var connections = SolroFenSettings.Instance.PreferredConnections
                .Where(it => it.ConnectOnStartup && it.ConnectionInfo.IsValid())
                .Select(it => it.ConnectionInfo)
                .ToList();
            if (!connections.Any())
                return;

            new PrivacyExecutor("Connect on start-up", () =>
            {
                foreach (var connection in connections)
                {
                    EditorService.CreateSqlScript(connection.Copy(), string.Empty);
                    FeatureCounters.Instance.Invoked(Feature.AutoOpenSqlWindowsAtStartup);
                }
            }, null).Execute();
        }
    }
}
