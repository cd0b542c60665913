/*
 * Folds the cells of one grid column into running aggregates, one CollectValue call at a time.
 * SqlTypes values are unwrapped and nulls counted apart. Each remaining value updates count,
 * distinct, min, max, sum and average through a numbers or an others driver, and its data length
 * updates a second set through the numbers driver. Each aggregate starts null and is replaced by
 * the driver's result from its previous value and the new one.
 */
using System;
using System.Data.SqlTypes;
using SolroFen.Reflection;
using SolroFen.Ssms.Editor;

namespace SolroFen.Features.GridAggregates
{
    /// <summary>
    /// The aggregates of the collected values of one results grid column. The values come as
    /// the grid holds them (System.Data.SqlTypes); a text longer than the limit counts cut to
    /// it. A value's data length is the length of its text, a binary value's its bytes.
    /// </summary>
    public class ColumnAggregates : IAggregates
    {
        private readonly int _maxValueSize;

        public ColumnAggregates(GridColumn column, int maxValueSize)
        {
            ColumnIndex = column.Index;
            ColumnName = column.Name;
            _maxValueSize = maxValueSize;
        }

        public int ColumnIndex { get; private set; }
        public string ColumnName { get; private set; }
        public long AllCollected { get; private set; }
        public long Count { get; private set; }
        public long NullsCount { get; private set; }
        public IAggregateValue DistinctCount { get; private set; }
        public IAggregateValue Min { get; private set; }
        public IAggregateValue Max { get; private set; }
        public IAggregateValue Sum { get; private set; }
        public IAggregateValue Avg { get; private set; }
        public IAggregateValue DataLengthMin { get; private set; }
        public IAggregateValue DataLengthMax { get; private set; }
        public IAggregateValue DataLengthSum { get; private set; }
        public IAggregateValue DataLengthAvg { get; private set; }

        public void CollectValue(GridColumn column, object value)
        {
            // Counts every call, nulls included, while Count below counts only non-null values.
            AllCollected++;
            if (value is INullable)
                value = ((INullable)value).IsNull ? null : ReflectionUtils.GetProperty(value, "Value", null);
            // A SqlTypes null has already become null above, so both it and DBNull are counted
            // here.
            if (value == null || value is DBNull)
            {
                NullsCount++;
                return;
            }

            Count++;
            var text = value as string;
            if (text != null && text.Length > _maxValueSize)
                value = text = text.Substring(0, _maxValueSize);

            var numeric = value is byte || value is short || value is int || value is long || value is float || value is double || value is decimal;
            var driver = numeric ? AggregatesDriver.Numbers : AggregatesDriver.Others;
            IAggregateValue next;
            try
            {
                // All seven numeric types become decimal so the numbers driver compares and sums a
                // single type; a double or float outside decimal's range throws here and is
                // recorded as an overflow instead.
                next = new AggregateValue(numeric ? Convert.ToDecimal(value) : value);
            }
            catch (OverflowException)
            {
                next = new AggregateValue(null, OperationResult.Overflow);
            }

            DistinctCount = driver.DistinctCount(DistinctCount, new DistinctValues(new[] { value }));
            Min = driver.Min(Min, next);
            Max = driver.Max(Max, next);
            Sum = driver.Sum(Sum, next);
            // Count already includes this value, so the average is taken over the non-null values
            // collected so far.
            Avg = driver.Avg(Sum, Count);

            var bytes = value as byte[];
            // The length comes from the value as collected, not from the decimal: a byte array
            // gives its byte count, a string its possibly cut length, and anything else the length
            // of its Convert.ToString text, so the int 12345 gives 5.
            var length = new AggregateValue((decimal)(bytes != null ? bytes.Length : (text ?? Convert.ToString(value)).Length));
            DataLengthMin = AggregatesDriver.Numbers.Min(DataLengthMin, length);
            DataLengthMax = AggregatesDriver.Numbers.Max(DataLengthMax, length);
            DataLengthSum = AggregatesDriver.Numbers.Sum(DataLengthSum, length);
            DataLengthAvg = AggregatesDriver.Numbers.Avg(DataLengthSum, Count);
        }
    }
}
