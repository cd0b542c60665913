/*
 * Start position option; First is zero, so it is the default.
 */
namespace SolroFen.Ssms.Editor
{
    public enum StartingPosition
    {
        First,
        NextToCurrent
    }
}
