/*
 * A WinForms control that shows servers and their databases as a tree whose nodes load on demand.
 * The user ticks databases through state images, and the control raises
 * VisibleDatabasesObjectArraysChanged with the loaded object arrays of the ticked databases plus
 * the narrowest object that covers them all. Each node keeps a worker in its Tag. The callbacks
 * wired here merge the lists a worker returns into the node's children and show loading or
 * refreshing text meanwhile. On every application idle the menu strip is rebuilt from a fixed
 * "Sync with SSMS" command plus the selected worker's commands.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Commands;
using SolroFen.Connections;
using SolroFen.Data;
using SolroFen.Properties;
using SolroFen.Ssms;
using SolroFen.UI.Workers;
using SolroFen.UI.Workers.Specialized;

namespace SolroFen.UI
{
    public class AdvDataModelControl : UserControl
    {
        private IContainer components;
        private TreeView treeView;
        private CheckBox hideSystemCheckBox;
        private MenuStrip menuStrip;
        private ImageList imageList;
        private TableLayoutPanel mainTableLayoutPanel;


        public AdvDataModelControl()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                treeView.Sorted = true;
                // The order matters: the unchecked image gets index 0 and the checked image index
                // 1, which IsDatabaseChecked and SetDatabaseChecked depend on.
                imageList.Images.Add(Properties.Resources.Unchecked);
                imageList.Images.Add(Properties.Resources.Checked);
                treeView.BeforeExpand += treeView_BeforeExpand;
                treeView.NodeMouseClick += treeView_NodeMouseClick;
                menuStrip.ItemClicked += menuStrip_ItemClicked;
                // The box is cleared before its handler is attached, so setup does not raise the
                // objects event.
                hideSystemCheckBox.Checked = false;
                hideSystemCheckBox.CheckedChanged += hideSystemCheckBox_CheckedChanged;
                treeView.AfterSelect += treeView_AfterSelect;

                // Application.Idle is static, so this subscription is removed again in Dispose.
                Application.Idle += Application_Idle;
                RequestDataModel();
            }
        }


        /// <summary>
        /// Rebinds leading menu items whose text matches the executor titles in order, then drops
        /// everything from the first mismatch and appends the rest. Example: items [Sync, Refresh]
        /// with executors [Sync] stop at index 1 and Refresh is removed; items [Sync] with
        /// executors [Sync, Refresh] keep Sync and add Refresh.
        /// </summary>
        private void UpdateCommands()
        {
            var executors = CreateCommandList();
            var items = menuStrip.Items;

            var intersectItemCount = Math.Min(executors.Count, items.Count);
            var index = 0;
            for (; index < intersectItemCount; index++)
            {
                var executor = executors[index];
                if (executor.Title != items[index].Text)
                {
                    break;
                }
                // Executors are created fresh on every call, so even a kept item gets a new
                // delegate and a new Enabled state.
                items[index].Tag = new Action(executor.Execute);
                items[index].Enabled = executor.IsAvailable;
            }
            while (index < items.Count)
            {
                items.RemoveAt(index);
            }
            for (; index < executors.Count; index++)
            {
                var toolStripMenuItem = items.Add(executors[index].Title);
                toolStripMenuItem.Tag = new Action(executors[index].Execute);
                toolStripMenuItem.Enabled = executors[index].IsAvailable;
            }
        }


        private List<Executor> CreateCommandList()
        {
            var list = new List<Executor>();
            // Its availability check runs on each idle and repeats the guards in
            // SyncWithCurrentSqlWindow, so the item is disabled whenever sync would return early.
            list.Add(new Executor("Sync with SSMS", SyncWithCurrentSqlWindow, () =>
            {
                if (DteHelper.ActiveUiConnection == null) return false;
                var coreConnection = DteHelper.ActiveUiConnection.ObtainCoreConnection() as Microsoft.SqlServer.Management.Common.SqlConnectionInfo;
                if (coreConnection == null) return false;
                return coreConnection.DatabaseName != string.Empty;
            }));
            // Placeholder nodes have no Tag, so selecting one adds no worker commands.
            var worker = treeView.SelectedNode != null ? treeView.SelectedNode.Tag as IChildrenWorker : null;
            if (worker != null && worker.GetCommands != null)
            {
                var poolingCommands = worker.GetCommands();
                if (poolingCommands != null)
                {
                    list.AddRange(poolingCommands);
                }
            }
            return list;
        }


        public void SyncWithCurrentSqlWindowTemp()
        {
            SyncWithCurrentSqlWindow();
        }


        /// <summary>
        /// Returns silently when there is no active connection, when it is not a SqlConnectionInfo,
        /// or when its database name is empty. Otherwise SelectDatabase runs as the callback with
        /// the resolved DatabaseInfo.
        /// </summary>
        private void SyncWithCurrentSqlWindow()
        {
            Microsoft.SqlServer.Management.Common.SqlConnectionInfo ci;
            {
                if (DteHelper.ActiveUiConnection == null) return;
                if ((ci = DteHelper.ActiveUiConnection.ObtainCoreConnection() as Microsoft.SqlServer.Management.Common.SqlConnectionInfo) == null) return;
                if (ci.DatabaseName == string.Empty) return;
            }
            DataModel.Instance.RequestDatabaseAsync(DteHelper.ActiveUiConnection, ci, SelectDatabase);
        }


        /// <summary>
        /// Walks down level by level: it finds the server node inside the data model worker's
        /// callback, then the database node inside the server worker's callback. Matching is by
        /// reference, so the data model must hand back the same ServerInfo and DatabaseInfo
        /// instances that the nodes hold. If either node is missing, nothing is ticked or selected.
        /// </summary>
        private void SelectDatabase(DatabaseInfo database)
        {
            if (database == null) return;

            var serversNode = treeView.Nodes[0];
            // Relies on RequestDataModel having made a single root node tagged with a
            // DataModelWorker.
            var dataModelWorker = (DataModelWorker)serversNode.Tag;
            dataModelWorker.InvokeRequestChildren(true, () =>
            {
                var serverNode = serversNode.Nodes.Cast<TreeNode>().FirstOrDefault(e => e.Tag is ServerWorker && ReferenceEquals(((ServerWorker)e.Tag).Server, database.Server));
                if (serverNode == null) return;

                var serverWorker = (ServerWorker)serverNode.Tag;
                serverWorker.InvokeRequestChildren(true, () =>
                {
                    var databaseNode = serverNode.Nodes.Cast<TreeNode>().FirstOrDefault(e => e.Tag is DatabaseWorker && ReferenceEquals(((DatabaseWorker)e.Tag).Database, database));
                    if (databaseNode != null)
                    {
                        SetDatabaseChecked(databaseNode, true);
                        treeView.SelectedNode = databaseNode;
                    }
                });
            });
        }


        /// <summary>
        /// Rebuilds the tree as one root node with a placeholder child. Its servers arrive on first
        /// expand through treeView_BeforeExpand and are merged by RequestServers.
        /// </summary>
        private void RequestDataModel()
        {
            treeView.BeginUpdate();
            try
            {
                treeView.Nodes.Clear();

                var serversName = SR.Servers;
                var serversNode = treeView.Nodes.Add(serversName);
                var worker = new DataModelWorker();
                worker.PostRequestChildren = servers => RequestServers(serversNode, servers);
                // The root text shows the refreshing format until PostRefreshChildren restores the
                // plain name.
                worker.PreRefreshChildren = () => serversNode.Text = string.Format(SR.Refreshing, serversName);
                worker.PostRefreshChildren = servers =>
                {
                    serversNode.Text = serversName;
                    RequestServers(serversNode, servers);
                };
                // Refresh is offered only after the first request and is enabled only while the
                // worker is not in progress.
                worker.GetCommands = () =>
                {
                    if (!worker.ChildrenRequested)
                    {
                        return null;
                    }
                    return new[] { new Executor(Properties.Resources.Refresh, worker.InvokeRefreshChildren, () => !worker.InProgress) };
                };
                serversNode.Tag = worker;

                EnsureNodeChildren(serversNode);
                treeView.SelectedNode = serversNode;
            }
            finally
            {
                treeView.EndUpdate();
            }
        }


        /// <summary>
        /// Merges the server list into existing nodes so that nodes which survive keep their
        /// children and expanded state. Nodes without a matching server are removed, including the
        /// placeholder, whose null key matches nothing. Servers without a node get a new node, a
        /// worker and their own placeholder.
        /// </summary>
        private void RequestServers(TreeNode node, IEnumerable<ServerInfo> servers)
        {
            treeView.BeginUpdate();
            try
            {
                var leftNodes = node.Nodes.Cast<TreeNode>().GroupJoin(servers, e => e.Tag is ServerWorker ? ((ServerWorker)e.Tag).Server : null, e => e, (e, jointServers) => new { Node = e, JointServers = jointServers });
                var removeErrorLoggingAndJobServerNodes = leftNodes.Where(item => item.JointServers.Count() == 0);
                var removeNodes = removeErrorLoggingAndJobServerNodes.Select(item => item.Node).ToList();
                removeNodes.ForEach(e => e.Remove());

                var leftServers = servers.GroupJoin(node.Nodes.Cast<TreeNode>(), e => e, e => e.Tag is ServerWorker ? ((ServerWorker)e.Tag).Server : null, (e, jointNodes) => new { Server = e, JointNodes = jointNodes });
                var createNewNodeAndChildServers = leftServers.Where(item => item.JointNodes.Count() == 0);
                var newServers = createNewNodeAndChildServers.Select(item => item.Server).ToArray();
                for (var index = 0; index < newServers.Count(); index++)
                {
                    var server = newServers[index];
                    var serverNode = node.Nodes.Add(server.Title);

                    // serverNode and server are declared inside the loop, so each node's callbacks
                    // capture that node and server only.
                    var worker = new ServerWorker(server);
                    worker.PostRequestChildren = databases => RequestDatabases(serverNode, databases);
                    worker.PreRefreshChildren = () => serverNode.Text = string.Format(SR.Refreshing, server.Title);
                    worker.PostRefreshChildren = databases =>
                    {
                        serverNode.Text = server.Title;
                        RequestDatabases(serverNode, databases);
                    };

                    worker.GetCommands = () =>
                    {
                        if (!worker.ChildrenRequested)
                        {
                            return null;
                        }
                        return new[] { new Executor(Properties.Resources.Refresh, worker.InvokeRefreshChildren, () => !worker.InProgress) };
                    };

                    serverNode.Tag = worker;
                    EnsureNodeChildren(serverNode);
                }
            }
            finally
            {
                treeView.EndUpdate();
            }
        }


        /// <summary>
        /// The same merge as RequestServers, applied to databases. New database nodes get no
        /// placeholder, so they stay leaves showing the unchecked image. Their objects load only
        /// once they are ticked.
        /// </summary>
        private void RequestDatabases(TreeNode node, IEnumerable<DatabaseInfo> databases)
        {
            treeView.BeginUpdate();
            try
            {
                var leftNodes = node.Nodes.Cast<TreeNode>().GroupJoin(databases, e => e.Tag is DatabaseWorker ? ((DatabaseWorker)e.Tag).Database : null, e => e, (e, jointDatabases) => new { Node = e, JointDatabases = jointDatabases });
                var removeErrorLoggingAndJobServerNodes = leftNodes.Where(item => item.JointDatabases.Count() == 0);
                var removeNodes = removeErrorLoggingAndJobServerNodes.Select(item => item.Node).ToList();
                removeNodes.ForEach(e => e.Remove());

                var leftDatabases = databases.GroupJoin(node.Nodes.Cast<TreeNode>(), e => e, e => e.Tag is DatabaseWorker ? ((DatabaseWorker)e.Tag).Database : null, (e, jointNodes) => new { Database = e, JointNodes = jointNodes });
                var createNewNodeAndChildServers = leftDatabases.Where(item => item.JointNodes.Count() == 0);
                var newDatabases = createNewNodeAndChildServers.Select(item => item.Database).ToArray();
                for (var index = 0; index < newDatabases.Count(); index++)
                {
                    var database = newDatabases[index];
                    var databaseNode = node.Nodes.Add(database.Name);

                    var worker = new DatabaseWorker(database);
                    worker.PreRequestChildren = () => databaseNode.Text = string.Format(SR.Loading, database.Name);
                    // The object list is ignored here; RequestObjects reads worker.Children again
                    // across the whole tree.
                    worker.PostRequestChildren = objects =>
                    {
                        databaseNode.Text = database.Name;
                        RequestObjects();
                    };
                    worker.PreRefreshChildren = () => databaseNode.Text = string.Format(SR.Refreshing, database.Name);
                    worker.PostRefreshChildren = objects =>
                    {
                        databaseNode.Text = database.Name;
                        RequestObjects();
                    };
                    worker.GetCommands = () =>
                    {
                        if (!worker.ChildrenRequested)
                        {
                            return null;
                        }
                        return new[] { new Executor(Properties.Resources.Refresh, worker.InvokeRefreshChildren, () => !worker.InProgress) };
                    };
                    databaseNode.Tag = worker;
                    // Besides setting the unchecked image, this calls RequestObjects, so the event
                    // fires once for each added database.
                    SetDatabaseChecked(databaseNode, false);
                }
            }
            finally
            {
                treeView.EndUpdate();
            }
        }


        /// <summary>
        /// A single placeholder child makes the TreeView draw an expand glyph before the real
        /// children are known.
        /// </summary>
        private void EnsureNodeChildren(TreeNode node)
        {
            treeView.BeginUpdate();
            try
            {
                node.Nodes.Clear();
                node.Nodes.Add(SR.Loading);
            }
            finally
            {
                treeView.EndUpdate();
            }
        }


        private static bool IsDatabaseChecked(TreeNode node)
        {
            return node.StateImageIndex == 1;
        }


        /// <summary>
        /// Ticking starts the database's first object request. The event is raised at once,
        /// skipping the database while Children is null, and again from PostRequestChildren once
        /// the objects arrive. Unticking only drops the database from the next report.
        /// </summary>
        private void SetDatabaseChecked(TreeNode node, bool isChecked)
        {
            node.StateImageIndex = isChecked ? 1 : 0;
            if (isChecked)
            {
                var worker = node.Tag as DatabaseWorker;
                if (worker != null)
                {
                    worker.EnsureChildrenRequested();
                }
            }
            RequestObjects();
        }


        /// <summary>
        /// When the box is ticked and a node is selected, only that node's subtree is scanned;
        /// otherwise the walk starts at the root. Nothing is computed if the event has no
        /// subscribers.
        /// </summary>
        private void RequestObjects()
        {
            var rootNode = treeView.Nodes[0];
            if (hideSystemCheckBox.Checked && treeView.SelectedNode != null)
            {
                rootNode = treeView.SelectedNode;
            }
            if (VisibleDatabasesObjectArraysChanged != null)
            {
                var s = new List<ObjectInfo[]>();
                object refreshObject = null;
                LoadObject(rootNode, s, ref refreshObject);
                VisibleDatabasesObjectArraysChanged(s, refreshObject);
            }
        }


        /// <summary>
        /// Depth-first walk that collects Children from ticked, loaded database nodes and widens
        /// refreshObject as it goes. The first database sets it to that DatabaseInfo. A second one
        /// on the same server widens it to that ServerInfo, and one on another server widens it to
        /// DataModel.Instance. Example: A and B on S1 give S1; adding C on S2 gives
        /// DataModel.Instance.
        /// </summary>
        private void LoadObject(TreeNode node, List<ObjectInfo[]> objectArrays, ref object refreshObject)
        {
            var worker = node.Tag as DatabaseWorker;
            if (worker != null)
            {
                if (IsDatabaseChecked(node) && worker.Children != null)
                {
                    objectArrays.Add(worker.Children);
                    if (refreshObject != null)
                    {//update depth of refresh ref object
                        var database = refreshObject as DatabaseInfo;
                        if (database != null && !ReferenceEquals(database, worker.Database))
                        {//more then one database
                            refreshObject = database.Server; //try update depth to refresh parent server
                        }
                        var server = refreshObject as ServerInfo;
                        if (server != null && !ReferenceEquals(server, worker.Database.Server))
                        {//more then one server
                            refreshObject = DataModel.Instance;//refresh root
                            // Only this call exits; the parent's loop goes on collecting arrays.
                            // Since DataModel.Instance matches neither cast, refreshObject keeps
                            // that value from here on.
                            return;
                        }
                    }
                    else refreshObject = worker.Database;
                }
            }
            else
            {
                foreach (TreeNode childNode in node.Nodes)
                {
                    LoadObject(childNode, objectArrays, ref refreshObject);
                }
            }
        }


        /// <summary>
        /// The second argument is null when nothing ticked is loaded; otherwise it is a
        /// DatabaseInfo, a ServerInfo or DataModel.Instance, as LoadObject decides.
        /// </summary>
        public event Action<IEnumerable<ObjectInfo[]>, object> VisibleDatabasesObjectArraysChanged;


        /// <summary>
        /// Detaching from the static Idle event keeps it from holding a reference to the disposed
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Application.Idle -= Application_Idle;
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// The menu strip docks at the top; below it, a one-column table puts the tree in a row
        /// that fills the space and the checkbox in a fixed 28-pixel row. The tree draws its state
        /// images from imageList.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeView = new System.Windows.Forms.TreeView();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.hideSystemCheckBox = new System.Windows.Forms.CheckBox();
            this.mainTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(3, 3);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(292, 188);
            this.treeView.StateImageList = this.imageList;
            this.treeView.TabIndex = 0;
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // menuStrip
            // 
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(298, 24);
            this.menuStrip.TabIndex = 1;
            this.menuStrip.Text = "menuStrip";
            // 
            // mainTableLayoutPanel
            // 
            this.mainTableLayoutPanel.ColumnCount = 1;
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.mainTableLayoutPanel.Controls.Add(this.hideSystemCheckBox, 0, 1);
            this.mainTableLayoutPanel.Controls.Add(this.treeView, 0, 0);
            this.mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTableLayoutPanel.Location = new System.Drawing.Point(0, 24);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            this.mainTableLayoutPanel.RowCount = 2;
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.mainTableLayoutPanel.Size = new System.Drawing.Size(298, 222);
            this.mainTableLayoutPanel.TabIndex = 2;
            // 
            // hideSystemCheckBox
            // 
            this.hideSystemCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.hideSystemCheckBox.AutoSize = true;
            this.hideSystemCheckBox.Location = new System.Drawing.Point(3, 199);
            this.hideSystemCheckBox.Name = "hideSystemCheckBox";
            this.hideSystemCheckBox.Size = new System.Drawing.Size(292, 17);
            this.hideSystemCheckBox.TabIndex = 2;
            this.hideSystemCheckBox.Text = "Hide System Databases";
            this.hideSystemCheckBox.UseVisualStyleBackColor = true;
            // 
            // AdvDataModelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainTableLayoutPanel);
            this.Controls.Add(this.menuStrip);
            this.Name = "AdvDataModelControl";
            this.Size = new System.Drawing.Size(298, 246);
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.mainTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        /// <summary>
        /// The first expand of a node starts its worker's child request, and the placeholder shows
        /// until the Post callbacks merge in the results.
        /// </summary>
        private static void treeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            var worker = e.Node.Tag as IChildrenWorker;
            if (worker != null)
            {
                worker.EnsureChildrenRequested();
            }
        }


        /// <summary>
        /// Toggles the tick only when the click lands on the state image of a database node. Clicks
        /// on a label just select the node.
        /// </summary>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            var hitTestInfo = treeView.HitTest(e.X, e.Y);

            DatabaseWorker worker;
            if (hitTestInfo.Location != TreeViewHitTestLocations.StateImage || (worker = hitTestInfo.Node.Tag as DatabaseWorker) == null)
            {
                return;
            }

            SetDatabaseChecked(hitTestInfo.Node, !IsDatabaseChecked(hitTestInfo.Node));
        }


        private static void menuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // The Tag holds the Action bound by UpdateCommands; items without one do nothing.
            var action = e.ClickedItem.Tag as Action;
            if (action != null)
            {
                action();
            }
        }


        private void hideSystemCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            RequestObjects();
        }


        /// <summary>
        /// Selection only changes the report while the checkbox limits the scan to the selected
        /// subtree.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (hideSystemCheckBox.Checked)
            {
                RequestObjects();
            }
        }


        /// <summary>
        /// Rebuilding on idle keeps availability in step with the SSMS connection and worker
        /// progress, with no explicit change notifications.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            UpdateCommands();
        }
    }
}
