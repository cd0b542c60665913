using SolroFen.Data;
using SolroFen.UI.Workers;

namespace SolroFen.Features.ObjectSearch.Workers
{
    /// <summary>
    /// Loads the servers of the data model.
    /// </summary>
    public class DataModelWorker : ChildrenWorker<ServerInfo>
    {
        public DataModelWorker()
            : base(DataModel.Instance.GetServersAsync, DataModel.Instance.RefreshServersAsync)
        {
        }
    }
}
