/*
 * Document selection for editor content history; All is zero, the default.
 */
namespace SolroFen.Features.EditorContentHistory
{
    public enum TargetFiles
    {
        All,
        Saved,
        Unsaved,
        ActiveOnly
    }
}
