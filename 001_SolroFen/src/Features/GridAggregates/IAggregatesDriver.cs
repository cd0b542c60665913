namespace SolroFen.Features.GridAggregates
{
    /// <summary>
    /// An interface which provide methods that operate with <see cref="IAggregateValue"/> objects use inner values directly and 
    /// know exactly how to perform "add", "distinctMerge" or "average" operations
    /// </summary>
    public interface IAggregatesDriver
    {
        /// <summary>
        /// Merges two partial results into one.
        /// </summary>
        IAggregateValue DistinctCount( IAggregateValue first, IAggregateValue second );

        IAggregateValue Min( IAggregateValue result, IAggregateValue next );

        IAggregateValue Max( IAggregateValue result, IAggregateValue next );

        IAggregateValue Sum( IAggregateValue first, IAggregateValue second );

        /// <summary>
        /// Takes an accumulated sum and a count rather than the individual values.
        /// </summary>
        IAggregateValue Avg( IAggregateValue sum, long count );
    }
}
