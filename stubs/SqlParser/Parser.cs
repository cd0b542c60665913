// Stand-in for Microsoft.SqlServer.Management.SqlParser.Parser (SSMS's SqlParser assembly, which no package serves):
// the members the add-in calls. Parse hands the text to ScriptDom (see Common/Scanner.cs); the parse tree's root is
// the non-public ParseResult.Script, whose nodes are in CodeDom.cs.
using System;
using Microsoft.SqlServer.Management.SqlParser.Common;

namespace Microsoft.SqlServer.Management.SqlParser.Parser
{
    public static class Parser
    {
        public static ParseResult Parse(string sql)
        {
            return new ParseResult(Scanner.Parse(sql ?? string.Empty));
        }
    }

    public sealed class ParseResult
    {
        internal ParseResult(SqlScript script)
        {
            Script = script;
        }

        /// <summary>Non-public, as in SqlParser: the add-in reads it by reflection.</summary>
        internal SqlScript Script { get; }
    }

    /// <summary>A position in the script: 1-based line and column.</summary>
    public struct Location : IComparable<Location>
    {
        public Location(int lineNumber, int columnNumber)
        {
            LineNumber = lineNumber;
            ColumnNumber = columnNumber;
        }

        public int LineNumber { get; }

        public int ColumnNumber { get; }

        public int CompareTo(Location other)
        {
            return LineNumber != other.LineNumber ? LineNumber.CompareTo(other.LineNumber) : ColumnNumber.CompareTo(other.ColumnNumber);
        }
    }

    /// <summary>
    /// One token of the script, white space and comments included. Id is the character for one-character
    /// punctuation (so ';' compares with Id), otherwise 1000 plus ScriptDom's token type.
    /// </summary>
    public sealed class Token
    {
        internal Token(int id, string type, string text, bool isSignificant, Location start, Location end)
        {
            Id = id;
            Type = type;
            Text = text;
            IsSignificant = isSignificant;
            StartLocation = start;
            EndLocation = end;
        }

        public int Id { get; }

        /// <summary>See <see cref="TokenType"/> for the names.</summary>
        public string Type { get; }

        public string Text { get; }

        /// <summary>False for white space and comments.</summary>
        public bool IsSignificant { get; }

        public Location StartLocation { get; }

        /// <summary>Where the next token starts.</summary>
        public Location EndLocation { get; }
    }

    /// <summary>
    /// The names in Token.Type: Keyword for the words ScriptDom knows as keywords, "identifier" (quoted ones too),
    /// "lparen", "rparen", and ScriptDom's token type name in lower case for the rest ("whitespace", "comma",
    /// "singlelinecomment", "multilinecomment", "variable", "integer" ...). Instances are what Babel's table holds.
    /// </summary>
    public sealed class TokenType
    {
        public const string Keyword = "keyword";

        /// <summary>No ScriptDom token is typed so.</summary>
        public const string QueryStart = "querystart";

        private readonly string _name;

        internal TokenType(string name)
        {
            _name = name;
        }

        public override string ToString() => _name;
    }

    /// <summary>A parse error as ScriptDom reports it.</summary>
    public sealed class Error
    {
        internal Error(string message, Location start)
        {
            Message = message;
            Start = start;
        }

        public string Message { get; }

        public Location Start { get; }
    }
}
