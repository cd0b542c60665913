/*
 * Attaches a callback to selection changes through the service's non-public Tree property and its
 * TreeView AfterSelect event. It returns false when that property is absent.
 */
namespace SolroFen.Ssms.ObjectExplorer
{
    using System;
    using System.Reflection;
    using System.Windows.Forms;
    using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

    public class ObjectExplorerSelectionSubscriber2008R2
    {
        public bool TrySubscribe(IObjectExplorerService objectExplorerService, Action selectionChanged)
        {
            var success = false;

            var treeProperty = objectExplorerService.GetType().GetProperty(
                    "Tree",
                    BindingFlags.NonPublic | BindingFlags.Instance);

            if (treeProperty != null)
            {
                // The value is cast to TreeView, so a Tree property of another type throws here
                // instead of returning false.
                var tree = (TreeView)treeProperty.GetValue(objectExplorerService, null);

                // The sender and event arguments are ignored, so the callback only signals that
                // the selection changed.
                tree.AfterSelect += (sender, e) => selectionChanged();
                success = true;
            }

            return success;
        }
    }
}
