/*
 * Records the history of script runs in one query editor window by hooking non-public events of
 * the editor's native control through reflection. Listen subscribes to the control's
 * ScriptExecuted event, and each firing starts a new ScriptExecutionInfo holding the connection
 * group and, for saved documents, the file path, then hooks the executor's events. BatchStarting
 * adds a BatchInfo and hooks that batch's own events, which append messages, errors and values to
 * the most recent BatchInfo, and BatchCompleted unhooks the batch. BatchSet fills in the text,
 * completion time and result, flushes the record and unhooks the executor. Each handler catches
 * and logs its own exceptions instead of letting them propagate.
 */
using System;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.SqlServer.Management.QueryExecution;
using NLog;
using SolroFen.Reflection;
using SolroFen.Logging;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;

namespace SolroFen.Features.ExecutionHistory
{
    /// <summary>
    /// One listener is bound to a single document frame and keeps at most one execution record at a
    /// time.
    /// </summary>
    public class ScriptExecutionListener
    {
        private static readonly Logger Logger = AddinLogManager.GetCurrentClassLogger();
        private readonly IVsWindowFrame _documentFrame;
        /// <summary>
        /// Replaced on each ScriptExecuted event, so all later executor and batch handlers write
        /// into the record of the most recent run; before the first run it is null, and any handler
        /// that touches it throws, which its catch block logs.
        /// </summary>
        private ScriptExecutionInfo _scriptExecutionInfo;

        public IVsWindowFrame DocumentFrame
        {
            get
            {
                return _documentFrame;
            }
        }

        /// <summary>
        /// Only stores the frame; nothing is hooked until Listen is called.
        /// </summary>
        public ScriptExecutionListener(IVsWindowFrame documentFrame)
        {
            _documentFrame = documentFrame;
        }

        public void Listen()
        {
            try
            {
                // The native control is looked up again from the frame's view on every call rather
                // than cached, so Listen and StopListen each resolve it independently.
                object nativeCtrl = ReflectionUtils.InvokeNonPublicMethod(ShellUtilities.GetView(DocumentFrame), "<editor control method>", new object[0]);
                ReflectionUtils.SubscribeEvent(nativeCtrl, "ScriptExecuted", QueryExecutingHandler);
            }
            catch (Exception ex)
            {
                Logger.Error<Exception>("Error subscribing script executed event.", ex);
            }
        }

        /// <summary>
        /// Mirrors Listen and removes the same handler from the same event, so calling it after
        /// Listen undoes the subscription.
        /// </summary>
        public void StopListen()
        {
            try
            {
                object nativeCtrl = ReflectionUtils.InvokeNonPublicMethod(ShellUtilities.GetView(DocumentFrame), "<editor control method>", new object[0]);
                ReflectionUtils.UnsubscribeEvent(nativeCtrl, "ScriptExecuted", QueryExecutingHandler);
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error unsubscribing script executed event.", ex);
            }
        }


        /// <summary>
        /// Runs once per script execution and must complete before any batch events arrive, because
        /// those handlers assume _scriptExecutionInfo already exists.
        /// </summary>
        private void QueryExecutingHandler(object s, EventArgs x)
        {
            try
            {
                // Connections are read from the editor at execution time, so the record reflects
                // the connection in use for this run.
                UIConnectionGroupInfo connGroup = new UIConnectionGroupInfo(EditorObject.CreateFrom(DocumentFrame).Connections);

                _scriptExecutionInfo = new ScriptExecutionInfo
                {
                    ConnectionGroup = connGroup
                };

                // A new unsaved document has no file path, so DocumentPath is left unset in that
                // case.
                if (!ShellUtilities.GetIsNewUnsaved(DocumentFrame))
                {
                    _scriptExecutionInfo.DocumentPath = ShellUtilities.GetDocumentFilePath(DocumentFrame);
                }

                // The executor object is read from a private field of the sender and passed with
                // true to attach the per-run handlers.
                StatementExecuted(ReflectionUtils.GetNonPublicField(s, "<executor field>"), true);
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error while handling executing statement.", ex);
            }
        }

