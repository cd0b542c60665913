/*
 * Clears the data model's cached database object lists when SSMS Object Explorer reports refreshed
 * nodes. The static constructor attaches one handler to the NodesRefreshed event of both
 * navigation service wrappers. Each refreshed node is matched to a cached server by unique name.
 * Refreshing the server or its databases folder resets every cached database of that server, while
 * a deeper node resets only the database containing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Microsoft.SqlServer.Management.UI.VSIntegration.ObjectExplorer;

using SolroFen.Data;
using SolroFen.Ssms.ObjectExplorer;

namespace SolroFen.Controllers.Data
{
	/// <summary>
	/// SSMS specific!
	/// </summary>
	[Obsolete]
	public static class DataModelReloader
	{
		/// <summary>
		/// Any call here runs the static constructor at most once, so the listeners are attached a
		/// single time.
		/// </summary>
		public static void EnsureAlive()
		{
		}

		/// <summary>
		/// Listens to Object Explorer's node changes through whichever navigation service the
		/// running SSMS serves; without Object Explorer nothing is listened to.
		/// </summary>
		static DataModelReloader()
		{
			var objectExplorerService = ObjectExplorerService.Instance as IObjectExplorerService;
			if (objectExplorerService == null)
			{
				return;
			}

			Action<IEnumerable<INodeInformation>> onNodesRefreshed = nodes =>
			{
				foreach (var node in nodes)
				{
					OnObjectWasChangedInObjectExplorer(node);
				}
			};
			// Both wrappers get the same handler, so the reset logic does not depend on which one
			// raises the event.
			new ObjectExplorerNavigationService2008(objectExplorerService).NodesRefreshed += onNodesRefreshed;
			new ObjectExplorerNavigationService2008R2(objectExplorerService).NodesRefreshed += onNodesRefreshed;
		}
		private static void OnObjectWasChangedInObjectExplorer(object e)
		{
			var connection = ((INodeContext) e).Connection as SqlConnectionInfo;

			if (connection == null)
			{
				return;
			}

			ServerInfo server = DataModel.Instance.ServersCache.FirstOrDefault(delegate(ServerInfo serverInfo)
				                                                                   {
					                                                                   return serverInfo.UniqueName == ObjectExplorerService.GetServerUniqueName(connection);
				                                                                   });

			if (server == null)
			{
				return;
			}

			var urn = new Urn(((INodeContext) e).Context);

			// Since && binds tighter than ||, this means: the node is the server itself, or a
			// folder directly under the server whose type attribute is Database.
			if (urn.Type == Urn.SERVER
				|| urn.Parent != null
				&& urn.Parent.Type == Urn.SERVER
				&& urn.Type == Urn.FOLDER
				&& urn.GetAttribute(Urn.TYPE) == Urn.DATABASE)
			{
				// reset server tree
				Array.ForEach(server.DatabasesCache, delegate(DatabaseInfo database)
													 {
														 database.ResetObjectsCache();
													 });

				return;
			}

			// Climbs to the database ancestor, so a table node under a database resolves to that
			// database; nodes outside any database reach null and are ignored.
			while (urn != null && urn.Type != Urn.DATABASE)
			{
				urn = urn.Parent;
			}

			if (urn == null)
			{
				return;
			}

			DatabaseInfo changedDatabase = server.DatabasesCache.FirstOrDefault(delegate(DatabaseInfo database)
				                                                                    {
					                                                                    return database.Name == urn.GetAttribute(Urn.NAME);
				                                                                    });

			if (changedDatabase != null)
			{
				// reset table name cache
				changedDatabase.ResetObjectsCache();
			}
		}
	}
}
