/*
 * Classifies parser tokens by comparing their Type string with known token kinds, and recovers a
 * token's exact TokenType by reading a static non-public dictionary on LineScanner through
 * reflection, keyed by the token's Id.
 */
using Babel;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace SolroFen.SqlFormatter
{
    public static class TokenExtensions
    {
        /// <summary>
        /// True when the token's Type equals any of the given strings; with no strings given,
        /// false.
        /// </summary>
        public static bool IsOfType(this Token token, params string[] types) =>
            types.Any(it => token.Type == it);

        public static bool IsSpace(this Token token) => token.IsOfType(Space.Token);

        public static bool IsLineBreaksSpace(this Token token) => token.IsSpace() && Space.ContainsLineBreaks(token.Text);

        public static bool IsComment(this Token token) => token.IsMultiLineComment() || token.IsEndLineComment();

        public static bool IsMultiLineComment(this Token token) => token.IsOfType(MultiLineComment.Token);

        public static bool IsEndLineComment(this Token token) => token.IsOfType(EndLineComment.Token);

        /// <summary>
        /// Returns default(TokenType) when the static field is absent or holds no entry for the
        /// token's Id.
        /// </summary>
        public static TokenType TokenTypeExact(this Token token)
        {
            var result = default(TokenType);

            var fieldKnownTokens = typeof(LineScanner).GetField(Babel.LineScanner.KNOWN_TOKENS_FIELD,
                BindingFlags.NonPublic | BindingFlags.Static);
            if (fieldKnownTokens == null)
                return result;

            var knownTokens = (IDictionary)fieldKnownTokens.GetValue(null);
            if (!knownTokens.Contains(token.Id))
                return result;

            var entry = knownTokens[token.Id];
            // The entry's class is known only at run time, so its field is read by name.
            result = (TokenType) entry.GetType().GetField(TokenEntry.TYPE_FIELD).GetValue(entry);
            return result;
        }
    }
}
