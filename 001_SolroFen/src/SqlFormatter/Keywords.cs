using Microsoft.SqlServer.Management.SqlParser.Parser;

namespace SolroFen.SqlFormatter
{
    /// <summary>
    /// Token.Type names the formatters look for.
    /// </summary>
    public static class Keywords
    {
        /// <summary>
        /// A word the parser knows as a keyword.
        /// </summary>
        public const string KEYWORD = TokenType.Keyword;
    }
}
