/*
 * Alert tips scope; None is zero, so it is the default value.
 */
namespace SolroFen.Features.AlertTips
{
    public enum AlertTipsMode
    {
        None,
        ActiveWindow,
        AllWindows,
    }
}
