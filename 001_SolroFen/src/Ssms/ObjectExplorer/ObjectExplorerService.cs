using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Microsoft.VisualStudio.Shell.Interop;
using SolroFen.Connections;
using SolroFen.Reflection;

namespace SolroFen.Ssms.ObjectExplorer
{
    /// <summary>
    /// SSMS's Object Explorer as the add-in reads it: the service the shell hands out, its tree
    /// (the non-public Tree), the nodes' contexts (URN and connection) and the connections of the
    /// servers it shows. Outside SSMS the service is null and the answers are empty.
    /// </summary>
    public static class ObjectExplorerService
    {
        private const string ObjectExplorerToolWindowGuid = "<object explorer tool window guid>";

        /// <summary>SSMS's server type of the SQL Server database engine.</summary>
        private static readonly Guid SqlServerType = new Guid("8c91a03d-f9b4-46c0-a305-b5dcc79ff907");

        /// <summary>
        /// The IObjectExplorerService of the shell; null when the shell has none.
        /// </summary>
        public static object Instance
        {
            get { return ServiceCache.ServiceProvider?.GetService(typeof(IObjectExplorerService)); }
        }

        /// <summary>
        /// The connection of the node selected in Object Explorer (with the node's database); null
        /// when nothing is selected.
        /// </summary>
        public static UIConnectionInfo Connection
        {
            get
            {
                var service = Instance as IObjectExplorerService;
                if (service == null)
                    return null;

                int count;
                INodeInformation[] nodes;
                service.GetSelectedNodes(out count, out nodes);
                return count > 0 ? ToConnection(nodes[0] as INodeContext) : null;
            }
        }

        /// <summary>
        /// The frame of the Object Explorer tool window.
        /// </summary>
        public static object GetObjectExplorerFrame()
        {
            return ShellUtilities.GetToolFrame(__VSFINDTOOLWIN.FTW_fForceCreate, new Guid(ObjectExplorerToolWindowGuid));
        }

        /// <summary>
        /// The servers connected in Object Explorer, one connection (without database) per server
        /// node.
        /// </summary>
        public static IEnumerable<UIConnectionInfo> GetServerConnections()
        {
            var tree = GetTree();
            if (tree == null)
                return Enumerable.Empty<UIConnectionInfo>();

            return tree.Nodes.Cast<TreeNode>()
                .Select(it => ToConnection(GetNodeInformation(it) as INodeContext))
                .Where(it => it != null)
                .ToArray();
        }

        /// <summary>
        /// The name Object Explorer knows the server by: the strong name when SSMS can give it,
        /// otherwise the server name with an empty id.
        /// </summary>
        public static string GetServerUniqueName(SqlConnectionInfo connection)
        {
            string name;
            if (!new ServerStrongNameGetter2008().TryGetServerStrongName(connection, out name))
                new ServerStrongNameGetter2008R2().TryGetServerStrongName(connection, out name);

            return name;
        }

        /// <summary>
        /// The URN of a node's context.
        /// </summary>
        public static string GetUrn(INavigableItem item)
        {
            return item.Context.Context;
        }

        /// <summary>
        /// The child nodes of a node, expanded first when they are not loaded.
        /// </summary>
        public static IEnumerable<INavigableItem> GetChildren(INavigableItem item)
        {
            var node = ReflectionUtils.InvokeNonPublicMethod<TreeNode>(Instance, "GetTreeNode", new object[] { item, true });
            if (node == null)
                return Enumerable.Empty<INavigableItem>();

            node.Expand();
            return node.Nodes.OfType<IServiceProvider>()
                .Select(it => it.GetService(typeof(INavigableItem)) as INavigableItem)
                .Where(it => it != null)
                .ToArray();
        }

        private static TreeView GetTree()
        {
            var service = Instance;
            return service == null ? null : ReflectionUtils.GetNonPublicProperty<TreeView>(service, "Tree");
        }

        private static object GetNodeInformation(TreeNode node)
        {
            var provider = node as IServiceProvider;
            return provider?.GetService(typeof(INodeInformation));
        }

        /// <summary>
        /// The node's SQL Server connection as a connection of the add-in, opening in the
        /// database the node belongs to.
        /// </summary>
        private static UIConnectionInfo ToConnection(INodeContext context)
        {
            var core = context?.Connection as SqlConnectionInfo;
            if (core == null)
                return null;

            var connection = new UIConnectionInfo
            {
                ServerName = core.ServerName,
                ServerType = SqlServerType,
                AuthenticationType = core.UseIntegratedSecurity ? 0 : 1,
                UserName = core.UseIntegratedSecurity ? string.Empty : core.UserName
            };

            for (var urn = string.IsNullOrEmpty(context.Context) ? null : new Urn(context.Context); urn != null; urn = urn.Parent)
            {
                if (urn.Type == "Database")
                    connection.SetDatabaseName(urn.GetAttribute("Name"));
            }

            return connection;
        }
    }
}
