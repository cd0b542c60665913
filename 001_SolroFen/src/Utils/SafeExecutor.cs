/*
 * Runs a delegate and routes any thrown exception to a caller-supplied handler instead of letting
 * it propagate.
 */
using System;
using System.Runtime.CompilerServices;

namespace SolroFen.Utils
{
    public static class SafeExecutor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DoAction(Action action, Action<Exception> onError)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // A null handler silently swallows the exception.
                onError?.Invoke(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T DoFunc<T>(Func<T> func, Func<Exception, T> onError)
        {
            try
            {
                return func();
            }
            catch (Exception ex)
            {
                // onError is invoked without a null check, and its return value becomes the
                // result.
                return onError(ex);
            }
        }
    }
}
