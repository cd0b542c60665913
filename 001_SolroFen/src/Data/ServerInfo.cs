/*
 * Wraps one server connection and keeps a list of its databases that loads on first use and can be
 * reloaded. The first GetDatabases call loads the list and later calls return it unchanged, while
 * RefreshDatabases reloads it and keeps any existing DatabaseInfo whose name still appears. Every
 * read and write of the list happens inside one lock. The async variants run the same loads
 * through AsyncWorker and then pass the result to a callback.
 */
using System;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Connections;
using SolroFen.Ssms.ObjectExplorer;
using SolroFen.Threading;
using Microsoft.SqlServer.Management.Common;
using ServerSMO = Microsoft.SqlServer.Management.Smo.Server;

namespace SolroFen.Data
{
	public class ServerInfo
	{
		private readonly UIConnectionInfo _connection;
		private readonly string _title;
		private DatabaseInfo[] _databases;
		private readonly object _refreshDatabasesSync;
		private bool _databasesInitialized;

		public UIConnectionInfo Connection
		{
			get
			{
				return _connection;
			}
		}

		public string Title
		{
			get
			{
				return _title;
			}
		}

		/// <summary>
		/// The name Object Explorer knows the server by.
		/// </summary>
		public string UniqueName
		{
			get
			{
				// Computed again on every read, nothing is cached.
				return ObjectExplorerService.GetServerUniqueName(Connection.ObtainCoreConnection());
			}
		}

		/// <summary>
		/// The databases loaded so far, without loading them.
		/// </summary>
		public DatabaseInfo[] DatabasesCache
		{
			get
			{
				lock(_refreshDatabasesSync)
				{
					// Before the first load this is the empty array from the constructor; it is
					// never null.
					return _databases;
				}
			}
		}

		public ServerInfo(UIConnectionInfo connection)
		{
			_connection = connection.Copy();
			_title = new ConnectionPresenter(connection).Title;

			_refreshDatabasesSync = new object();

			// the array shouldn't be null, RefreshDatabases() joins against it
			_databases = new DatabaseInfo[0];
		}

		public ServerSMO GetSmoServer()
		{
			try
			{
				// Any exception while building the SMO server is swallowed, so callers must check
				// for null.
				return new ServerSMO(new ServerConnection(Connection.ObtainCoreConnection()));
			} catch
			{
				return null;
			}
		}

		public DatabaseInfo[] GetDatabases()
		{
			lock(_refreshDatabasesSync)
			{
				if(! _databasesInitialized)
				{
					// The flag is set before loading, and RefreshDatabases catches its own errors.
					// A failed first load therefore leaves an empty list that GetDatabases won't
					// retry; calling RefreshDatabases tries again, and the reentrant lock lets
					// that nested call run here.
					_databasesInitialized = true;
					_databases = RefreshDatabases();
				}
				return _databases;
			}
		}

		public void GetDatabasesAsync(Action<DatabaseInfo[]> postAction)
		{
			AsyncWorker.RunAsync(GetDatabases, (it, error) =>
			{
				// postAction runs only when the load succeeded; otherwise the error is rethrown
				// inside this callback.
				if(error != null)
					throw error;

				postAction(it);
			});
		}

		public DatabaseInfo[] RefreshDatabases()
		{
			lock(_refreshDatabasesSync)
			{
				try
				{
					// The result follows the enumerator's name order, reusing the cached entry
					// with an equal Name and creating new ones otherwise. For example, a cache of
					// [A, B] and names [B, C] give [old B, new C], and A is dropped.
					_databases = DatabasesEnumerator
						.GetDatabasesNames(Connection, true)
						.GroupJoin(
							_databases,
							it => it,
							it => it.Name,
							(e, i) => i.FirstOrDefault() ?? new DatabaseInfo(this, e))
						.ToArray();
				} catch
				{
					// Any failure clears the list instead of keeping stale entries.
					_databases = new DatabaseInfo[0];
				}

				return _databases;
			}
		}

		public void RefreshDatabasesAsync(Action<DatabaseInfo[]> postAction)
		{
			AsyncWorker.RunAsync(RefreshDatabases, (it, error) =>
			{
				if(error != null)
					throw error;

				postAction(it);
			});
		}
	}
}
