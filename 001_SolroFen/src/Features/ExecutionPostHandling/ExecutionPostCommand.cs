using System;
using System.Collections.Generic;
using System.IO;
using SolroFen.Services.ListItems;
using SolroFen.Settings;

namespace SolroFen.Features.ExecutionPostHandling
{
    /// <summary>
    /// A post-execution handler: what runs after a script has run in a query window where the
    /// handler is chosen (at first the handlers triggered by default). DurationFrom (seconds)
    /// holds it back for runs shorter than that; then it may store the status, the executed
    /// script (cut to ExecutedScriptMaxSize characters when that is above 0), the messages or the
    /// results grid, and run a command with its arguments.
    /// </summary>
    public class ExecutionPostCommand : IListItem<ExecutionPostCommand>
    {
        public ExecutionPostCommand()
        {
            Id = Guid.NewGuid().ToString("N");
            Name = string.Empty;
            Enabled = true;
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public bool Enabled { get; set; }

        public bool TriggeredByDefault { get; set; }

        public int DurationFrom { get; set; }

        public string CommandPath { get; set; }

        public string CommandArguments { get; set; }

        public bool StoreStatus { get; set; }

        public string StatusPath { get; set; }

        public string StatusPattern { get; set; }

        public bool StoreExecutedScript { get; set; }

        public string ExecutedScriptPath { get; set; }

        public int ExecutedScriptMaxSize { get; set; }

        public bool StoreExecutionMessages { get; set; }

        public string ExecutionMessagesPath { get; set; }

        public bool StoreGrid { get; set; }

        public string GridScripter { get; set; }

        public ExecutionPostCommand Copy()
        {
            return (ExecutionPostCommand)MemberwiseClone();
        }

        /// <summary>
        /// The built-in handler: it keeps the last executed script in the add-in's local data
        /// folder. It is off until the user turns it on.
        /// </summary>
        public static IEnumerable<ExecutionPostCommand> GetDefaults()
        {
            yield return new ExecutionPostCommand
            {
                Name = "Store executed script",
                Enabled = false,
                StoreExecutedScript = true,
                ExecutedScriptPath = Path.Combine(LocalApplicationDataDirectory.Instance.Path, "LastExecuted.sql")
            };
        }
    }
}
