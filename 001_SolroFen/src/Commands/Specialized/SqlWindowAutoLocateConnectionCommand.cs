/*
 * Keeps Object Explorer in step with the active document's connection. When enabled, it locates
 * the connection once and then again each time the tracker calls its registered listener. When
 * disabled, it only removes that listener.
 */
using System;
using System.Linq;
using SolroFen.Connections;
using SolroFen.Ssms.ObjectExplorer;

namespace SolroFen.Commands.Specialized
{
    public class SqlWindowAutoLocateConnectionCommand
    {
        public static void Execute(bool enabled)
        {
            if (enabled) // if enabled - handle immediately and listen for active document window change
            {
                LocateConnection();
                DocumentsConnectionTracker.Instance.RegisterListener(LocateConnection);
            }
            else // if disabled - stop listening only
            {
                DocumentsConnectionTracker.Instance.UnRegisterListener(LocateConnection);
            }
        }

        private static void LocateConnection()
        {
            var liveConnGroup = DocumentsConnectionTracker.Instance.ActiveConnectionGroup;

            // A missing or empty group leaves Object Explorer as it is.
            if (liveConnGroup == null || !liveConnGroup.Any())
            {
                return;
            }

            // Only the first connection of the group is used, however many it holds.
            var liveConnection = liveConnGroup.First();

            var activeObjectExplorerConnection = ObjectExplorerService.Connection;

            var comparer = new ConnectionEqualityComparer();

            // If Object Explorer already shows an equal connection, no navigation is done.
            if (comparer.Equals(liveConnection, activeObjectExplorerConnection))
            {
                return;
            }

            new LocateConnectionCommand(liveConnection, false).Execute();
        }
    }
}
