/*
 * Accumulates statistics for one result-grid column. Callers pass each cell to CollectValue
 * together with its GridColumn. They then read the counts as longs, and the value and data-length
 * aggregates as IAggregateValue objects that each carry their own DisplayValue.
 */
using SolroFen.Ssms.Editor;

namespace SolroFen.Features.GridAggregates
{
    public interface IAggregates
    {
        int ColumnIndex { get; }
        string ColumnName { get; }

        long AllCollected { get; }
        long Count { get; }
        long NullsCount { get; }
        IAggregateValue DistinctCount { get; }

        IAggregateValue Min { get; }
        IAggregateValue Max { get; }
        IAggregateValue Sum { get; }
        IAggregateValue Avg { get; }

        IAggregateValue DataLengthMin { get; }
        IAggregateValue DataLengthMax { get; }
        IAggregateValue DataLengthSum { get; }
        IAggregateValue DataLengthAvg { get; }

        void CollectValue( GridColumn column, object value );
    }
}
