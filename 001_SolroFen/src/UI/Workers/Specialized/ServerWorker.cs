/*
 * Loads and refreshes one server's databases through that server's asynchronous methods, and keeps
 * the server in the Server property.
 */
using SolroFen.Data;


namespace SolroFen.UI.Workers.Specialized
{
	public class ServerWorker : ChildrenWorker<DatabaseInfo>
	{
		public ServerWorker(ServerInfo server)
			: base(server.GetDatabasesAsync, server.RefreshDatabasesAsync)
		{
			Server = server;
		}

		public ServerInfo Server { get; private set; }
	}
}
