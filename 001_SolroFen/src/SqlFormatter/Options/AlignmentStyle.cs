/*
 * Alignment filler: Spaces (zero, the default) or Tabs.
 */
namespace SolroFen.SqlFormatter.Options
{
    public enum AlignmentStyle
    {
        Spaces,

        Tabs
    }
}