        /// <summary>
        /// The isNew flag chooses between attaching and detaching the same five executor handlers,
        /// so both branches must stay in step when an event is added or removed.
        /// </summary>
        private void StatementExecuted(object exec, bool isNew)
        {
            if (isNew)
            {
                ReflectionUtils.SubscribeEvent(exec, "BatchSet", BatchSet);
                ReflectionUtils.SubscribeEvent(exec, "BatchStarting", BatchStarting);
                ReflectionUtils.SubscribeEvent(exec, "BatchCompleted", BatchCompleted);
                ReflectionUtils.SubscribeEvent(exec, "StatusMessageReceived", StatusMessageReceived);
                ReflectionUtils.SubscribeEvent(exec, "StatusUpdate", StatusUpdate);
            }
            else
            {
                ReflectionUtils.UnsubscribeEvent(exec, "BatchSet", BatchSet);
                ReflectionUtils.UnsubscribeEvent(exec, "BatchStarting", BatchStarting);
                ReflectionUtils.UnsubscribeEvent(exec, "BatchCompleted", BatchCompleted);
                ReflectionUtils.UnsubscribeEvent(exec, "StatusMessageReceived", StatusMessageReceived);
                ReflectionUtils.UnsubscribeEvent(exec, "StatusUpdate", StatusUpdate);
            }
        }

        /// <summary>
        /// Same pairing rule as StatementExecuted: every subscription in the first branch needs a
        /// matching unsubscribe in the second, with the same name and handler.
        /// </summary>
        private void SubscribeBatchEvents(object batch, bool subscribe)
        {
            if (subscribe)
            {
                ReflectionUtils.SubscribeEvent(batch, "<batch event 1>", IgnoredBatchEvent);
                ReflectionUtils.SubscribeEvent(batch, "Message", BatchIterationStarted);
                ReflectionUtils.SubscribeEvent(batch, "<batch event 2>", BatchIterationStatusUpdate);
                ReflectionUtils.SubscribeEvent(batch, "<batch event 3>", BatchIterationCompleted);
                ReflectionUtils.SubscribeEvent(batch, "<batch event 4>", BatchIterationSetEventHandler);
            }
            else
            {
                ReflectionUtils.UnsubscribeEvent(batch, "<batch event 1>", IgnoredBatchEvent);
                ReflectionUtils.UnsubscribeEvent(batch, "Message", BatchIterationStarted);
                ReflectionUtils.UnsubscribeEvent(batch, "<batch event 2>", BatchIterationStatusUpdate);
                ReflectionUtils.UnsubscribeEvent(batch, "<batch event 3>", BatchIterationCompleted);
                ReflectionUtils.UnsubscribeEvent(batch, "<batch event 4>", BatchIterationSetEventHandler);
            }
        }

        /// <summary>
        /// Treated as the end of a run: the record is finalized here, and the executor's handlers
        /// are removed from the sender so a later run does not fire them twice.
        /// </summary>
        private void BatchSet(object s, EventArgs e)
        {
            try
            {
                _scriptExecutionInfo.Text =
                    ReflectionUtils.GetNonPublicField<ITextSpan>(s, "currentSourceSpan").Text;

                // Completion time is taken locally when the event is handled, not from the
                // executor.
                _scriptExecutionInfo.CompletionTime = DateTime.Now;
                _scriptExecutionInfo.ExecutionResult = ReflectionUtils.GetProperty(e, "Result").ToString();

                // Flush runs before the unsubscribe, so an exception in Flush is logged and leaves
                // the executor's handlers attached.
                _scriptExecutionInfo.Flush();

                StatementExecuted(s, false);
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error while handling BatchSet.", ex);
            }
        }

        /// <summary>
        /// Each batch gets its own BatchInfo in the record, and later batch-level handlers write
        /// into it.
        /// </summary>
        private void BatchStarting(object s, EventArgs e)
        {
            try
            {
                object o = ReflectionUtils.GetProperty(e, "SourceBatch");
                // Items mixes BatchInfo and MessageInfo entries in arrival order, which is why
                // batch handlers filter with OfType.
                _scriptExecutionInfo.Items.Add(new BatchInfo { Index = ReflectionUtils.GetProperty<int>(o, "BatchIndex"), Text = ReflectionUtils.GetProperty<string>(o, "Text") });

                SubscribeBatchEvents(o, true);
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error while handling BatchStarting.", ex);
            }
        }

