/*
 * Relays Object Explorer node-tree refreshes to subscribers of NodesRefreshed. The constructor
 * finds the UI integration assembly already loaded in the app domain and resolves the service
 * interface type from it. It then fetches the service by that type and reads the Navigation and
 * NodesRefreshEventHandler properties by reflection to reach an object exposing
 * NodesTreeRefreshed. A delegate built from a local lambda is attached there, so each raised
 * event's ChangedNodes are cast and forwarded.
 */
namespace SolroFen.Ssms.ObjectExplorer
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

    [Obsolete]
    public class ObjectExplorerNavigationService2008R2 : IObjectExplorerNavigationService
    {
        public event Action<IEnumerable<INodeInformation>> NodesRefreshed;

        public ObjectExplorerNavigationService2008R2(IObjectExplorerService objectExplorerService)
        {
            // CreateDelegate binds this lambda's method to the event's handler type, so the
            // event's delegate must take two parameters the lambda can accept.
            Action<object, NodesChangedEventArgs> action = (sender, changedEventArgs) =>
                OnNodesRefreshed(changedEventArgs.ChangedNodes.Cast<INodeInformation>());
            // If the assembly, a property or the event is absent, the exception is caught and no
            // handler is attached, so NodesRefreshed is never raised.
            try
            {
                Type objectExplorerType = AppDomain.CurrentDomain.GetAssemblies().First(
                    assembly => assembly.GetName().Name == "Microsoft.SqlServer.Management.UI.VSIntegration")
                    .GetType(
                        "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.IObjectExplorerService");
                object service = ((IServiceProvider)objectExplorerService).GetService(objectExplorerType);
                object naviService = service.GetType().GetProperty("Navigation").GetValue(service, null);

                var addHandler =
                    naviService.GetType().GetProperty("NodesRefreshEventHandler").GetValue(naviService, null);
                var eventInfo = addHandler.GetType().GetEvent("NodesTreeRefreshed");

                eventInfo.AddEventHandler(
                        addHandler,
                        Delegate.CreateDelegate(eventInfo.EventHandlerType, action.Target, action.Method));
            }
            catch
            {
            }
        }

        private void OnNodesRefreshed(IEnumerable<INodeInformation> nodes)
        {
            if (NodesRefreshed != null)
            {
                NodesRefreshed(nodes);
            }
        }
    }
}
