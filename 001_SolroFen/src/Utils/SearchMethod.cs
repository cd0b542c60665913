/*
 * Text matching modes, from plain text to regex; PlainText is the default.
 */
namespace SolroFen.Utils
{
    public enum SearchMethod
    {
        PlainText, 
        Wildcards,
        SimpleWildcards,
        Regex
    }
}
