// Stand-in for SSMS's Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer types that the add-in
// names. The add-in reaches Object Explorer's events and nodes by reflection; these types only let it compile
// and let the host stand-in hand its own nodes in.
using System;
using System.Collections;

namespace Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer
{
    public interface IObjectExplorerService
    {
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
