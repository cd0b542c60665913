using System;
using System.Collections.Generic;

namespace SolroFen.Utils
{
    /// <summary>
    /// Lets at most a given number of attempts through within a period, so a failure that repeats
    /// on every timer tick is logged a few times instead of flooding the log.
    /// </summary>
    public class TimeBouncer
    {
        private readonly int _maxAttempts;
        private readonly TimeSpan _period;
        private readonly Queue<DateTime> _attempts = new Queue<DateTime>();

        public TimeBouncer(int maxAttempts, TimeSpan period)
        {
            _maxAttempts = maxAttempts;
            _period = period;
        }

        /// <summary>
        /// True while fewer than the allowed attempts were counted within the period; register
        /// counts this attempt when it is let through.
        /// </summary>
        public bool IsLegalAttempt(bool register)
        {
            var now = DateTime.UtcNow;
            while (_attempts.Count > 0 && now - _attempts.Peek() >= _period)
                _attempts.Dequeue();

            if (_attempts.Count >= _maxAttempts)
                return false;

            if (register)
                _attempts.Enqueue(now);
            return true;
        }
    }
}
