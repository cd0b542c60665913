/*
 * Scanner pattern kinds; values follow declaration order from Begin = 0.
 */
namespace SolroFen.Services.Scanner
{
    public enum PatternKind
    {
        Begin,
        End,
        Insert,
        OpeningParenthesis,
        ClosingParenthesis        
    }
}
