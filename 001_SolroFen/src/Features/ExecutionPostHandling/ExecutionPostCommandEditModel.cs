using System.Linq;

namespace SolroFen.Features.ExecutionPostHandling
{
    /// <summary>
    /// The bindable view of a handler in the handlers editor: the file edit model over the handler
    /// itself. No grid scripter is offered while the grid scripting templates are not built in.
    /// </summary>
    public class ExecutionPostCommandEditModel : ExecutionPostCommandFileEditModel
    {
        public ExecutionPostCommandEditModel(ExecutionPostCommand item)
            : base(new ExecutionPostCommandFile(item), Enumerable.Empty<string>)
        {
        }
    }
}
