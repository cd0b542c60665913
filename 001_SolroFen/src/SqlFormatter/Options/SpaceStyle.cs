/*
 * Spacing option values; default(SpaceStyle) is Unspecified, since it is zero.
 */
namespace SolroFen.SqlFormatter.Options
{
    public enum SpaceStyle
    {
        Unspecified,

        NoSpace,

        Space,

        Tab,

        LineBreak
    }
}