        /// <summary>
        /// Only detaches the batch's handlers and adds nothing to the record.
        /// </summary>
        private void BatchCompleted(object s, EventArgs e)
        {
            try
            {
                object o = ReflectionUtils.GetProperty(e, "SourceBatch");
                SubscribeBatchEvents(o, false);
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error while handling BatchCompleted.", ex);
            }
        }

        /// <summary>
        /// Messages from the executor go into the run's top-level Items, not into a BatchInfo.
        /// </summary>
        private void StatusMessageReceived(object s, EventArgs e)
        {
            try
            {
                _scriptExecutionInfo.Items.Add(new MessageInfo { Message = ReflectionUtils.GetProperty<string>(e, "Message"), DetailedMessage = ReflectionUtils.GetProperty<string>(e, "DetailedMessage") });
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error while status message event.", ex);
            }
        }

        /// <summary>
        /// Each status update becomes an ErrorMessageInfo with a line number, added to the
        /// top-level Items.
        /// </summary>
        private void StatusUpdate(object s, EventArgs e)
        {
            try
            {
                _scriptExecutionInfo.Items.Add(new ErrorMessageInfo()
                {
                    Type = ReflectionUtils.GetProperty(e, "Type").ToString(),
                    DescriptionMessage = ReflectionUtils.GetProperty<string>(e, "DescriptionMessage"),
                    DetailedMessage = ReflectionUtils.GetProperty<string>(e, "DetailedMessage"),
                    Line = ReflectionUtils.GetProperty<int>(e, "Line")
                });
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error while status update event.", ex);
            }
        }

        /// <summary>
        /// Its parameters are typed object rather than EventArgs, and it does nothing; it is
        /// attached and detached alongside the other batch handlers.
        /// </summary>
        private static void IgnoredBatchEvent(object s, object i)
        {
        }

        /// <summary>
        /// Hooked to the batch's Message event, so each message is stored under the batch rather
        /// than at run level.
        /// </summary>
        private void BatchIterationStarted(object s, EventArgs i)
        {
            try
            {
                 // Last() picks the BatchInfo added most recently by BatchStarting; if none exists
                 // it throws InvalidOperationException, which is logged and the message is
                 // dropped.
                 _scriptExecutionInfo.Items.OfType<BatchInfo>().Last()
                    .Items.Add(new MessageInfo { Message = ReflectionUtils.GetProperty<string>(i, "Message"), DetailedMessage = ReflectionUtils.GetProperty<string>(i, "DetailedMessage") });
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error while handling BatchIterationStarted.", ex);
            }
        }

        /// <summary>
        /// Same targeting as BatchIterationStarted, but records a BatchErrorMessageInfo with
        /// description, detail and line.
        /// </summary>
        private void BatchIterationStatusUpdate(object s, EventArgs i)
        {
            try
            {
                _scriptExecutionInfo.Items.OfType<BatchInfo>().Last()
                    .Items.Add(new BatchErrorMessageInfo
                    {
                        DescriptionMessage = ReflectionUtils.GetProperty<string>(i, "DescriptionMessage"),
                        DetailedMessage = ReflectionUtils.GetProperty<string>(i, "DetailedMessage"),
                        Line = ReflectionUtils.GetProperty<int>(i, "Line")
                    });

            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error while handling BatchIterationStatusUpdate.", ex);
            }
        }

        /// <summary>
        /// Like the other batch handlers, it affects only the latest BatchInfo and ignores the
        /// event arguments.
        /// </summary>
        private void BatchIterationCompleted(object s, EventArgs i)
        {
            try
            {
                // The third batch event is the batch's cancellation (the older listener of
                // Ssms/Editor subscribes it by name as Cancelled); the flag is never cleared.
                _scriptExecutionInfo.Items.OfType<BatchInfo>().Last().Canceled = true;
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error while handling BatchIterationCompleted.", ex);
            }
        }

        private void BatchIterationSetEventHandler(object s, EventArgs i)
        {
            try
            {
                // Writes the event's ResultSetIndex value into RecordCount, overwriting it each
                // time the event fires, so the last event of the batch decides the stored value.
                _scriptExecutionInfo.Items.OfType<BatchInfo>().Last().RecordCount = ReflectionUtils.GetProperty<int>(i, "ResultSetIndex");
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error while handling BatchIterationSetEventHandler.", ex);
            }
        }
    }
}
