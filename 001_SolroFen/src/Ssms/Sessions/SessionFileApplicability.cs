/*
 * Lists three possible states: ready, not found, or already opened.
 */
namespace SolroFen.Ssms.Sessions
{
	public enum SessionFileApplicability
	{
		Ready,
		NotFound,
		AlreadyOpened,
	}
}
