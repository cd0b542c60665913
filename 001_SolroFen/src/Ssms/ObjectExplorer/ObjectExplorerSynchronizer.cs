/*
 * Finds the Object Explorer tree node that matches an SMO urn and selects it, and can also bring
 * the Object Explorer window forward. Synchronize makes sure the connection has an explorer
 * hierarchy, then waits for the hierarchy root to finish expanding. It then resolves the urn to a
 * navigable item and runs all tree work on the UI thread through the service's ISynchronizeInvoke.
 * Internal explorer types and methods are reached by reflection through the names held in the
 * constants. Any exception makes the result false.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;
using Microsoft.VisualStudio.Shell.Interop;
using SolroFen.Connections;
using SolroFen.Diagnostics;
using SolroFen.Reflection;
using SolroFen.Settings;
using SolroFen.Threading;

namespace SolroFen.Ssms.ObjectExplorer
{
    /// <summary>
    ///     Helps to synchronize node in Ssms Object Explorer with a given object urn.
    /// </summary>
    public static class ObjectExplorerSynchronizer
    {
        #region Constants

        /// <summary>
        /// Names the loaded assembly that both reflection lookups search for among the current
        /// AppDomain's assemblies.
        /// </summary>
        private const string ExplorerAssemblyName = "Microsoft.SqlServer.Management.SqlStudio.Explorer";

        private const string ExplorerServiceTypeName =
            "Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer.ObjectExplorerService";

        private const string ExplorerConnectionTypeName = "<explorer connection type>";

        private const string ExplorerConnectionMethodName = "<explorer connection method>";

        /// <summary>
        /// Method on the explorer service instance, called with a starting navigable item and a urn
        /// string to find an item below that start.
        /// </summary>
        private const string FindNodeMethodName = "GetChildren";

        /// <summary>
        /// Used together with UrnGrandParentType to choose the lookup that starts from the urn's
        /// grandparent and steps down through a container child.
        /// </summary>
        private const string UrnLeafType = "<urn leaf type>";

        private const string UrnGrandParentType = "<urn grandparent type>";

        /// <summary>
        /// Attribute of each child's urn that is compared at both steps of the container walk.
        /// </summary>
        private const string UrnKeyAttribute = "<urn key attribute>";

        /// <summary>
        /// Value of UrnKeyAttribute that marks the intermediate container node under the
        /// grandparent item.
        /// </summary>
        private const string ContainerNodeKey = "<container node key>";

        #endregion

        #region Static Fields

        /// <summary>
        /// Shared lock target, so only one Synchronize call runs at a time, whether it is called
        /// directly or through SynchronizeAsync.
        /// </summary>
        private static readonly Object synchronizationObject = new Object();

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Hands the same work to AsyncWorker.RunAsync together with postAction, which is given to
        /// AsyncWorker and not called here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SynchronizeAsync(
            UIConnectionInfo connection,
            string urn,
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
                MessageId = "1")] bool focusObjectExplorer,
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods",
                MessageId = "0")] Action<bool> postAction)
        {
            AsyncWorker.RunAsync(() => Synchronize(connection, urn, focusObjectExplorer), postAction);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Synchronize(UIConnectionInfo connection, string urn, bool focusObjectExplorer)
        {
            lock (synchronizationObject)
            {
                // Measuring starts inside the lock. Every exception is caught below, so the
                // matching StopMeasuring always runs before the return.
                PerformanceMeasuringService.StartMeasuring("Synchronize");

                bool result = false;
                try
                {
                    IObjectExplorerService objectExplorerService = (IObjectExplorerService) ObjectExplorerService.Instance;
                    // ISynchronizeInvoke.Invoke blocks until the delegate has run on the owning
                    // thread, so the values the delegates assign, such as hierarchy, can be read
                    // after each call.
                    ISynchronizeInvoke synchronizeInvoke =
                        (ISynchronizeInvoke) ((IServiceProvider) objectExplorerService).GetService(typeof (ISynchronizeInvoke));

                    if (ConnectionExtensions.IsWindowsAuthentication(connection) &&
                        string.IsNullOrEmpty(connection.UserName))
                    {
                        connection.UserName = string.Format("{0}\\{1}", Environment.UserDomainName,
                            Environment.UserName);
                    }

                    // Calls a static method, with no instance, passing the connection as its only
                    // argument. If the explorer assembly is not loaded, First throws and the
                    // method ends with false.
                    AppDomain.CurrentDomain.GetAssemblies()
                        .First(e => e.GetName().Name == ExplorerAssemblyName)
                        .GetType(ExplorerConnectionTypeName)
                        .GetMethod(ExplorerConnectionMethodName)
                        .Invoke(null, new object[] {connection});

                    IExplorerHierarchy hierarchy = null;
                    // Runs on the UI thread. The 2008 getter is tried first, and the 2008R2 getter
                    // runs only when the first returns null.
                    synchronizeInvoke.Invoke(new Action(() =>
                    {
                        hierarchy =
                            new ObjectExplorerHierarchiesGetter2008()
                                .EnsureHierarchyAdded(objectExplorerService, connection) ??
                            new ObjectExplorerHierarchiesGetter2008R2().EnsureHierarchyAdded(objectExplorerService,
                                connection);
                    }), null);

                    if (hierarchy != null && hierarchy.Root != null)
                    {
                        // The wait is 30000 ms in 50 ms steps, so there are at most 600 checks,
                        // about 30 seconds, while the root reports Expanding.
                        int timeout = 30000;
                        while (hierarchy != null && hierarchy.Root != null &&
                               ((LazyNode) hierarchy.Root).Expanding && timeout > 0)
                        {
                            Thread.Sleep(50);
                            timeout -= 50;
                        }

                        // This is checked again because the loop can also end on timeout with the
                        // root still expanding. In that case nothing is selected and the result
                        // stays false.
                        if (hierarchy != null && hierarchy.Root != null && !((LazyNode) hierarchy.Root).Expanding)
                        {
                            INavigableItem navigableItemRoot =
                                (INavigableItem) ((IServiceProvider) hierarchy.Root).GetService(typeof (INavigableItem));

                            // Reads the explorer service singleton through its static Instance
                            // property, which is the target for FindNodeMethodName.
                            object instance =
                                AppDomain.CurrentDomain.GetAssemblies()
                                    .First(e => e.GetName().Name == ExplorerAssemblyName)
                                    .GetType(ExplorerServiceTypeName)
                                    .GetProperty("Instance")
                                    .GetValue(null, null);

                            Urn urnObject = new Urn(urn);

                            if (urnObject.Type == UrnLeafType && urnObject.Parent.Parent.Type == UrnGrandParentType)
                            {
                                // The root itself is the start when its context string equals the
                                // whole urn, ignoring case. Otherwise the item is searched for
                                // from the root using the grandparent's Value.
                                INavigableItem itemToSynchronize =
                                    navigableItemRoot.Context.Context.Equals(urn, StringComparison.OrdinalIgnoreCase)
                                        ? navigableItemRoot
                                        : (INavigableItem) instance.GetType()
                                            .GetMethod(FindNodeMethodName)
                                            .Invoke(instance, new object[] {navigableItemRoot, urnObject.Parent.Parent.Value});

                                if (itemToSynchronize != null)
                                {
                                    synchronizeInvoke.Invoke(new Action(() =>
                                    {
                                        // Two steps: first the child whose UrnKeyAttribute equals
                                        // ContainerNodeKey, then that container's child whose
                                        // UrnKeyAttribute equals the one in the requested urn.
                                        itemToSynchronize =
                                            ObjectExplorerService.GetChildren(itemToSynchronize)
                                                .FirstOrDefault(
                                                    it =>
                                                        new Urn(ObjectExplorerService.GetUrn(it)).GetAttribute(UrnKeyAttribute) ==
                                                        ContainerNodeKey);
                                        if (itemToSynchronize != null)
                                        {
                                            itemToSynchronize =
                                                ObjectExplorerService.GetChildren(itemToSynchronize)
                                                    .FirstOrDefault(
                                                        it =>
                                                            new Urn(ObjectExplorerService.GetUrn(it)).GetAttribute(UrnKeyAttribute) ==
                                                            urnObject.GetAttribute(UrnKeyAttribute));
                                        }

                                        // If either step finds no child, nothing is selected. The
                                        // result is still set to true after Invoke returns.
                                        if (itemToSynchronize == null)
                                        {
                                            return;
                                        }

                                        // Gets the WinForms TreeNode for the item by calling the
                                        // service's non-public GetTreeNode method.
                                        TreeNode treeNode =
                                            ReflectionUtils.InvokeNonPublicMethod<TreeNode>(objectExplorerService,
                                                "GetTreeNode",
                                                new object[] {itemToSynchronize, true});

                                        if (treeNode != null)
                                        {
                                            // Show activates the frame. ShowNoActivate makes it
                                            // visible without taking focus.
                                            if (focusObjectExplorer)
                                            {
                                                ((IVsWindowFrame) ObjectExplorerService.GetObjectExplorerFrame()).Show();
                                            }
                                            else
                                            {
                                                ((IVsWindowFrame) ObjectExplorerService.GetObjectExplorerFrame()).ShowNoActivate();
                                            }

                                            // Selects the node and scrolls it into view. It is
                                            // expanded only when the ExpandOnLocate setting is on
                                            // and the node is still collapsed.
                                            treeNode.TreeView.SelectedNode = treeNode;
                                            treeNode.EnsureVisible();
                                            if (SolroFenSettings.Instance.ExpandOnLocate && !treeNode.IsExpanded)
                                            {
                                                treeNode.Expand();
                                            }
                                        }
                                    }), null);

                                    // true means a starting item was found. It does not show
                                    // whether the UI step reached a tree node.
                                    result = true;
                                }
                            }
                            else
                            {
                                // For any other urn, the item is found by passing the full urn
                                // string to FindNodeMethodName, unless the root's context already
                                // matches.
                                INavigableItem itemToSynchronize =
                                    navigableItemRoot.Context.Context.Equals(urn, StringComparison.OrdinalIgnoreCase)
                                        ? navigableItemRoot
                                        : (INavigableItem) instance.GetType()
                                            .GetMethod(FindNodeMethodName)
                                            .Invoke(instance, new object[] {navigableItemRoot, urn});

                                if (itemToSynchronize != null)
                                {
                                    // Same selection steps as the container path, without the
                                    // child walk.
                                    synchronizeInvoke.Invoke(new Action(() =>
                                    {
                                        TreeNode treeNode =
                                            ReflectionUtils.InvokeNonPublicMethod<TreeNode>(objectExplorerService,
                                                "GetTreeNode",
                                                new object[] {itemToSynchronize, true});

                                        if (treeNode != null)
                                        {
                                            if (focusObjectExplorer)
                                            {
                                                ((IVsWindowFrame) ObjectExplorerService.GetObjectExplorerFrame()).Show();
                                            }
                                            else
                                            {
                                                ((IVsWindowFrame) ObjectExplorerService.GetObjectExplorerFrame()).ShowNoActivate();
                                            }

                                            treeNode.TreeView.SelectedNode = treeNode;
                                            treeNode.EnsureVisible();
                                            if (SolroFenSettings.Instance.ExpandOnLocate && !treeNode.IsExpanded)
                                            {
                                                treeNode.Expand();
                                            }
                                        }
                                    }), null);

                                    // Set once an item was found, whatever the UI delegate then
                                    // did.
                                    result = true;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }

                // Stopped on every path. result is false whenever an exception occurred or no item
                // was found.
                PerformanceMeasuringService.StopMeasuring("Synchronize");
                return result;
            }
        }

        #endregion
    }
}
