/*
 * Wraps an NLog Logger and forwards plain messages, exceptions and timing traces to it. Every
 * method checks for a null wrapped logger and does nothing in that case, so the wrapper can be
 * built around null. An implicit conversion hands the wrapped Logger back to code that expects
 * NLog's own type.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using NLog;

namespace SolroFen.Logging
{
    public class AddinLogger
    {
        readonly Logger _nativeLogger;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AddinLogger(Logger nativeLogger)
        {
            _nativeLogger = nativeLogger;
        }

        /// <summary>
        /// Lets code typed for NLog's own Logger take an AddinLogger; the wrapped logger, or null.
        /// </summary>
        public static implicit operator Logger(AddinLogger logger) => logger?._nativeLogger;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Log(LogLevel level, string message, params object[] args)
        {
            // With a null logger the call is dropped, so no NullReferenceException is raised.
            if (_nativeLogger != null) _nativeLogger.Log(level, message, args);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogException(LogLevel level, string message, Exception exception)
        {
            if (_nativeLogger != null)
                _nativeLogger.Log(level, exception, message);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LogException(LogLevel level, Exception exception)
        {
            // Uses a fixed text so callers without a message still go through the same path as the
            // three-argument overload.
            LogException(level, "Exception occured", exception);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [Obsolete("User PerformanceMeasuringService")]
        public void TracePerformance(string key, long startTicks)
        {
            // The Stopwatch timestamp difference is read as TimeSpan ticks of 100 ns each, so a
            // difference of 20,000 is printed as 2ms.
            if (_nativeLogger != null)
                _nativeLogger.Log(LogLevel.Trace, "Trace performance for '{0}: {1}ms'",
                                  key, new TimeSpan(Stopwatch.GetTimestamp() - startTicks).TotalMilliseconds);
        }
    }
}
