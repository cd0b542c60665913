/*
 * Keeps one shared, lock-guarded array of server entries built from preferred connections, Object
 * Explorer connections and connections registered through requests. GetServers loads it once on
 * first use, and RefreshServers rebuilds it. RequestServer and RequestDatabase search what is
 * cached and fall back to a refresh. The Async variants run these on AsyncWorker and pass the
 * result to a callback, rethrowing any error inside the completion callback.
 */
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Connections;
using SolroFen.Ssms.ObjectExplorer;
using SolroFen.Threading;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolroFen.Data
{
	public class DataModel
	{
		public static readonly DataModel Instance = new DataModel();

		/// <summary>
		/// Starts as an empty array, so ServersCache has an array to return before the first load.
		/// </summary>
		private ServerInfo[] servers = new ServerInfo[0];
		private readonly object syncRoot = new object();
		private bool initialized = false;
		/// <summary>
		/// Connections passed to RequestServer, kept so every later refresh includes them.
		/// </summary>
		private readonly List<UIConnectionInfo> registeredServers = new List<UIConnectionInfo>();

		private DataModel()
		{
		}

		public void EnsureAlive()
		{ }

		/// <summary>
		/// The servers loaded so far, without loading them.
		/// </summary>
		public ServerInfo[] ServersCache
		{
			get
			{
				lock (syncRoot)
				{
					return servers;
				}
			}
		}

		public ServerInfo[] GetServers()
		{
			lock (syncRoot)
			{
				if (!initialized)
				{
					// Set before the refresh runs, so if the first refresh throws, later
					// GetServers calls return the previous array and do not retry.
					initialized = true;
					// RefreshServers takes the same lock again; C# locks are reentrant, so this
					// does not deadlock.
					servers = RefreshServers();
				}

				return servers;
			}
		}

		public void GetServersAsync(Action<ServerInfo[]> postAction)
		{
			AsyncWorker.RunAsync(GetServers, (it, error) =>
			{
				if (error != null)
				{
					throw error;
				}

				postAction(it);
			});
		}

		public ServerInfo[] RefreshServers()
		{
			lock (syncRoot)
			{
				// Distinct keeps the first occurrence, so preferred connections win over Object
				// Explorer and registered ones; GroupJoin reuses the existing ServerInfo for a
				// matching connection, so only new connections get a new object.
				servers = SolroFenSettings.Instance.PreferredConnections.Select(it => it.ConnectionInfo)
					.Where(it => it != null)
					.Concat(ObjectExplorerService.GetServerConnections())
					.Concat(registeredServers)
					.Select(it => it.GetServerOnlyConnection())
					.Distinct(ConnectionEqualityComparer.Default)
					.Where(it => it.IsValid() && it.ObtainCoreConnection() is SqlConnectionInfo)
					.GroupJoin(servers, it => it, it => it.Connection, (it, joint) => joint.FirstOrDefault() ?? new ServerInfo(it), ConnectionEqualityComparer.Default)
					.ToArray();

				return servers;
			}
		}

		public void RefreshServersAsync(Action<ServerInfo[]> postAction)
		{
			AsyncWorker.RunAsync(RefreshServers, (it, error) =>
			{
				if (error != null)
				{
					throw error;
				}

				postAction(it);
			});
		}

		public ServerInfo RequestServer(UIConnectionInfo connection)
		{
			// Registering first ensures the fallback refresh can find this connection even when no
			// other source lists it.
			EnsureAlive(connection);

			var server = GetServers().FirstOrDefault(it => ConnectionEqualityComparer.ServerUser.Equals(it.Connection, connection));

			if (server == null)
			{
				server = RefreshServers().FirstOrDefault(it => ConnectionEqualityComparer.ServerUser.Equals(it.Connection, connection));
			}

			return server;
		}

		public DatabaseInfo RequestDatabase(UIConnectionInfo connection)
		{
			DatabaseInfo database = null;

			var server = RequestServer(connection);

			if (server != null)
			{
				// Exact string comparison; null results when the server is missing or no name
				// matches even after a refresh.
				database = server.GetDatabases().FirstOrDefault(it => it.Name == connection.GetDatabaseName());

				if (database == null)
				{
					database = server.RefreshDatabases().FirstOrDefault(it => it.Name == connection.GetDatabaseName());
				}
			}

			return database;
		}

		public void RequestDatabaseAsync(UIConnectionInfo connection, Action<DatabaseInfo> databaseAction)
		{
			AsyncWorker.RunAsync(() => RequestDatabase(connection), (it, error) =>
			{
				if (error != null)
				{
					throw error;
				}

				databaseAction(it);
			});
		}

		private void EnsureAlive(UIConnectionInfo e)
		{
			lock (syncRoot)
			{
				if (!registeredServers.Any(it => ConnectionEqualityComparer.ServerUser.Equals(it, e)))
				{
					registeredServers.Add(e);
				}
			}
		}
	}
}
