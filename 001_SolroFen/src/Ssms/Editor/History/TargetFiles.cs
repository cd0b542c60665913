/*
 * Names which editor files are targeted: all, saved, unsaved, or only the active one.
 */
namespace SolroFen.Ssms.Editor.History
{
	public enum TargetFiles
	{
		All,
		Saved,
		Unsaved,
		ActiveOnly
	}
}
