using System.Linq;
using SolroFen.Features.GridScripting;

namespace SolroFen.Features.ExecutionPostHandling
{
    /// <summary>
    /// The bindable view of a handler in the handlers editor: the file edit model over the handler
    /// itself. The grid scripters offered are the grid scripting templates.
    /// </summary>
    public class ExecutionPostCommandEditModel : ExecutionPostCommandFileEditModel
    {
        public ExecutionPostCommandEditModel(ExecutionPostCommand item)
            : base(new ExecutionPostCommandFile(item), () => GridScriptingService.Instance.Items.Select(it => it.Name))
        {
        }
    }
}
