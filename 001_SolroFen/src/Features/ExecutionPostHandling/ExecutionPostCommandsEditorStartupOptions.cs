/*
 * Immutable holder for a command name supplied at construction and exposed through a read-only
 * property with no setter.
 */
using SolroFen.Settings;

namespace SolroFen.Features.ExecutionPostHandling
{
    public class ExecutionPostCommandsEditorStartupOptions
    {
        private readonly string commandName;

        public string CommandName
        {
            get { return commandName; }
        }

        public ExecutionPostCommandsEditorStartupOptions(string commandName)
        {
            this.commandName = commandName;
        }
    }
}
