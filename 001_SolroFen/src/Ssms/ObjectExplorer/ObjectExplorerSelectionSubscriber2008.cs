/*
 * Attaches a callback to the SelectionChanged event of the service's IObjectExplorerService
 * interface and reports whether it was attached.
 */
namespace SolroFen.Ssms.ObjectExplorer
{
    using System;
    using System.Reflection;
    using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

    public class ObjectExplorerSelectionSubscriber2008
    {
        public bool TrySubscribe(IObjectExplorerService objectExplorerService, Action selectionChanged)
        {
            var subscribed = false;

            // The interface is looked up by name, and a null result makes the method return false.
            var type = objectExplorerService.GetType().GetInterface("IObjectExplorerService");
            if (type != null)
            {
                var eventInfo = type.GetEvent("SelectionChanged");
                // Both event arguments are discarded, and CreateDelegate adapts this lambda to the
                // event's own handler type.
                Action<object, object> eventAction = (sender, e) => selectionChanged();

                eventInfo.AddEventHandler(
                    objectExplorerService,
                    Delegate.CreateDelegate(eventInfo.EventHandlerType, eventAction.Target, eventAction.Method));
                subscribed = true;
            }

            return subscribed;
        }
    }
}
