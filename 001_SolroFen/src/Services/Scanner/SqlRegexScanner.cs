using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace SolroFen.Services.Scanner
{
    /// <summary>
    /// Finds keywords and parentheses in SQL text with a regular expression, without parsing it. Comments, string
    /// literals and quoted names are passed over. Begin stands for a word that END closes: BEGIN (not BEGIN TRAN,
    /// DISTRIBUTED, DIALOG or CONVERSATION, which END does not close) and CASE; End is END, but not END CONVERSATION.
    /// </summary>
    public static class SqlRegexScanner
    {
        private static readonly Regex Pattern = new Regex(
            @"--[^\r\n]*|/\*[\s\S]*?(\*/|$)|'(''|[^'])*('|$)|\[(\]\]|[^\]])*(\]|$)|""(""""|[^""])*(""|$)" +
            @"|(?<Begin>\b(BEGIN\b(?!\s+(TRAN|TRANSACTION|DISTRIBUTED|DIALOG|CONVERSATION)\b)|CASE\b))" +
            @"|(?<End>\bEND\b(?!\s+CONVERSATION\b))" +
            @"|(?<Insert>\bINSERT\b)" +
            @"|(?<OpeningParenthesis>\()" +
            @"|(?<ClosingParenthesis>\))",
            RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Compiled);

        /// <summary>
        /// The places of the given kinds, in the order of the text.
        /// </summary>
        public static IEnumerable<ScanItem> Scan(string text, PatternKind[] kinds)
        {
            foreach (Match match in Pattern.Matches(text))
            {
                foreach (var kind in kinds)
                {
                    var group = match.Groups[kind.ToString()];
                    if (group.Success)
                        yield return new ScanItem(kind, group.Index, group.Length);
                }
            }
        }
    }

    /// <summary>
    /// One place SqlRegexScanner found.
    /// </summary>
    public class ScanItem
    {
        public ScanItem(PatternKind kind, int index, int length)
        {
            Kind = kind;
            Index = index;
            Length = length;
        }

        public PatternKind Kind { get; }

        public int Index { get; }

        public int Length { get; }
    }
}
