// SSMS host stand-in: Object Explorer. The tree lists the connected servers, each with a Databases folder holding the
// databases the query windows' connections name (the stand-in knows no others); each node's context is its URN and
// its connection SMO's SqlConnectionInfo. It serves what SSMS's IObjectExplorerService gives the add-in: the selected
// nodes, the nodes-changed event (raised when the user refreshes a node), and the non-public tree and node lookup the
// add-in reads by reflection.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

namespace SsmsHost
{
    public sealed class ObjectExplorer : IObjectExplorerService, IServiceProvider
    {
        private readonly Host _host;

        internal ObjectExplorer(Host host)
        {
            _host = host;
            var menu = new ContextMenuStrip();
            menu.Items.Add("Refresh", null, (s, e) => Refresh(Tree.SelectedNode as ExplorerNode));
            Tree = new TreeView { Dock = DockStyle.Fill, HideSelection = false, ContextMenuStrip = menu };
            Tree.NodeMouseClick += (s, e) => Tree.SelectedNode = e.Node;
        }

        internal TreeView Tree { get; }

        public event EventHandler<NodesChangedEventArgs> OnNodesChanged;

        public void GetSelectedNodes(out int arraySize, out INodeInformation[] nodes)
        {
            nodes = Tree.SelectedNode is ExplorerNode node ? new INodeInformation[] { node } : new INodeInformation[0];
            arraySize = nodes.Length;
        }

        /// <summary>The node with the context (URN), ignoring case; null when the tree has none.</summary>
        public ExplorerNode Find(string urn) => All(Tree.Nodes).FirstOrDefault(n => string.Equals(n.Context, urn, StringComparison.OrdinalIgnoreCase));

        /// <summary>The user selects the node.</summary>
        public void Select(ExplorerNode node) => Tree.SelectedNode = node;

        /// <summary>The user refreshes the node, as Object Explorer's Refresh does: OnNodesChanged with it.</summary>
        public void Refresh(ExplorerNode node)
        {
            if (node != null)
                OnNodesChanged?.Invoke(this, new NodesChangedEventArgs(new[] { node }));
        }

        object IServiceProvider.GetService(Type serviceType) => serviceType == typeof(ISynchronizeInvoke) ? Tree : null;

        private TreeNode GetTreeNode(INavigableItem item, bool ensureVisible) => item as ExplorerNode;

        /// <summary>The tree follows the host's servers and the databases its editors are connected to.</summary>
        internal void Sync()
        {
            var selected = (Tree.SelectedNode as ExplorerNode)?.Context;
            Tree.BeginUpdate();
            Tree.Nodes.Clear();
            foreach (var server in _host.Servers)
            {
                var core = server.AuthenticationType == 0
                    ? new SqlConnectionInfo(server.ServerName) { UseIntegratedSecurity = true }
                    : new SqlConnectionInfo(server.ServerName, server.UserName, string.Empty);
                var serverUrn = "Server[@Name='" + Escape(server.ServerName) + "']";
                var serverNode = new ExplorerNode(server.ServerName + " (" + (server.AuthenticationType == 0 ? "Windows Authentication" : server.UserName) + ")", core, serverUrn);
                var folder = new ExplorerNode("Databases", core, serverUrn + "/Folder[@Type='Database']");
                serverNode.Nodes.Add(folder);
                foreach (var database in _host.Editors.Select(e => e.ConnectionInfo)
                             .Where(c => c != null && string.Equals(c.ServerName, server.ServerName, StringComparison.OrdinalIgnoreCase))
                             .Select(c => c.AdvancedOptions["DATABASE"]).Where(d => !string.IsNullOrEmpty(d)).Distinct(StringComparer.OrdinalIgnoreCase))
                    folder.Nodes.Add(new ExplorerNode(database, core, serverUrn + "/Database[@Name='" + Escape(database) + "']"));
                Tree.Nodes.Add(serverNode);
            }
            Tree.ExpandAll();
            Tree.SelectedNode = selected == null ? null : Find(selected);
            Tree.EndUpdate();
        }

        private static string Escape(string name) => name.Replace("'", "''");

        private static System.Collections.Generic.IEnumerable<ExplorerNode> All(TreeNodeCollection nodes) =>
            nodes.OfType<ExplorerNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));
    }

    /// <summary>A node: its INodeInformation, INavigableItem and INodeContext are itself.</summary>
    public sealed class ExplorerNode : TreeNode, IServiceProvider, INodeInformation, INodeContext, INavigableItem
    {
        internal ExplorerNode(string text, SqlConnectionInfo connection, string context) : base(text)
        {
            Connection = connection;
            Context = context;
        }

        public object Connection { get; }

        public string Context { get; }

        INodeContext INavigableItem.Context => this;

        object IServiceProvider.GetService(Type serviceType) =>
            serviceType == typeof(INodeInformation) || serviceType == typeof(INavigableItem) || serviceType == typeof(INodeContext) ? this : null;
    }
}
