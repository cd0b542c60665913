using System;
using System.Threading;

namespace SolroFen.Utils.Threading
{
    /// <summary>
    /// Runs a function on a pool thread and hands its result, or the exception it threw, to a
    /// callback on the calling thread's context (the UI thread of the caller).
    /// </summary>
    public static class AsyncWorker
    {
        public static void RunAsync<T>(Func<T> func, Action<T, Exception> postAction)
        {
            var callingThreadContext = SynchronizationContext.Current ?? new SynchronizationContext();

            ThreadPool.QueueUserWorkItem(_ =>
            {
                T result = default(T);
                Exception error = null;
                try
                {
                    result = func();
                }
                catch (Exception e)
                {
                    error = e;
                }

                callingThreadContext.Post(__ => postAction(result, error), null);
            });
        }
    }
}
