/*
 * Records one run of a SQL script in an editor document into a ScriptExecutionInfo, by attaching
 * to non-public events of the document's query execution objects through reflection. Listen hooks
 * the execution host's ExecutionBegin. Each begin creates a fresh ScriptExecutionInfo and
 * subscribes to that run's execution events. Each started batch is appended as a BatchInfo and
 * gets its own batch subscriptions. Completion stamps the text, time and result, calls Flush, and
 * removes the execution subscriptions. Every handler catches and logs its own exceptions, so a
 * failing read loses that item but never reaches the editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.SqlServer.Management.QueryExecution;
using NLog;
using SolroFen.Connections;
using SolroFen.Logging;

using SolroFen.Reflection;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

namespace SolroFen.Ssms.Editor.ExecutionHistory
{
    /// <summary>
    /// Listens to executing of a SQL execution and writes all related information to a ScriptExecutionInfo object
    /// <seealso cref="ScriptExecutionInfo"/>
    /// </summary>
    public class ScriptExecutionListener
    {
        #region Private fields
        /// <summary>
        /// Shared by all listeners; every caught exception in this class is written here at Error
        /// level.
        /// </summary>
        private static readonly AddinLogger Logger = AddinLogManager.GetCurrentClassLogger();
        /// <summary>
        /// Replaced on each ExecutionBegin and filled by the later callbacks, so a listener holds
        /// only the run in progress or the last one.
        /// </summary>
        private ScriptExecutionInfo scriptExecution;
        /// <summary>
        /// The editor frame whose view and connections are read on every callback.
        /// </summary>
        private IVsWindowFrame documentFrame;
        #endregion      

        #region Public members
        /// <summary>
        /// Current subscriber document frame
        /// </summary>
        public IVsWindowFrame DocumentFrame
        {
            get { return documentFrame; }
            private set { documentFrame = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Only stores the frame; nothing is recorded until Listen is called.
        /// </summary>
        public ScriptExecutionListener(IVsWindowFrame documentFrame)
        {
            DocumentFrame = documentFrame;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Subscribes to the start of every execution in this document. Any failure, such as the
        /// view lacking the getter, is logged and swallowed, which leaves the listener silently
        /// inactive.
        /// </summary>
        public void Listen()
        {
            try
            {
                // Calls the non-public property getter by its compiled method name, so the host is
                // reached without a public API.
                object executionManager = ReflectionUtils.InvokeNonPublicMethod(ShellUtilities.GetView(DocumentFrame), "get_QueryExecutionHost", new object[0]);
                
                ReflectionUtils.SubscribeEvent(executionManager, "ExecutionBegin", new EventHandler(OnSQLExecutionManagerBeginExecution));
            }
            catch (Exception exception)
            {
                Logger.LogException(LogLevel.Error, exception);
            }
        }

        /// <summary>
        /// Detaches the ExecutionBegin handler added by Listen; a new delegate for the same
        /// instance method compares equal to the one that was added.
        /// </summary>
        public void StopListen()
        {
            try
            {
                object executionManager = ReflectionUtils.InvokeNonPublicMethod(ShellUtilities.GetView(DocumentFrame), "get_QueryExecutionHost", new object[0]);

                ReflectionUtils.UnsubscribeEvent(executionManager, "ExecutionBegin", new EventHandler(OnSQLExecutionManagerBeginExecution));
            }
            catch (Exception exception)
            {
                Logger.LogException(LogLevel.Error, exception);
            }
        }
        #endregion Public methods

        #region Callbacks methods
        /// <summary>
        /// Occurs when start to execute script in the Sql Execution document
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSQLExecutionManagerBeginExecution(object sender, EventArgs e)
        {
            try
            {
                // Connections are read at execution start, so the recorded title matches the
                // connection used for this run.
                UIConnectionGroupInfo connectionGroup = new UIConnectionGroupInfo(EditorObject.CreateFrom(DocumentFrame).Connections);

                // Starts a new record; items from any earlier run are not carried over.
                scriptExecution = new ScriptExecutionInfo();
                scriptExecution.Connection = new ConnectionGroupPresenter(connectionGroup).Title;
                // An unsaved document has no file path, so DocumentPath keeps its default value.
                if (!ShellUtilities.GetIsNewUnsaved(DocumentFrame))
                {
                    scriptExecution.DocumentPath = ShellUtilities.GetDocumentFilePath(DocumentFrame);
                }

                // The host's m_execution field holds the object that raises the per-run events;
                // subscribing here ties completion and batch callbacks to this run.
                SubscribeExecutionEvents(ReflectionUtils.GetNonPublicField(sender, "m_execution"), true);
            }
            catch (Exception exception)
            {
                Logger.LogException(LogLevel.Error, exception);
            }
        }

        /// <summary>
        /// Occurs when the execution has been completed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnExecutionCompleted(object sender, EventArgs e)
        {
            // Runs only after OnSQLExecutionManagerBeginExecution has set scriptExecution; without
            // it the null field throws and the exception is only logged.
            try
            {
                // The execution object's m_batch field holds the whole executed text, unlike the
                // per-batch Text stored in each BatchInfo.
                scriptExecution.Text = ReflectionUtils.GetNonPublicField<ITextSpan>(sender, "m_batch").Text;
                scriptExecution.CompletionTime = DateTime.Now;
                // Stored as the ToString text of the ExecutionResult value. If any read here
                // throws, Flush and the unsubscribe below are skipped.
                scriptExecution.ExecutionResult = ReflectionUtils.GetProperty(e, "ExecutionResult", null).ToString();
                scriptExecution.Flush();

                // If the same execution object raises ExecutionBegin again, keeping these handlers
                // would make each event be recorded twice.
                SubscribeExecutionEvents(sender, false);
            }
            catch (Exception exception)
            {
                Logger.LogException(LogLevel.Error, exception);
            }
        }

        /// <summary>
        /// Occurs when current batch is started to execute
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBatchExecutionStart(object sender, EventArgs e)
        {
            try
            {
                // The batch comes from the event arguments, not from sender.
                object batch = ReflectionUtils.GetProperty(e, "Batch", null);

                // Appending the BatchInfo before subscribing makes it the last BatchInfo, so the
                // batch callbacks that follow write into it through GetCurrentBatch.
                scriptExecution.Items.Add(new BatchInfo { Index = ReflectionUtils.GetProperty<int>(batch, "Index", null), Text = ReflectionUtils.GetProperty<string>(batch, "Text", null) });

                SubscribeBatchEvents(batch, true);
            }
            catch (Exception exception)
            {
                Logger.LogException(LogLevel.Error, exception);
            }
        }

        /// <summary>
        /// Occurs when a batch's execution has been finished
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBatchExecutionCompleted(object sender, EventArgs e)
        {
            try
            {
                // Only removes the batch subscriptions; the BatchInfo stays in the list as the
                // current batch until the next one starts.
                object batch = ReflectionUtils.GetProperty(e, "Batch", null);
                SubscribeBatchEvents(batch, false);
            }
            catch (Exception ex)
            {
                Logger.LogException(LogLevel.Error, ex);
            }
        }

        /// <summary>
        /// Occurs when an info message during an execution has been got
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFireInfoMessageEvent(object sender, EventArgs e)
        {
            try
            {
                // Execution-level messages go into the script's own Items, next to the batches,
                // not into a batch.
                scriptExecution.Items.Add(new MessageInfo { Message = ReflectionUtils.GetProperty<string>(e, "Message", null), DetailedMessage = ReflectionUtils.GetProperty<string>(e, "DetailedMessage", null) });
            }
            catch (Exception exception)
            {
                Logger.LogException(LogLevel.Error, exception);
            }
        }

        /// <summary>
        /// Occurs when an error message during an execution has been got
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFireErrorMessageEvent(object sender, EventArgs e)
        {
            try
            {
                // Type is kept as text from ToString; Line is read as an int.
                scriptExecution.Items.Add(new ErrorMessageInfo { Type = ReflectionUtils.GetProperty(e, "Type", null).ToString(), DescriptionMessage = ReflectionUtils.GetProperty<string>(e, "DescriptionMessage", null), DetailedMessage = ReflectionUtils.GetProperty<string>(e, "DetailedMessage", null), Line = ReflectionUtils.GetProperty<int>(e, "Line", null) });
            }
            catch (Exception exception)
            {
                Logger.LogException(LogLevel.Error, exception);
            }
        }

        /// <summary>
        /// Ignores batch messages
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void OnBatchExecutionMessage(object sender, object e)
        {
        }

        /// <summary>
        /// Occurs a message during a batch's execution has been got
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMessageCallBack(object sender, EventArgs e)
        {
            try
            {
                // Batch-level messages are nested in the latest batch's Items, unlike
                // execution-level messages.
                List<ScriptItem> messagesAndErrors = GetCurrentBatch().Items;
                messagesAndErrors.Add(new MessageInfo { Message = ReflectionUtils.GetProperty<string>(e, "Message", null), DetailedMessage = ReflectionUtils.GetProperty<string>(e, "DetailedMessage", null) });
            }
            catch (Exception exception)
            {
                Logger.LogException(LogLevel.Error, exception);
            }
        }

        /// <summary>
        /// Occurs when an error message during a batch's execution has been got
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnBatchExecutionError(object sender, EventArgs e)
        {
            try
            {
                List<ScriptItem> messagesAndErrors = GetCurrentBatch().Items;
                // Unlike ErrorMessageInfo, no Type is recorded for batch errors.
                messagesAndErrors.Add(new BatchErrorMessageInfo { DescriptionMessage = ReflectionUtils.GetProperty<string>(e, "DescriptionMessage", null), DetailedMessage = ReflectionUtils.GetProperty<string>(e, "DetailedMessage", null), Line = ReflectionUtils.GetProperty<int>(e, "Line", null) });
            }
            catch (Exception exception)
            {
                Logger.LogException(LogLevel.Error, exception);
            }
        }

        /// <summary>
        /// Occurs when current batch has been cancelled
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBatchCancelled(object sender, EventArgs e)
        {
            try
            {
                // Marks only the latest batch; earlier batches keep their flag.
                GetCurrentBatch().Canceled = true;
            }
            catch (Exception exception)
            {
                Logger.LogException(LogLevel.Error, exception);
            }
        }

        /// <summary>
        /// Occurs when the count of rows increases in the result records during execution
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnRowCount(object sender, EventArgs e)
        {
            try
            {
                BatchInfo currentBatch = GetCurrentBatch();
                // Each RowCount event overwrites the value, so the last count reported wins:
                // events with Count 5 then 12 leave RecordCount at 12.
                currentBatch.RecordCount = ReflectionUtils.GetProperty<int>(e, "Count", null);
            }
            catch (Exception exception)
            {
                Logger.LogException(LogLevel.Error, exception);
            }
        }
        #endregion // Callbacks methods

        #region Private methods

        private BatchInfo GetCurrentBatch()
        {
            // Picks the last BatchInfo and skips messages between batches: for Items [Batch0, Msg,
            // Batch1, Msg] it returns Batch1. With no batch yet, Last throws
            // InvalidOperationException, which the calling handler logs.
            return scriptExecution.Items.OfType<BatchInfo>().Last();
        }

        /// <summary>
        /// Makes or removes subscription to events of an execution
        /// </summary>
        /// <param name="execution"></param>
        /// <param name="subscribe"></param>
        private void SubscribeExecutionEvents(object execution, bool subscribe)
        {
            // Both branches must name the same five events with the same handlers, or a removal
            // leaves a handler attached.
            if (subscribe)
            {
                ReflectionUtils.SubscribeEvent(execution, "ExecutionCompleted", new EventHandler(OnExecutionCompleted));
                ReflectionUtils.SubscribeEvent(execution, "BatchExecutionStart", new EventHandler(OnBatchExecutionStart));
                ReflectionUtils.SubscribeEvent(execution, "BatchExecutionCompleted", new EventHandler(OnBatchExecutionCompleted));
                ReflectionUtils.SubscribeEvent(execution, "FireInfoMessageEvent", new EventHandler(OnFireInfoMessageEvent));
                ReflectionUtils.SubscribeEvent(execution, "FireErrorMessageEvent", new EventHandler(OnFireErrorMessageEvent));
            }
            else
            {
                ReflectionUtils.UnsubscribeEvent(execution, "ExecutionCompleted", new EventHandler(OnExecutionCompleted));
                ReflectionUtils.UnsubscribeEvent(execution, "BatchExecutionStart", new EventHandler(OnBatchExecutionStart));
                ReflectionUtils.UnsubscribeEvent(execution, "BatchExecutionCompleted", new EventHandler(OnBatchExecutionCompleted));
                ReflectionUtils.UnsubscribeEvent(execution, "FireInfoMessageEvent", new EventHandler(OnFireInfoMessageEvent));
                ReflectionUtils.UnsubscribeEvent(execution, "FireErrorMessageEvent", new EventHandler(OnFireErrorMessageEvent));
            }
        }

        /// <summary>
        /// Makes or removes subscription to events of a batch
        /// </summary>
        /// <param name="batch"></param>
        /// <param name="subscribe"></param>
        private void SubscribeBatchEvents(object batch, bool subscribe)
        {
            // The batch subscriptions are added at batch start and removed at batch completion.
            // The lists in both branches must stay in step, as with SubscribeExecutionEvents.
            if (subscribe)
            {
                ReflectionUtils.SubscribeEvent(batch, "BatchExecutionMessage", new EventHandler(OnBatchExecutionMessage));
                ReflectionUtils.SubscribeEvent(batch, "Message", new EventHandler(OnMessageCallBack));
                ReflectionUtils.SubscribeEvent(batch, "BatchExecutionError", new EventHandler(OnBatchExecutionError));
                ReflectionUtils.SubscribeEvent(batch, "Cancelled", new EventHandler(OnBatchCancelled));
                ReflectionUtils.SubscribeEvent(batch, "RowCount", new EventHandler(OnRowCount));
            }
            else
            {
                ReflectionUtils.UnsubscribeEvent(batch, "BatchExecutionMessage", new EventHandler(OnBatchExecutionMessage));
                ReflectionUtils.UnsubscribeEvent(batch, "Message", new EventHandler(OnMessageCallBack));
                ReflectionUtils.UnsubscribeEvent(batch, "BatchExecutionError", new EventHandler(OnBatchExecutionError));
                ReflectionUtils.UnsubscribeEvent(batch, "Cancelled", new EventHandler(OnBatchCancelled));
                ReflectionUtils.UnsubscribeEvent(batch, "RowCount", new EventHandler(OnRowCount));
            }
        }
        #endregion // Private methods
    }
}
