/*
 * Declares a contract whose implementers expose one read-only long value.
 */
namespace SolroFen.Features.GridAggregates
{
	public interface IDistinctCount
	{
		long Value { get; }
	}
}
