/*
 * Pairs an untyped value with the outcome of producing it.
 */
namespace SolroFen.Features.GridAggregates
{
	public struct ValueWithResult
	{
		public object Value { get; set; }
		public OperationResult Result { get; set; }
	}
}
