/*
 * Spacing kinds for formatter markers; NoSpace is zero, the default.
 */
namespace SolroFen.SqlFormatter.Markers
{
    public enum SpaceKind
    {
        NoSpace,
        Space,
        Tab,
        AtLeastLineBreak,
        PreserveOriginal,
        Unspecified
    }
}
