// Stand-in for the parser services of SSMS's SSMSAddinOne package assembly, which no package serves. The add-in finds
// the loaded assembly by name and reads these members by reflection (Ssms/Parsing/SsmsSqlParser*.cs): a parse result
// whose tokens carry their lexical type, text and span, a position to compare spans with, and the identifier escape.
// The tokens are ScriptDom's (TSql170Parser).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SsmsAddinOne
{
    /// <summary>The package class; the add-in takes the namespace of the parser services from it.</summary>
    public sealed class SsmsAddinPackageOne
    {
    }

    public static class ParserServicesShell
    {
        /// <summary>The semantic model of the script; its non-public DetailedResult holds the tokens.</summary>
        public static SemanticModel GetSemanticModel(string sql)
        {
            IList<ParseError> errors;
            using (var reader = new StringReader(sql ?? string.Empty))
            {
                var stream = new TSql170Parser(true).GetTokenStream(reader, out errors);
                return new SemanticModel(new ParseDetails(stream.Where(it => it.TokenType != TSqlTokenType.EndOfFile).Select(it => new ParsedToken(it)).ToArray()));
            }
        }
    }

    public sealed class SemanticModel
    {
        internal SemanticModel(ParseDetails details)
        {
            DetailedResult = details;
        }

        internal ParseDetails DetailedResult { get; }
    }

    public sealed class ParseDetails
    {
        internal ParseDetails(ParsedToken[] tokens)
        {
            Tokens = tokens;
        }

        public IEnumerable<ParsedToken> Tokens { get; }
    }

    /// <summary>
    /// A token: strLexType is "Identifier" (quoted ones too), "Dot", or ScriptDom's token type name; IsEndToken is
    /// false for white space and comments; Line is the span's start and Column its end (where the next token starts).
    /// </summary>
    public sealed class ParsedToken
    {
        internal ParsedToken(TSqlParserToken token)
        {
            Token = token.Text;
            strLexType = token.TokenType == TSqlTokenType.Identifier || token.TokenType == TSqlTokenType.QuotedIdentifier ? "Identifier"
                : token.TokenType == TSqlTokenType.Dot ? "Dot" : token.TokenType.ToString();
            IsEndToken = token.TokenType != TSqlTokenType.WhiteSpace && token.TokenType != TSqlTokenType.SingleLineComment
                && token.TokenType != TSqlTokenType.MultilineComment;
            Line = new SqlParserServices.QualifiedSpan(token.Line, token.Column);
            var lastBreak = token.Text.LastIndexOf('\n');
            Column = lastBreak < 0
                ? new SqlParserServices.QualifiedSpan(token.Line, token.Column + token.Text.Length)
                : new SqlParserServices.QualifiedSpan(token.Line + token.Text.Count(it => it == '\n'), token.Text.Length - lastBreak);
        }

        public string strLexType { get; }

        public string Token { get; }

        public bool IsEndToken { get; }

        public SqlParserServices.QualifiedSpan Line { get; }

        public SqlParserServices.QualifiedSpan Column { get; }
    }

    public static class SqlParserServices
    {
        /// <summary>A 1-based line and column.</summary>
        public sealed class QualifiedSpan : IComparable
        {
            public QualifiedSpan(int line, int column)
            {
                LineNumber = line;
                ColumnNumber = column;
            }

            public int LineNumber { get; }

            public int ColumnNumber { get; }

            public int CompareTo(object obj)
            {
                var other = (QualifiedSpan)obj;
                return LineNumber != other.LineNumber ? LineNumber.CompareTo(other.LineNumber) : ColumnNumber.CompareTo(other.ColumnNumber);
            }
        }
    }

    public static class ParserWrapper
    {
        public static class EscapeSequenceManagerWrapper
        {
            /// <summary>The name an identifier token stands for: [a]]b] and "a""b" give a]b and a"b.</summary>
            public static string EscapeIdentifier(string token)
            {
                if (token.Length >= 2 && (token[0] == '[' && token[token.Length - 1] == ']' || token[0] == '"' && token[token.Length - 1] == '"'))
                {
                    var close = token[token.Length - 1].ToString();
                    return token.Substring(1, token.Length - 2).Replace(close + close, close);
                }
                return token;
            }
        }
    }
}
