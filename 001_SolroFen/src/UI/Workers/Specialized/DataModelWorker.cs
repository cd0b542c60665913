/*
 * Loads and refreshes the server list through the DataModel.Instance singleton's asynchronous
 * methods.
 */
using SolroFen.Data;

namespace SolroFen.UI.Workers.Specialized
{
	public class DataModelWorker : ChildrenWorker<ServerInfo>
	{
		public DataModelWorker()
			: base(DataModel.Instance.GetServersAsync, DataModel.Instance.RefreshServersAsync)
		{
		}
	}
}
