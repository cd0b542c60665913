/*
 * Shows an info tip naming the connection, then on a background worker builds an SMO Server from
 * the connection's SqlConnectionInfo and syncs Object Explorer to either the server or its
 * database. The second callback given to RunAsync removes the tip and runs PostAction if one is
 * set. Feature usage is counted as soon as the work is scheduled, not when it finishes.
 */
using System;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Connections;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Framework;
using SolroFen.Settings;
using SolroFen.Statistics;
using SolroFen.Threading;
using SolroFen.Ssms.ObjectExplorer;

namespace SolroFen.Commands.Specialized
{
    public class LocateConnectionCommand
    {
        private readonly UIConnectionInfo connection;

        /// <summary>
        /// Runs from the completion callback; LocateConnectionsCommand sets it to chain the next
        /// connection.
        /// </summary>
        public Action PostAction { get; set; }

        private bool focusObjExp;

        public LocateConnectionCommand(UIConnectionInfo connection, bool focusObjExp)
        {
            PostAction = null;

            this.focusObjExp = focusObjExp;
            this.connection = connection;
        }

        public void Execute()
        {
            // The tip stays up until the completion callback removes it.
            var tip = new Tip("Located connection '" + new ConnectionPresenter(connection).Title + "'", TipKind.Info);
            TipsController.Instance.PlaceTip(tip, 0);

            AsyncWorker.RunAsync(() =>
            {
                var sqlConnection = (SqlConnectionInfo)connection.ObtainCoreConnection();
                var server = new Server(new ServerConnection(sqlConnection));

                // An empty database name means the server node is targeted; a database name such
                // as "Sales" targets that database's URN instead.
                string objectPath =
                    sqlConnection.DatabaseName == string.Empty ?
                    server.Urn :
                    server.Databases[sqlConnection.DatabaseName].Urn;

                ObjectExplorerSynchronizer.Synchronize(connection, objectPath, FocusObjExp);
            },
            () =>
            {
                TipsController.Instance.EnsureTipRemoved(tip);

                if (PostAction != null)
                {
                    PostAction();
                }
            });

            // Counted whether or not the sync later succeeds.
            FeatureCounters.Instance.FeatureInvoked(Feature.LocateConnection);
        }

        private bool FocusObjExp
        {
            get { return focusObjExp; }
            set { focusObjExp = value; }
        }
    }
}
