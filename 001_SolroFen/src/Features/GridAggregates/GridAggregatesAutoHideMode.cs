/*
 * Auto-hide setting for grid aggregates; Never is zero, the default.
 */
namespace SolroFen.Features.GridAggregates
{
    public enum GridAggregatesAutoHideMode
    {
        Never,
        Always,
        OnlyWhenFloating
    }
}
