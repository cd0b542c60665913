// SSMS host stand-in: running a query editor's script, as SSMS's Query.Execute command does, with the execution events
// the add-in's listeners subscribe to by name: the editor control's ScriptExecuted, then its executor's BatchStarting
// and BatchCompleted for each batch (the text between GO lines), StatusMessageReceived and BatchSet with the result.
// SQL Server can't be had here: no batch reaches a server, and the run ends with the host's own message.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.SqlServer.Management.QueryExecution;

namespace SsmsHost
{
    /// <summary>The editor's script control: it raises ScriptExecuted when a run starts, then runs the executor.</summary>
    public sealed class ScriptControl
    {
        internal ScriptControl()
        {
            Executor = new QueryExecutor();
        }

        public QueryExecutor Executor { get; }

        public event EventHandler ScriptExecuted;

        internal string Run(string text)
        {
            ScriptExecuted?.Invoke(this, EventArgs.Empty);
            return Executor.Run(text);
        }
    }

    public sealed class QueryExecutor
    {
        public const string NoServerMessage = "SSMS host stand-in: there is no server here, so no batch was run.";

        // The span that runs, under the name SSMS's executor gives it.
        private ITextSpan currentSourceSpan;

        public event EventHandler<BatchEventArgs> BatchStarting;
        public event EventHandler<BatchEventArgs> BatchCompleted;
        public event EventHandler<StatusMessageEventArgs> StatusMessageReceived;
        public event EventHandler StatusUpdate;
        public event EventHandler<BatchSetEventArgs> BatchSet;

        internal string Run(string text)
        {
            currentSourceSpan = new Span(text);
            var batches = Regex.Split(text, @"^[ \t]*GO[ \t]*(?:\r?\n|$)", RegexOptions.Multiline | RegexOptions.IgnoreCase)
                .Where(b => b.Trim().Length > 0).ToList();
            for (var i = 0; i < batches.Count; i++)
            {
                var batch = new BatchEventArgs(new Batch(i, batches[i]));
                Host.Safe(() => BatchStarting?.Invoke(this, batch));
                Host.Safe(() => BatchCompleted?.Invoke(this, batch));
            }
            Host.Safe(() => StatusMessageReceived?.Invoke(this, new StatusMessageEventArgs(NoServerMessage)));
            Host.Safe(() => BatchSet?.Invoke(this, new BatchSetEventArgs(ExecutionResult.Failure)));
            return NoServerMessage;
        }

        private sealed class Span : ITextSpan
        {
            public Span(string text)
            {
                Text = text;
            }

            public string Text { get; }
        }
    }

    public enum ExecutionResult
    {
        Success,
        Failure,
        Cancel
    }

    public sealed class Batch
    {
        public Batch(int index, string text)
        {
            BatchIndex = index;
            Text = text;
        }

        public int BatchIndex { get; }
        public string Text { get; }
    }

    public sealed class BatchEventArgs : EventArgs
    {
        public BatchEventArgs(Batch batch)
        {
            SourceBatch = batch;
        }

        public Batch SourceBatch { get; }
    }

    public sealed class StatusMessageEventArgs : EventArgs
    {
        public StatusMessageEventArgs(string message)
        {
            Message = message;
            DetailedMessage = message;
        }

        public string Message { get; }
        public string DetailedMessage { get; }
    }

    public sealed class BatchSetEventArgs : EventArgs
    {
        public BatchSetEventArgs(ExecutionResult result)
        {
            Result = result;
        }

        public ExecutionResult Result { get; }
    }
}
