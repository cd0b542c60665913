/*
 * Runs work on a background thread through BeginInvoke and posts a completion callback to the
 * SynchronizationContext that was current when RunAsync was called. The exception-reporting
 * overloads wrap the work so that it catches its own exception and returns it as a value. They
 * then pass it on to the Func<T>, Action<T> overload, which does the posting.
 */
using System;
using System.Threading;

namespace SolroFen.Threading
{
    public static class AsyncWorker
    {
        public static void RunAsync(Action action, Action postAction)
        {
            // Read on the caller's thread before BeginInvoke, because the worker thread's context
            // differs.
            var callingThreadContext = SynchronizationContext.Current;

                var delegateType = action;
                if (postAction != null)
                {
                    // The callback fires when the action completes, whether or not it threw, and
                    // posts postAction back to the captured context.
                    delegateType.BeginInvoke((result) => callingThreadContext.Post(_ => postAction(), null), null);
                }
                else
                {

                    delegateType.BeginInvoke(null, null             );
                }


        }

        /// <summary>
        /// As RunAsync(action, postAction), with postAction given what the action threw, or null.
        /// </summary>
        public static void RunAsync(Action action, Action<Exception> postAction)
        {
            RunAsync<Exception>(() =>
            {
                try
                {
                    action();
                    return null;
                }
                catch (Exception exception)
                {
                    return exception;
                }
            }, postAction);
        }

        /// <summary>
        /// As RunAsync(func, postAction), with postAction given func's result and what it threw, or null.
        /// </summary>
        public static void RunAsync<T>(Func<T> func, Action<T, Exception> postAction)
        {
            RunAsync<Tuple<T, Exception>>(() =>
            {
                try
                {
                    return Tuple.Create(func(), (Exception)null);
                }
                catch (Exception exception)
                {
                    // On failure the result slot holds default(T), for example null for references
                    // or 0 for int.
                    return Tuple.Create(default(T), exception);
                }
            }, it => postAction(it.Item1, it.Item2));
        }

        public static void RunAsync<T>(Func<T> func,Action<T> postAction)
        {
            var syncContext = SynchronizationContext.Current;

            // EndInvoke runs inside the posted callback on the captured context, so postAction
            // receives func's return value there.
            func.BeginInvoke(result => syncContext.Post(_ => postAction.Invoke(func.EndInvoke(result)), null), null);
        }
    }
}
