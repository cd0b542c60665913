/*
 * Names three outcomes an operation can report: success, failure, overflow.
 */
namespace SolroFen.Features.GridAggregates
{
	public enum OperationResult
	{
		Success,
		Failure,
		Overflow
	}
}
