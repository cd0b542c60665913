using SolroFen.Data;

namespace SolroFen.Features.ObjectSearch.Workers
{
    /// <summary>
    /// Adds nothing to ChildrenWorker; it only fixes the child type to ServerInfo.
    /// </summary>
    public class DataModelWorker : ChildrenWorker<ServerInfo>
    {
    }
}
