/*
 * An aggregate result that is exposed only as DisplayValue text.
 */
namespace SolroFen.Features.GridAggregates
{
    public interface IAggregateValue
    {
        string DisplayValue { get; }
    }
}
