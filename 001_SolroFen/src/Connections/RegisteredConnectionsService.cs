/*
 * Reads the database engine servers registered in the local file store of SSMS, walks its whole
 * group tree, and turns each server into a connection. The single shared instance does this once,
 * on the first read of LocalConnections. After that, the same array is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.RegisteredServers;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.ConnectionDlg;
using SolroFen.Diagnostics;
using SolroFen.Logging;

namespace SolroFen.Connections
{
    /// <summary>
    /// The connections of the database engine servers registered in SSMS's local store
    /// (Registered Servers), read once, on first use.
    /// </summary>
    public class RegisteredConnectionsService
    {
        public static readonly RegisteredConnectionsService Instance = new RegisteredConnectionsService();

        private readonly Lazy<UIConnectionInfo[]> _localConnections;

        private RegisteredConnectionsService()
        {
            // The load waits until LocalConnections is first read. Its result, including the empty
            // array after a failure, is kept for every later read.
            _localConnections = new Lazy<UIConnectionInfo[]>(LoadLocalConnections);
        }

        /// <summary>
        /// Empty when the store cannot be read.
        /// </summary>
        public IEnumerable<UIConnectionInfo> LocalConnections
        {
            get { return _localConnections.Value; }
        }

        private static UIConnectionInfo[] LoadLocalConnections()
        {
            try
            {
                var serverType = new SqlServerType();
                return AllServers(RegisteredServersStore.LocalFileStore.DatabaseEngineServerGroup)
                    .Select(it => ConnectionsUtils.GetConnectionFromRegisteredServer(it, serverType))
                    .ToArray();
            }
            catch (Exception e)
            {
                GeneralLogger.Instance.ErrorException("Registered servers could not be read.", e);
                return new UIConnectionInfo[0];
            }
        }

        private static IEnumerable<RegisteredServer> AllServers(ServerGroup group)
        {
            // A group's own servers come first, then each subgroup's servers, depth first. A root
            // holding server A and group G with server B yields A, B.
            return group.RegisteredServers.Cast<RegisteredServer>()
                .Concat(group.ServerGroups.Cast<ServerGroup>().SelectMany(AllServers));
        }
    }
}
