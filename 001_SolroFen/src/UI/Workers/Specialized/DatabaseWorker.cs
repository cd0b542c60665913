/*
 * Loads and refreshes one database's objects through that database's own asynchronous methods, and
 * keeps the database in the Database property.
 */
using SolroFen.Data;

namespace SolroFen.UI.Workers.Specialized
{
	public class DatabaseWorker : ChildrenWorker<ObjectInfo>
	{
		public DatabaseWorker(DatabaseInfo database)
			: base(database.GetObjectsAsync, database.RefreshObjectsAsync)
		{
			Database = database;
		}

		public DatabaseInfo Database { get; private set; }
	}
}
