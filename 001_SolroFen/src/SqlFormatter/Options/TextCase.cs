/*
 * Text case option; default(TextCase) is Unspecified, since it is zero.
 */
namespace SolroFen.SqlFormatter.Options
{
    public enum TextCase
    {
        Unspecified,
        LowerCase,
        UpperCase
    }
}
