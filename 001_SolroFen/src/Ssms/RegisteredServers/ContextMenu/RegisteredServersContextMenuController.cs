/*
 * Adds extra commands to the context menu of the SQL Server Registered Servers tree. The
 * singleton's constructor does all the setup once. It opens the tool window, reaches the tree
 * through reflection, inserts six items at the top of the menu, and hooks the menu's Popup event
 * to show or hide them. The handlers can open the current query editor on the selected server, add
 * that server to the preferred connections and save settings, or expand or collapse the selected
 * node. Calling EnsureAlive only reads Instance, which runs that constructor.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.RegisteredServers;
using Microsoft.VisualStudio.Shell.Interop;
using SolroFen.Connections;
using SolroFen.Controllers.Tips;
using SolroFen.Logging;
using SolroFen.Reflection;
using SolroFen.Settings;
using SolroFen.Settings.Connections;
using SolroFen.Ssms.Editor;
using SolroFen.Utils;

namespace SolroFen.Ssms.RegisteredServers.ContextMenu
{
	public class RegisteredServersContextMenuController
	{
		private static readonly AddinLogger Log = AddinLogManager.GetCurrentClassLogger();

		/// <summary>
		/// Created during static initialization, so the menu wiring happens once, the first time
		/// the class is used.
		/// </summary>
		public static RegisteredServersContextMenuController Instance = new RegisteredServersContextMenuController();

		private RegisteredServersContextMenuController()
		{
			Log.Log(NLog.LogLevel.Trace, "EnsureInit RegisteredServersContextMenuController...", new object[0]);
			// A failure anywhere in the lookup or wiring is logged and swallowed, which leaves the
			// menu unchanged.
			try
			{
				// FTW_fForceCreate creates the Registered Servers window if it is not yet open, so
				// the tree exists before it is read.
				var registeredServersView = ShellUtilities.GetView(
					ShellUtilities.GetToolFrame(__VSFINDTOOLWIN.FTW_fForceCreate,
					                            new Guid("<registered servers tool window guid>")));

				// The tree is a non-public field reached by reflection. If a member name does not
				// match, the exception lands in the catch below.
				var sqlEngineRegisteredServersTree =
					ReflectionUtils.GetNonPublicField<TreeView>(
						ReflectionUtils.GetProperty(registeredServersView, "<registered servers control property>", null),
						"_sqlRegisteredServersTree");

				// Cast to IList so items can be inserted at a given index rather than appended.
				var contextMenu = (IList)sqlEngineRegisteredServersTree.ContextMenu.MenuItems;

				// A server counts as selected when the tree's SelectedServer property is non-null.
				Func<bool> serverSelected = () => ActiveServerSelected(sqlEngineRegisteredServersTree) != null;

				// True only when the selected node has children and is the root or lies under it.
				// The loop walks up through the parents. For a node two levels below the root, it
				// checks the node, then its parent, then the root, and stops as true. A leaf node
				// is always false.
				Func<bool> expandableNodeSelected = () =>
				                                    {
				                                    	var result = false;
				                                    	var selected = sqlEngineRegisteredServersTree.SelectedNode;
				                                    	if (selected == null || selected.Nodes.Count <= 0)
				                                    	{
				                                    		return result;
				                                    	}

				                                    	var rootNode = ReflectionUtils.GetNonPublicProperty<TreeNode>(
				                                    		sqlEngineRegisteredServersTree, "<root node property>", null);

				                                    	var node = selected;
				                                    	while (node != null && !result)
				                                    	{
				                                    		result = node == rootNode;
				                                    		node = node.Parent;
				                                    	}

				                                    	return result;
				                                    };

				// Each item is paired with the predicate that decides whether it shows. The
				// separators use the predicate of the group above them, so they disappear together
				// with that group.
				var commands = new[]
				{
					new
					{
						MenuItem = new MenuItem(@"(Driven) Open Query Editor", delegate
						                                                       {
						                                                       	ExecuteSafe(() => OpenQueryEditor(sqlEngineRegisteredServersTree),
						                                                       	            "Failed to Open Query Editor.");
						                                                       }),
						GetEnabled = serverSelected
					},

					new
					{
						MenuItem = new MenuItem(@"(Driven) Edit Connections", delegate
						                                                      {
						                                                      	ExecuteSafe(() => EditConnections(sqlEngineRegisteredServersTree),
						                                                      	            "Failed to Edit Connections.");
						                                                      }),
						GetEnabled = serverSelected
					},

					new
					{
						MenuItem = new MenuItem(@"-"),
						GetEnabled = serverSelected
					},

					new
					{
						MenuItem = new MenuItem(@"(Driven) Expand All", delegate
						                                                {
						                                                	// A null message means a failure is only logged and
						                                                	// no tip is shown.
						                                                	ExecuteSafe(() =>
						                                                	            sqlEngineRegisteredServersTree
						                                                	            	.SelectedNode.ExpandAll(),
						                                                	            null);
						                                                }),
						GetEnabled = expandableNodeSelected
					},

					new
					{
						MenuItem = new MenuItem(@"(Driven) Collapse", delegate
						                                              {
						                                              	ExecuteSafe(() =>
						                                              	            sqlEngineRegisteredServersTree
						                                              	            	.SelectedNode.Collapse(),
						                                              	            null);
						                                              }),
						GetEnabled = expandableNodeSelected
					},

					new
					{
						MenuItem = new MenuItem(@"-"),
						GetEnabled = expandableNodeSelected
					},
				};

				// Inserting at index i keeps the array order and places all the new items before
				// the tree's existing entries.
				for (var i = 0; i < commands.Length; i++)
				{
					contextMenu.Insert(i, commands[i].MenuItem);
				}

				// The predicates run again each time the menu opens. Visible and Enabled get the
				// same value, so an unusable item is hidden rather than greyed out.
				sqlEngineRegisteredServersTree.ContextMenu.Popup += delegate
				                                                    {
				                                                    	Array.ForEach(commands, it => it.MenuItem.Visible = it.MenuItem.Enabled = SafeIsEnabledAction(it.GetEnabled));
				                                                    };

			}
			catch (Exception ex)
			{
				Log.LogException(NLog.LogLevel.Error, ex);
			}

			Log.Log(NLog.LogLevel.Trace, "EnsureInit RegisteredServersContextMenuController DONE.", new object[0]);
		}

		public void EnsureAlive()
		{
		}

		/// <summary>
		/// Runs the action through SafeExecutor. On an exception it logs the error and, when a
		/// message is given, passes an error tip with 4000 to PlaceTip.
		/// </summary>
		private static void ExecuteSafe(Action action, string onErrorMessage)
		{
			SafeExecutor.DoAction(action, exception =>
			                              	{
			                              		Log.LogException(NLog.LogLevel.Error, exception);

			                              		if (!string.IsNullOrEmpty(onErrorMessage))
			                              		{
			                              			TipsController.Instance.PlaceTip(new Data.Tips.Tip(onErrorMessage, Data.Tips.TipKind.Error), 4000);
			                              		}
			                              	});
		}

		/// <summary>
		/// A predicate that throws is logged and treated as false, so its item is hidden and the
		/// popup still opens.
		/// </summary>
		private static bool SafeIsEnabledAction(Func<bool> func)
		{
			return SafeExecutor.DoFunc(func, e =>
			                                 	{
			                                 		Log.LogException(NLog.LogLevel.Error, e);
			                                 		return false;
			                                 	});
		}

		/// <summary>
		/// Does nothing unless the current document frame yields an editor and a registered server
		/// is selected.
		/// </summary>
		private static void OpenQueryEditor(TreeView sqlEngineRegisteredServersTree)
		{
			var editor = EditorObject.CreateFrom(ShellUtilities.GetCurrentDocumentFrame());
			if (editor != null)
			{
				var selectedNode = ActiveServerSelected(sqlEngineRegisteredServersTree);
				if (selectedNode != null)
				{
					// If resolving or applying the connection fails, the failure is swallowed and
					// the editor keeps its current connection.
					try
					{
						var sConnInfo = ConnectionsUtils.GetConnectionFromRegisteredServer(selectedNode, new Microsoft.SqlServer.Management.UI.ConnectionDlg.SqlServerType());
						editor.SetConnection(sConnInfo);
					}
					catch
					{
					}

					// The window is shown even when setting the connection failed.
					editor.WindowFrame.Show();
				}
			}
		}

		/// <summary>
		/// Exceptions here are not caught locally. ExecuteSafe logs them and shows the "Failed to
		/// Edit Connections." tip.
		/// </summary>
		private static void EditConnections(TreeView sqlEngineRegisteredServersTree)
		{
			var selectedNode = ActiveServerSelected(sqlEngineRegisteredServersTree);
			if (selectedNode != null)
			{
				var sConnInfo = ConnectionsUtils.GetConnectionFromRegisteredServer(selectedNode, new Microsoft.SqlServer.Management.UI.ConnectionDlg.SqlServerType());
				// The connection is appended to the preferred connections, and Save then persists
				// the settings.
				SolroFenSettings.Instance.PreferredConnections.Add(
					new ConnectionSetting {ConnectionInfo = sConnInfo});

				SolroFenSettings.Instance.Save();
			}
		}

		/// <summary>
		/// Takes the tree as an object and reads its SelectedServer property by reflection. Callers
		/// treat a null result as no server selected.
		/// </summary>
		private static RegisteredServer ActiveServerSelected(object e)
		{
			return ReflectionUtils.GetProperty<RegisteredServer>(e, "SelectedServer", null);
		}
	}
}
