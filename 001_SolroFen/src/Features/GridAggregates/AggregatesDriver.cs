/*
 * Combines two aggregate values at a time into one: the shared Numbers instance handles decimals,
 * and Others handles every other kind of value. A null operand yields the other operand unchanged.
 * A failed or overflowed operand is passed on as the result, so one bad value decides the outcome
 * of every later step.
 */
using System;
using System.Linq;

namespace SolroFen.Features.GridAggregates
{
    /// <summary>
    /// The operations on AggregateValue and DistinctValues. Numbers (decimal) are compared,
    /// added and averaged; other values (text, dates, GUIDs...) are only compared, and their sum
    /// and average fail. A failed or overflowed operand makes the result fail the same way.
    /// </summary>
    public class AggregatesDriver : IAggregatesDriver
    {
        public static readonly AggregatesDriver Numbers = new AggregatesDriver(true);

        public static readonly AggregatesDriver Others = new AggregatesDriver(false);

        private readonly bool _numeric;

        private AggregatesDriver(bool numeric)
        {
            _numeric = numeric;
        }

        public IAggregateValue DistinctCount(IAggregateValue first, IAggregateValue second)
        {
            var a = first as DistinctValues;
            var b = second as DistinctValues;
            // If either side is not a DistinctValues set, the other side is returned. Two sets
            // merge by Union, so a value found in both counts once: {1,2} and {2,3} give {1,2,3}.
            return a == null ? b : b == null ? a : new DistinctValues(a.Values.Union(b.Values));
        }

        public IAggregateValue Min(IAggregateValue result, IAggregateValue next)
        {
            // The next value replaces the current one only when it compares strictly lower, so on
            // a tie the earlier value is kept.
            return Pick(result, next, compared => compared < 0);
        }

        public IAggregateValue Max(IAggregateValue result, IAggregateValue next)
        {
            return Pick(result, next, compared => compared > 0);
        }

        public IAggregateValue Sum(IAggregateValue first, IAggregateValue second)
        {
            // For non-numeric columns the sum always fails, and AggregateValue shows that as
            // empty.
            if (!_numeric)
                return new AggregateValue(null, OperationResult.Failure);
            return Combine(first, second, (a, b) => a + b);
        }

        public IAggregateValue Avg(IAggregateValue sum, long count)
        {
            // A zero count fails instead of dividing by zero. Otherwise the sum is divided by the
            // count as a decimal: a sum of 10 over 4 values gives 2.5.
            if (!_numeric || count == 0)
                return new AggregateValue(null, OperationResult.Failure);
            return Combine(sum, new AggregateValue((decimal)count), (a, b) => a / b);
        }

        private static IAggregateValue Pick(IAggregateValue result, IAggregateValue next, Func<int, bool> takeNext)
        {
            var current = result as AggregateValue;
            var candidate = next as AggregateValue;
            if (current == null || candidate == null)
                return current ?? candidate;
            // A failure already held wins over the candidate. After that, a failed candidate
            // replaces a good current value.
            if (current.Value.Result != OperationResult.Success)
                return current;
            if (candidate.Value.Result != OperationResult.Success)
                return candidate;

            var comparable = candidate.Value.Value as IComparable;
            try
            {
                // A candidate that is not IComparable keeps the current value. Types whose
                // CompareTo rejects the other value with ArgumentException turn the result into a
                // failure.
                return comparable != null && takeNext(comparable.CompareTo(current.Value.Value)) ? candidate : current;
            }
            catch (ArgumentException)
            {
                return new AggregateValue(null, OperationResult.Failure);
            }
        }

        private static IAggregateValue Combine(IAggregateValue first, IAggregateValue second, Func<decimal, decimal, decimal> operation)
        {
            var a = first as AggregateValue;
            var b = second as AggregateValue;
            if (a == null || b == null)
                return a ?? b;
            if (a.Value.Result != OperationResult.Success)
                return a;
            if (b.Value.Result != OperationResult.Success)
                return b;

            try
            {
                // Decimal arithmetic past its range raises OverflowException, which becomes an
                // Overflow result that shows as "Overflow".
                return new AggregateValue(operation((decimal)a.Value.Value, (decimal)b.Value.Value));
            }
            catch (OverflowException)
            {
                return new AggregateValue(null, OperationResult.Overflow);
            }
        }
    }
}
