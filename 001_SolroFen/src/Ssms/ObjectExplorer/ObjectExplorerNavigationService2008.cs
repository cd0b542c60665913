/*
 * Turns the Object Explorer service's nodes-changed notification into a NodesRefreshed event that
 * carries the changed nodes as INodeInformation. The constructor finds that event through
 * reflection on the service's interface and subscribes OnNodesChanged to it. OnNodesChanged then
 * forwards each change through RaiseNodesRefreshed.
 */
namespace SolroFen.Ssms.ObjectExplorer
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Microsoft.SqlServer.Management.UI.VSIntegration;
    using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

    [Obsolete]
    public class ObjectExplorerNavigationService2008 : IObjectExplorerNavigationService
    {
        public event Action<IEnumerable<INodeInformation>> NodesRefreshed;

        public ObjectExplorerNavigationService2008(IObjectExplorerService objectExplorerService)
        {
            // The interface is looked up by its full name; if the service does not implement it,
            // or it has no OnNodesChanged event, no handler is attached and NodesRefreshed never
            // fires.
            var objectExplorerServiceType = objectExplorerService.GetType().GetInterface("Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.IObjectExplorerService");

            if (objectExplorerServiceType != null)
            {
                var nodesChangedEvent = objectExplorerServiceType.GetEvent("OnNodesChanged");

                if (nodesChangedEvent != null)
                {
                    var eventHandlerType = nodesChangedEvent.EventHandlerType;
                    
                    Action<object, NodesChangedEventArgs> callback = this.OnNodesChanged;
                    
                    // The delegate is rebuilt for the event's declared handler type, bound to this
                    // instance and OnNodesChanged; CreateDelegate throws if that signature cannot
                    // bind.
                    var @delegate = Delegate.CreateDelegate(eventHandlerType, callback.Target, callback.Method);
                    
                    nodesChangedEvent.AddEventHandler(objectExplorerService, @delegate);
                }
            }
        }

        /// <summary>
        /// Does nothing when no subscriber is attached.
        /// </summary>
        private void RaiseNodesRefreshed(IEnumerable<INodeInformation> nodes)
        {
            if (this.NodesRefreshed != null)
            {
                this.NodesRefreshed(nodes);
            }
        }

        private void OnNodesChanged(object sender, NodesChangedEventArgs args)
        {
            // Cast is lazy, so a changed node that is not an INodeInformation throws only when a
            // subscriber enumerates the sequence.
            this.RaiseNodesRefreshed(
                args.ChangedNodes
                    .Cast<INodeInformation>());
        }
    }
}
