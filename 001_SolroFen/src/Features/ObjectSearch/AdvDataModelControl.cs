/*
 * Shows a lazily loaded tree of servers and their databases, and reports the object arrays of
 * checked databases to whoever subscribes. Every node's Tag holds a worker: a DataModelWorker for
 * the root, a ServerWorker per server and a DatabaseWorker per database. The workers' Pre/Post
 * callbacks rename nodes while loading and reconcile child nodes against freshly loaded lists.
 * Checking a database, loading its objects, selecting a node or toggling the filter checkbox all
 * end in ReportObjectsVisibility, which raises VisibleDatabasesObjectArraysChanged.
 * UpdateCommandUi turns the global sync command plus the selected node's worker commands into menu
 * items whose Tag holds the Action to run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration.Editors;
using Microsoft.VisualStudio.Shell.Interop;
using SolroFen.Commands;
using SolroFen.Connections;
using SolroFen.Data;
using SolroFen.Features.ObjectSearch.Workers;
using SolroFen.Properties;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Ssms;
using SolroFen.Utils;
using SolroFen.UI.Workers;
using SolroFen.UI.Workers.Specialized;

namespace SolroFen.Features.ObjectSearch
{
    public class AdvDataModelControl
        : UserControl
    {
        /// <summary>
        /// Dummy child given to unloaded nodes so the TreeView shows an expand glyph and raises
        /// BeforeExpand; its Tag is null, so the reconcile methods remove it the first time real
        /// children arrive.
        /// </summary>
        private const string PlaceholderNodeText = "...";

        private IContainer components;
        private TreeView _treeView;
        private MenuStrip _toolStrip;
        /// <summary>
        /// State images for database nodes: index 0 is unchecked and index 1 is checked, because
        /// the constructor adds them in that order and IsChecked and TreeNodeChecked depend on
        /// those indexes.
        /// </summary>
        private ImageList _crodImageList;
        private TableLayoutPanel _tableLayoutPanel;
        private CheckBox _databasesOnlyCheck;

        /// <summary>
        /// Receives one ObjectInfo array per checked database whose objects are loaded, plus a
        /// group object: that single database, their shared server, or DataModel.Instance when they
        /// span servers; the group object is null when nothing qualifies.
        /// </summary>
        public event Action<IEnumerable<ObjectInfo[]>, object> VisibleDatabasesObjectArraysChanged;

        #region Constructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AdvDataModelControl()
        {
            InitializeComponent();

            // In the designer only the generated layout is built; no images, handlers or tree are
            // set up.
            if (DesignMode)
            {
                return;
            }

            _crodImageList.Images.Add(Properties.Resources.Unchecked);
            _crodImageList.Images.Add(Properties.Resources.Checked);

            _toolStrip.ItemClicked += OnToolStripItemClicked;

            _databasesOnlyCheck.Checked = false;

            // With sorting on, nodes are kept ordered by text, so a child's index does not reflect
            // insertion order; lookups below match on worker data rather than position.
            _treeView.Sorted = true;
            _treeView.BeforeExpand += OnTreeViewBeforeExpand;
            _treeView.NodeMouseClick += OnNodeMouseClick;
            _treeView.AfterSelect += OnTreeViewAfterSelect;

            _databasesOnlyCheck.CheckedChanged += OnCheckBoxCheckedChanged;

            // Leaves one root node whose children load on first expand.
            BuildTree();
        }

        #endregion

        #region UpdateCommandUi

        /// <summary>
        /// Reconciles the menu with the current command list by title, position by position.
        /// Example: commands [Reload, Refresh] against items [Reload, Other, X]: index 0 matches
        /// and is updated, index 1 differs and stops the scan, Other and X are removed, and Refresh
        /// is appended.
        /// </summary>
        public void UpdateCommandUi()
        {
            var commands = GetCommands(); // update commands by contexts

            ToolStripItemCollection itemCollection = _toolStrip.Items;
            int commandIndex = 0;
            // keep the leading items that still match the commands
            for (; commandIndex < Math.Min(commands.Count, itemCollection.Count); ++commandIndex)
            {
                if (!(commands[commandIndex].Title == itemCollection[commandIndex].Text))
                {
                    break;
                }
                // The Tag is rebuilt even when the title matches, because GetCommands creates new
                // Executor instances on every call.
                itemCollection[commandIndex].Tag = new Action(commands[commandIndex].Execute);
                itemCollection[commandIndex].Enabled = commands[commandIndex].IsAvailable; // update the UI
            }
            // remove the extra UI commands
            while (commandIndex < itemCollection.Count)
            {
                itemCollection.RemoveAt(commandIndex);
            }
            // add the remaining commands
            while (commandIndex < commands.Count)
            {
                var updatedUi = itemCollection.Add(commands[commandIndex].Title);
                updatedUi.Tag = new Action(commands[commandIndex].Execute);
                updatedUi.Enabled = commands[commandIndex].IsAvailable;
                ++commandIndex;
            }
        }
        
        /// <summary>
        /// The first command always re-syncs with the active query window. It is available only
        /// when the current document frame's view is an ISqlScriptWindowWithConnection; any
        /// exception while checking makes it unavailable. The selected node's worker commands
        /// follow it.
        /// </summary>
        private List<Executor> GetCommands()
        {
            var commands = new List<Executor>();
            commands.Add(new Executor(Constants.ReloadModelCmd, SyncWithCurrentSqlWindow, 
                () =>
                {
                    try
                    {
                        return Selector.Get<IVsWindowFrame, bool>(ShellUtilities.GetCurrentDocumentFrame(), frame => frame != null &&
                            ShellUtilities.GetView(frame) is ISqlScriptWindowWithConnection);
                    }
                    catch
                    {
                        return false;
                    }
                }));

            // Nothing is appended when no node is selected, when its Tag is not a worker, or when
            // the worker's GetCommands delegate is null or returns null.
            var childrenWorker = _treeView.SelectedNode?.Tag as IChildrenWorker;
            if (childrenWorker != null)
            {
                if (childrenWorker.GetCommands != null)
                {
                    var specSpecificCommands = childrenWorker.GetCommands();
                    if (specSpecificCommands != null)
                    {
                        commands.AddRange(specSpecificCommands);
                    }
                }

            }
            return commands;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Public entry point that other code can use to trigger the same sync the menu command
        /// runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SyncWithCurrentSqlWindowTemp()
        {
            SyncWithCurrentSqlWindow();
        }

        /// <summary>
        /// Needs an active connection that targets a database, not only a server. Otherwise it
        /// shows a warning tip. The database request is asynchronous and continues in
        /// OnRequestDatabaseCompleted. Exceptions become an error tip carrying the exception
        /// message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SyncWithCurrentSqlWindow()
        {
            try
            {
                UIConnectionInfo sqlConnection = DteHelper.ActiveUiConnection;

                if (sqlConnection != null)
                {
                    if (!sqlConnection.IsServerOnlyConnection())
                    {
                        DataModel.Instance.RequestDatabaseAsync(sqlConnection, OnRequestDatabaseCompleted);
                        return;
                    }
                }
                TipsController.Instance.PlaceTip(Constants.ActiveServerDatabaseNotFound, TipKind.Warning, Tip.ShowForFiveSeconds);
            }
            catch (Exception ex)
            {
                TipsController.Instance.PlaceTip(Constants.RequestDatabaseFailed + ex.Message,
                    TipKind.Error, Tip.ShowForMinute);
            }
        }

        /// <summary>
        /// Rebuilds the whole tree from nothing. The root's callbacks reconcile server nodes after
        /// a load, and show a refreshing title during a refresh, restoring it afterwards. Errors
        /// are swallowed, and EndUpdate sits in finally so the BeginUpdate call is always balanced.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildTree()
        {
            _treeView.BeginUpdate();
            try
            {
                _treeView.Nodes.Clear();
                TreeNode serversNode = _treeView.Nodes.Add(Constants.Servers);
                var serversWorker = new DataModelWorker
                {
                    PostRequestChildren = servers => AddUnvisitedServersExclusive(serversNode, servers),
                    PreRefreshChildren = () => serversNode.Text = string.Format(Constants.ServersRefreshing, Constants.Servers),
                    PostRefreshChildren = servers =>
                    {
                        serversNode.Text = Constants.Servers;
                        AddUnvisitedServersExclusive(serversNode, servers);
                    },
                };
                // The reload command appears only after the root's children have been requested at
                // least once, and it is disabled while the worker is busy.
                serversWorker.GetCommands = () => !serversWorker.ChildrenRequested ? null : new[]
                {
                    new Executor(Constants.ReloadModelCmd, serversWorker.InvokeRefreshChildren,
                        () => !serversWorker.InProgress),
                };

                serversNode.Tag = serversWorker;

                RefreshTreeNodes(serversNode);

                // Selecting the root makes GetCommands include its worker's commands right away.
                _treeView.SelectedNode = serversNode;
                
            }
            catch
            {
                // do nothing
            }
            finally
            {
                _treeView.EndUpdate();
            }

        }
        
        /// <summary>
        /// Makes the server nodes match the given list without rebuilding nodes that are still
        /// valid. The first GroupJoin removes nodes whose server is absent from the list, which
        /// includes the placeholder whose key is null. The second adds a node for each server that
        /// has no node yet. Example: nodes {A, B, ...} with servers {B, C} leaves {B, C}.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddUnvisitedServersExclusive(TreeNode serversNode, IEnumerable<ServerInfo> servers)
        {
            _treeView.BeginUpdate();
            try
            {
                (from p in serversNode.Nodes.Cast<TreeNode>().GroupJoin(
                        inner: servers,
                        outerKeySelector: node => ((node.Tag as ServerWorker)?.Server),
                        innerKeySelector: server => server,
                        resultSelector: (node, jointServers) => new { Node = node, JointServers = jointServers, })
                    where !p.JointServers.Any()
                    select p.Node)
                    .ToList()
                    .ForEach(node => node.Remove());

                var servers2 = (from p in servers.GroupJoin(
                        inner: serversNode.Nodes.Cast<TreeNode>(),
                        outerKeySelector: server => server,
                        innerKeySelector: node => (node.Tag as ServerWorker)?.Server,
                        resultSelector: (server, jointNodes) => new { Server = server, JointNodes = jointNodes, })
                    where !p.JointNodes.Any()
                    select p.Server)
                    .ToArray();

                for (var index = 0; index < servers2.Count(); index++)
                {
                    ServerInfo server = servers2[index];
                    var serverNode = serversNode.Nodes.Add(server.Title);
                    // Each server worker reconciles its database nodes after a load or a refresh,
                    // and shows a refreshing title while a refresh runs.
                    var worker =
                        new ServerWorker(server)
                        {
                            PostRequestChildren = databases => AddUnvisitedDatabases(serverNode, databases),
                            PreRefreshChildren = () => serverNode.Text = string.Format(Constants.ServersRefreshing, server.Title),
                            PostRefreshChildren = databases =>
                            {
                                serverNode.Text = server.Title;
                                AddUnvisitedDatabases(serverNode, databases);
                            },
                        };
                    worker.GetCommands = () => !worker.ChildrenRequested ? null : new[]
                    {
                        new Executor(Constants.ReloadModelCmd, worker.InvokeRefreshChildren,
                        () => !worker.InProgress),
                    };
                    serverNode.Tag = worker;
                    // The new server starts with only the placeholder, so its databases load when
                    // it is first expanded.
                    RefreshTreeNodes(serverNode);
                }
            }
            catch
            {
                // do nothing
            }
            finally
            {
                _treeView.EndUpdate();
            }
        }
        
        /// <summary>
        /// Applies the same two-way reconcile to database nodes under one server. New database
        /// nodes get no placeholder, so they cannot be expanded; their objects are loaded by
        /// checking the node instead. The worker's callbacks show a loading or refreshing title and
        /// then report visibility again, because the object arrays have changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddUnvisitedDatabases(TreeNode serverNode, IEnumerable<DatabaseInfo> databases)
        {
            _treeView.BeginUpdate();
            try
            {
                (from p in serverNode.Nodes.Cast<TreeNode>().GroupJoin(
                        inner: databases,
                        outerKeySelector: node => ((node.Tag as DatabaseWorker)?.Database),
                        innerKeySelector: database => database,
                        resultSelector: (node, jointDatabases) => new { Node = node, JointDatabases = jointDatabases, })
                    where !p.JointDatabases.Any()
                    select p.Node)
                    .ToList()
                    .ForEach(node => node.Remove());

                var databases2 = (from p in databases.GroupJoin(
                        inner: serverNode.Nodes.Cast<TreeNode>(),
                        outerKeySelector: database => database,
                        innerKeySelector: node => (node.Tag as DatabaseWorker)?.Database,
                        resultSelector: (database, jointNodes) => new { Database = database, JointNodes = jointNodes, })
                    where !p.JointNodes.Any()
                    select p.Database)
                    .ToArray();

                for (var index = 0; index < databases2.Count(); index++)
                {
                    DatabaseInfo database = databases2[index];
                    var databaseNode = serverNode.Nodes.Add(database.Name);
                    var worker =
                        new DatabaseWorker(database)
                        {
                            PreRequestChildren = () => databaseNode.Text = string.Format(Constants.ObjectsLoading, database.Name),
                            PostRequestChildren = objects =>
                            {
                                databaseNode.Text = database.Name;
                                ReportObjectsVisibility();
                            },
                            PreRefreshChildren = () => databaseNode.Text = string.Format(Constants.ObjectsRefreshing, database.Name),
                            PostRefreshChildren = objects =>
                            {
                                databaseNode.Text = database.Name;
                                ReportObjectsVisibility();
                            },
                        };
                    worker.GetCommands = () => !worker.ChildrenRequested ? null : new[]
                    {
                        new Executor(Constants.ReloadModelCmd, worker.InvokeRefreshChildren,
                        () => !worker.InProgress),
                    };
                    databaseNode.Tag = worker;
                    // Gives the node the unchecked image and raises the visibility event; this
                    // happens once for each database node added.
                    TreeNodeChecked(databaseNode, false);
                }
            }
            catch
            {
                // do nothing
            }
            finally
            {
                _treeView.EndUpdate();
            }
        }

        /// <summary>
        /// Discards any existing children and leaves only the placeholder, so the next expand loads
        /// them again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RefreshTreeNodes(TreeNode node)
        {
            _treeView.BeginUpdate();
            
            try
            {
                node.Nodes.Clear();
                node.Nodes.Add(PlaceholderNodeText);
            }
            catch
            {
                // ignore
            }
            finally
            {
                _treeView.EndUpdate();
            }
        }

        /// <summary>
        /// The check state is held only in the state image index, not in TreeNode.Checked.
        /// </summary>
        private bool IsChecked(TreeNode node)
        {
            return node.StateImageIndex == 1;
        }

        /// <summary>
        /// Checking a database asks its worker for objects. The report that follows right away
        /// skips that database while its Children is still null, and the worker's
        /// PostRequestChildren reports again once the objects have loaded.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TreeNodeChecked(TreeNode node, bool isChecked)
        {
            node.StateImageIndex = isChecked ? 1 : 0;
            if (isChecked)
            {
                var databaseWorker = node.Tag as DatabaseWorker;
                if (databaseWorker != null)
                {
                    databaseWorker.EnsureChildrenRequested();
                }
            }
            ReportObjectsVisibility();
        }

        /// <summary>
        /// Walks the whole tree from the single root node. When "checked databases only" is on and
        /// a node is selected, the walk covers only that node's subtree. With no subscribers it
        /// returns before collecting anything.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReportObjectsVisibility()
        {
            TreeNode treeNode = _treeView.Nodes[0];

            if (_databasesOnlyCheck.Checked && _treeView.SelectedNode != null)
            {
                treeNode = _treeView.SelectedNode;
            }

            if (VisibleDatabasesObjectArraysChanged == null)
            {
                return;
            }
            var databaseObjectArrays = new List<ObjectInfo[]>();

            object visibilityGroupObject = null;

            GetVisibleDatabaseObjectArray(treeNode, databaseObjectArrays, ref visibilityGroupObject);

            VisibleDatabasesObjectArraysChanged(databaseObjectArrays, visibilityGroupObject);
        }
        
        /// <summary>
        /// Depth-first walk in which database nodes end their branch. A database contributes only
        /// when it is checked and its Children are loaded. The group object widens as databases are
        /// found: the first database, then its server if a second database shares it, then
        /// DataModel.Instance once two servers are involved.
        /// </summary>
        private void GetVisibleDatabaseObjectArray(TreeNode treeNode, List<ObjectInfo[]> databaseObjectArrays, ref object visibilityGroupObject)
        {
            var worker = treeNode.Tag as DatabaseWorker;
            if (worker != null)
            {
                if (!IsChecked(treeNode) || worker.Children == null)
                {
                    return;
                }
                databaseObjectArrays.Add(worker.Children);
                // Trace with db1 and db2 on server S1 and db3 on S2: db1 sets db1, db2 widens it
                // to S1, and db3 finds S1 is not S2 and sets Instance. Once the value is Instance,
                // neither cast matches, so it no longer changes.
                if (visibilityGroupObject != null)
                {
                    var database = visibilityGroupObject as DatabaseInfo;
                    // The comparisons use object identity, not Equals.
                    if (database != null && !ReferenceEquals(database, worker.Database))
                    {
                        visibilityGroupObject = database.Server;
                    }
                    var server = visibilityGroupObject as ServerInfo;
                    if (server != null && !ReferenceEquals(server, worker.Database.Server))
                    {
                        visibilityGroupObject = DataModel.Instance;
                    }
                }
                else
                {
                    visibilityGroupObject = worker.Database;
                }
                return;
            }
            foreach (TreeNode node in treeNode.Nodes)
            {
                GetVisibleDatabaseObjectArray(node, databaseObjectArrays, ref visibilityGroupObject);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// A single-column table puts the tree in row 0, which fills the space, and the filter
        /// checkbox in row 1 at a fixed 28 pixels, below the menu. HideSelection is off so the
        /// selected node stays highlighted after focus leaves the tree.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._treeView = new System.Windows.Forms.TreeView();
            this._crodImageList = new System.Windows.Forms.ImageList(this.components);
            this._toolStrip = new System.Windows.Forms.MenuStrip();
            this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._databasesOnlyCheck = new System.Windows.Forms.CheckBox();
            this._tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _treeView
            // 
            this._treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._treeView.HideSelection = false;
            this._treeView.Location = new System.Drawing.Point(3, 3);
            this._treeView.Name = "_treeView";
            this._treeView.Size = new System.Drawing.Size(292, 188);
            this._treeView.StateImageList = this._crodImageList;
            this._treeView.TabIndex = 0;
            // 
            // _crodImageList
            // 
            this._crodImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this._crodImageList.ImageSize = new System.Drawing.Size(16, 16);
            this._crodImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // _toolStrip
            // 
            this._toolStrip.Location = new System.Drawing.Point(0, 0);
            this._toolStrip.Name = "_toolStrip";
            this._toolStrip.Size = new System.Drawing.Size(298, 24);
            this._toolStrip.TabIndex = 1;
            this._toolStrip.Text = "_toolStrip";
            // 
            // _tableLayoutPanel
            // 
            this._tableLayoutPanel.ColumnCount = 1;
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tableLayoutPanel.Controls.Add(this._databasesOnlyCheck, 0, 1);
            this._tableLayoutPanel.Controls.Add(this._treeView, 0, 0);
            this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel.Location = new System.Drawing.Point(0, 24);
            this._tableLayoutPanel.Name = "_tableLayoutPanel";
            this._tableLayoutPanel.RowCount = 2;
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this._tableLayoutPanel.Size = new System.Drawing.Size(298, 222);
            this._tableLayoutPanel.TabIndex = 2;
            // 
            // _databasesOnlyCheck
            // 
            this._databasesOnlyCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this._databasesOnlyCheck.AutoSize = true;
            this._databasesOnlyCheck.Location = new System.Drawing.Point(3, 199);
            this._databasesOnlyCheck.Name = "_databasesOnlyCheck";
            this._databasesOnlyCheck.Size = new System.Drawing.Size(292, 17);
            this._databasesOnlyCheck.TabIndex = 2;
            this._databasesOnlyCheck.Text = "Search in checked databases only";
            this._databasesOnlyCheck.UseVisualStyleBackColor = true;
            // 
            // AdvDataModelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._tableLayoutPanel);
            this.Controls.Add(this._toolStrip);
            this.Name = "AdvDataModelControl";
            this.Size = new System.Drawing.Size(298, 246);
            this._tableLayoutPanel.ResumeLayout(false);
            this._tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region #member function handlers
        /// <summary>
        /// Only a click on the state image of a database node toggles its check; clicks on the text
        /// just select the node.
        /// </summary>
        private void OnNodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeViewHitTestInfo nodeUnderMouse = _treeView.HitTest(e.X, e.Y);
            // toggle checked state only when the state image is hit
            if (nodeUnderMouse.Location == TreeViewHitTestLocations.StateImage)
            {
                if (nodeUnderMouse.Node.Tag is DatabaseWorker)
                {
                    TreeNodeChecked(nodeUnderMouse.Node,
                        !IsChecked(nodeUnderMouse.Node));
                }
            }
        }

        /// <summary>
        /// Selection changes what is reported only while the filter limits reporting to the
        /// selected subtree.
        /// </summary>
        private void OnTreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!_databasesOnlyCheck.Checked)
            {
                return;
            }
            ReportObjectsVisibility();
        }
        /// <summary>
        /// Items whose Tag is not an Action do nothing when clicked.
        /// </summary>
        private void OnToolStripItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag is Action func)
            {
                func();
            }
        }

        /// <summary>
        /// Expanding a node asks its worker to load its children; the worker's Post callbacks then
        /// replace the placeholder.
        /// </summary>
        private void OnTreeViewBeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            IChildrenWorker worker = e.Node.Tag as IChildrenWorker;

            if (worker != null)
            {
                worker.EnsureChildrenRequested();
            }
        }

        /// <summary>
        /// A null result means no database was found, and the tree is left alone. Otherwise the
        /// root loads its servers, and its callback finds the matching server node. That server
        /// then loads its databases, and the inner callback finds the database node. Nesting the
        /// callbacks ensures each lookup runs only after that level's nodes exist.
        /// </summary>
        private void OnRequestDatabaseCompleted(DatabaseInfo database)
        {

            if (database == null)
            {
                return;
            }

            TreeNode serversNode = _treeView.Nodes[0];

            ((DataModelWorker)serversNode.Tag).InvokeRequestChildren(true, () =>
            {
                TreeNode serverNode =
                    serversNode.Nodes.Cast<TreeNode>()
                        .FirstOrDefault(
                            node => ((node.Tag as ServerWorker)?.Server) == database.Server);
                if (serverNode == null)
                {
                    return;
                }

                ((ServerWorker)serverNode.Tag).InvokeRequestChildren(true, () =>
                {
                    TreeNode databaseNode =
                        serverNode.Nodes.Cast<TreeNode>().FirstOrDefault(
                            node =>
                                (node.Tag as DatabaseWorker)?.Database == database);
                    if (databaseNode == null)
                    {
                        return;
                    }
                    // Checking the node also starts loading its objects. Selecting it makes its
                    // commands appear and, with the filter on, limits the report to it.
                    TreeNodeChecked(databaseNode, true);
                    _treeView.SelectedNode = databaseNode;
                });
            });

        }

        /// <summary>
        /// Switching between the whole tree and the selected subtree changes which databases count,
        /// so the report is rebuilt.
        /// </summary>
        private void OnCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            ReportObjectsVisibility();
        }
        #endregion
    }
}
