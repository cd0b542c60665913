using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NLog;
using SolroFen.Logging;

namespace SolroFen.Diagnostics
{
    /// <summary>
    /// Times named pieces of work. StartMeasuring and StopMeasuring with the same key bracket one
    /// run; each finished run is traced to the log and added to the totals of its key, which Flush
    /// writes to the log and clears.
    /// </summary>
    public static class PerformanceMeasuringService
    {
        private static readonly AddinLogger Logger = AddinLogManager.GetCurrentClassLogger();

        private static readonly object SyncRoot = new object();

        private static readonly Dictionary<string, Totals> TotalsByKey = new Dictionary<string, Totals>(StringComparer.Ordinal);

        /// <summary>
        /// Runs are open per thread, so the same key measured at once on a worker thread and on
        /// the UI thread does not mix.
        /// </summary>
        [ThreadStatic]
        private static Dictionary<string, long> _startedOnThread;

        /// <summary>
        /// A second start of a key that is still open restarts its run.
        /// </summary>
        public static void StartMeasuring(string key)
        {
            if (_startedOnThread == null)
            {
                _startedOnThread = new Dictionary<string, long>(StringComparer.Ordinal);
            }

            _startedOnThread[key ?? string.Empty] = Stopwatch.GetTimestamp();
        }

        /// <summary>
        /// A stop with no open run of the key on this thread is ignored.
        /// </summary>
        public static void StopMeasuring(string key)
        {
            var stopped = Stopwatch.GetTimestamp();
            key = key ?? string.Empty;

            long started;
            if (_startedOnThread == null || !_startedOnThread.TryGetValue(key, out started))
            {
                return;
            }

            _startedOnThread.Remove(key);

            var elapsed = TimeSpan.FromSeconds((double)(stopped - started) / Stopwatch.Frequency);

            lock (SyncRoot)
            {
                Totals totals;
                if (!TotalsByKey.TryGetValue(key, out totals))
                {
                    TotalsByKey[key] = totals = new Totals();
                }

                totals.Runs++;
                totals.Total += elapsed;
                if (elapsed > totals.Longest)
                {
                    totals.Longest = elapsed;
                }
            }

            Logger.Log(LogLevel.Trace, "Performance of '{0}': {1}ms", key, elapsed.TotalMilliseconds);
        }

        /// <summary>
        /// Writes one line per key (runs, total, average and longest time) and starts the totals
        /// afresh. Runs still open are kept.
        /// </summary>
        public static void Flush()
        {
            KeyValuePair<string, Totals>[] snapshot;
            lock (SyncRoot)
            {
                snapshot = TotalsByKey.OrderBy(it => it.Key, StringComparer.Ordinal).ToArray();
                TotalsByKey.Clear();
            }

            foreach (var item in snapshot)
            {
                Logger.Log(LogLevel.Debug, "Performance of '{0}': {1} runs, {2}ms in all, {3}ms on average, {4}ms at most",
                    item.Key,
                    item.Value.Runs,
                    item.Value.Total.TotalMilliseconds,
                    item.Value.Total.TotalMilliseconds / item.Value.Runs,
                    item.Value.Longest.TotalMilliseconds);
            }
        }

        private sealed class Totals
        {
            public int Runs;
            public TimeSpan Total;
            public TimeSpan Longest;
        }
    }
}
