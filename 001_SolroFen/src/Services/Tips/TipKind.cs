/*
 * Tip severity levels, from Info = 0 up to Error = 2.
 */
namespace SolroFen.Services.Tips
{
    public enum TipKind
    {
        Info,
        Warning,
        Error
    }
}
