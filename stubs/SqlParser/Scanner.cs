// Stand-in for SqlParser's scanning and parsing: the work is ScriptDom's (TSql170Parser). Its token stream becomes
// the SqlParser tokens and its tree the SqlParser nodes the add-in reads (CodeDom.cs). Babel's LineScanner and
// TokenEntry (below) are the table of known tokens that the add-in reads by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace Microsoft.SqlServer.Management.SqlParser.Common
{
    internal static class Scanner
    {
        public static SqlScript Parse(string sql)
        {
            var parser = new TSql170Parser(true);
            IList<ParseError> parseErrors;
            TSqlFragment fragment;
            using (var reader = new StringReader(sql))
            {
                fragment = parser.Parse(reader, out parseErrors);
            }
            var stream = fragment?.ScriptTokenStream;
            if (stream == null)
            {
                using (var reader = new StringReader(sql))
                {
                    stream = parser.GetTokenStream(reader, out _);
                }
            }

            // Locations are counted here from the offsets, so that each token ends where the next one starts.
            var tokens = new Token[stream.Count];
            var line = 1;
            var lineStart = 0;
            for (var i = 0; i < stream.Count; i++)
            {
                var t = stream[i];
                if (t.TokenType == TSqlTokenType.EndOfFile || string.IsNullOrEmpty(t.Text))
                {
                    continue;
                }
                var start = new Location(line, t.Offset - lineStart + 1);
                for (var at = t.Text.IndexOf('\n'); at >= 0; at = t.Text.IndexOf('\n', at + 1))
                {
                    line++;
                    lineStart = t.Offset + at + 1;
                }
                var end = new Location(line, t.Offset + t.Text.Length - lineStart + 1);
                tokens[i] = MakeToken(t, start, end);
            }

            var errors = parseErrors.Select(it => new Error(it.Message, new Location(it.Line, it.Column))).ToArray();
            var script = new SqlScript(tokens.Where(it => it != null).ToArray(), errors);
            if (fragment != null)
            {
                BuildTree(script, fragment, tokens);
            }
            return script;
        }

        private static Token MakeToken(TSqlParserToken t, Location start, Location end)
        {
            var name = t.TokenType.ToString();
            string type;
            if (string.Equals(name, t.Text.Replace("_", string.Empty), StringComparison.OrdinalIgnoreCase))
                type = TokenType.Keyword;
            else if (t.TokenType == TSqlTokenType.Identifier || t.TokenType == TSqlTokenType.QuotedIdentifier)
                type = "identifier";
            else if (t.TokenType == TSqlTokenType.LeftParenthesis)
                type = "lparen";
            else if (t.TokenType == TSqlTokenType.RightParenthesis)
                type = "rparen";
            else
                type = name.ToLowerInvariant();

            var significant = t.TokenType != TSqlTokenType.WhiteSpace && t.TokenType != TSqlTokenType.SingleLineComment
                && t.TokenType != TSqlTokenType.MultilineComment;
            var id = significant && t.Text.Length == 1 && !char.IsLetterOrDigit(t.Text[0]) ? t.Text[0] : 1000 + (int)t.TokenType;
            Babel.LineScanner.Know(id, type);
            return new Token(id, type, t.Text, significant, start, end);
        }

        /// <summary>The ScriptDom fragments that have a node kind, nested by the tokens they cover.</summary>
        private static void BuildTree(SqlScript script, TSqlFragment fragment, Token[] tokens)
        {
            var collector = new Collector();
            fragment.Accept(collector);
            Token[] Slice(int first, int last) => tokens.Skip(first).Take(last - first + 1).Where(it => it != null).ToArray();
            var nodes = new Dictionary<TSqlFragment, SqlCodeNode>();
            foreach (var e in collector.Entries.Where(it => it.Fragment != null))
            {
                var f = e.Fragment;
                var slice = Slice(e.First, e.Last);
                e.Node = nodes[f] = f is TSqlBatch ? new SqlBatch(slice)
                    : f is BeginEndBlockStatement || f is TryCatchStatement || f is BeginEndAtomicBlockStatement ? new SqlCompoundStatement(slice)
                    : f is IfStatement ? new SqlIfElseStatement(slice)
                    : f is TSqlStatement ? new SqlStatement(slice)
                    : f is QuerySpecification ? new SqlQuerySpecification(slice)
                    : f is SelectElement ? new SqlSelectElement(slice)
                    : f is FromClause ? new SqlFromClause(slice)
                    : f is TableReference ? new SqlTableReference(slice, f is NamedTableReference)
                    : (SqlCodeNode)new SqlGroupingSets(slice);
            }
            foreach (var e in collector.Entries.Where(it => it.Fragment == null))
            {
                var query = (SqlQuerySpecification)nodes[e.Query];
                e.Node = query.SelectList = new SqlSelectList(Slice(e.First, e.Last));
                if (e.Query.FromClause != null)
                {
                    query.FromClause = (SqlFromClause)nodes[e.Query.FromClause];
                }
            }
            foreach (var f in collector.Entries.Select(it => it.Fragment).OfType<IfStatement>().Where(it => it.ElseStatement != null && nodes.ContainsKey(it.ElseStatement)))
            {
                ((SqlIfElseStatement)nodes[f]).FalseStatement = (SqlStatement)nodes[f.ElseStatement];
            }

            // Outer entries come first (a stable sort keeps the visiting order, parents before children, for equal
            // ranges); each one's parent is the nearest open entry that still covers it.
            var open = new Stack<Entry>();
            foreach (var e in collector.Entries.OrderBy(it => it.First).ThenByDescending(it => it.Last))
            {
                while (open.Count > 0 && open.Peek().Last < e.First)
                {
                    open.Pop();
                }
                var parent = open.Count == 0 ? script : open.Peek().Node;
                e.Node.Parent = parent;
                parent.Children.Add(e.Node);
                open.Push(e);
            }
        }

        /// <summary>A fragment's token range, or (Fragment null) the select list of Query.</summary>
        private sealed class Entry
        {
            public int First;
            public int Last;
            public TSqlFragment Fragment;
            public QuerySpecification Query;
            public SqlCodeNode Node;
        }

        private sealed class Collector : TSqlFragmentVisitor
        {
            public readonly List<Entry> Entries = new List<Entry>();

            public override void Visit(TSqlFragment node)
            {
                if (node.FirstTokenIndex >= 0 && (node is TSqlBatch || node is TSqlStatement || node is GroupingSetsGroupingSpecification
                    || node is QuerySpecification || node is SelectElement || node is FromClause || node is TableReference))
                {
                    Entries.Add(new Entry { First = node.FirstTokenIndex, Last = node.LastTokenIndex, Fragment = node });
                }
                var query = node as QuerySpecification;
                if (query != null && query.SelectElements.Count > 0 && query.FirstTokenIndex >= 0)
                {
                    Entries.Add(new Entry { First = query.SelectElements[0].FirstTokenIndex, Last = query.SelectElements[query.SelectElements.Count - 1].LastTokenIndex, Query = query });
                }
            }
        }
    }
}

namespace Babel
{
    /// <summary>The scanner's table of the tokens it knows, by Token.Id; read by reflection.</summary>
    public class LineScanner
    {
        public const string KNOWN_TOKENS_FIELD = "knownTokens";

        private static readonly IDictionary knownTokens = Hashtable.Synchronized(new Hashtable());

        internal static void Know(int id, string type)
        {
            if (!knownTokens.Contains(id))
            {
                knownTokens[id] = new TokenEntry(new TokenType(type));
            }
        }
    }

    public class TokenEntry
    {
        public const string TYPE_FIELD = "Type";

        public readonly TokenType Type;

        internal TokenEntry(TokenType type)
        {
            Type = type;
        }
    }
}
