// Stand-in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer types that the add-in
// names. The add-in asks the service for the selected nodes and reaches Object Explorer's events and tree by
// reflection; these types let it compile and let the host stand-in hand its own nodes in. A node's INodeInformation is also its INodeContext (the add-in
// casts one to the other).
using System;
using System.Collections;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface IObjectExplorerService
    {
        /// <summary>Raised with the nodes Object Explorer refreshed, added or removed.</summary>
        event EventHandler<NodesChangedEventArgs> OnNodesChanged;

        void GetSelectedNodes(out int arraySize, out INodeInformation[] nodes);
    }

    public interface INodeInformation
    {
    }

    public class NodesChangedEventArgs : EventArgs
    {
        public NodesChangedEventArgs(IEnumerable changedNodes)
        {
            ChangedNodes = changedNodes;
        }

        public IEnumerable ChangedNodes { get; private set; }
    }

    public interface INodeContext
    {
        object Connection { get; }

        string Context { get; }
    }

    public interface INavigableItem
    {
        INodeContext Context { get; }
    }

    public interface IExplorerHierarchy
    {
        object Root { get; }
    }

    public class LazyNode
    {
        public bool Expanding { get; set; }
    }

    public interface IWinformsMenuHandler
    {
    }
}
