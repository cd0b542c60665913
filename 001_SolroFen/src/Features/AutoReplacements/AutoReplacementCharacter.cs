/*
 * Auto replacement characters; All is a plain member (4), not a flags combination.
 */
namespace SolroFen.Features.AutoReplacements
{
    public enum AutoReplacementCharacter
    {
        None,
        Space,
        Tab,
        Enter,
        All
    }
}
