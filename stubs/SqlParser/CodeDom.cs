// Stand-in for SqlParser's parse tree: the node kinds and properties the add-in reads by name (through its
// SqlCodeObject wrapper), made from ScriptDom's tree by Common/Scanner.cs. Each node covers a run of the script's
// tokens; Children are the nodes directly inside it, in text order.
using System.Collections.Generic;

namespace Microsoft.SqlServer.Management.SqlParser.Parser
{
    public abstract class SqlCodeNode
    {
        private readonly Token[] _tokens;

        internal SqlCodeNode(Token[] tokens)
        {
            _tokens = tokens;
        }

        /// <summary>Non-public, as in SqlParser; null for the script.</summary>
        internal SqlCodeNode Parent { get; set; }

        public List<SqlCodeNode> Children { get; } = new List<SqlCodeNode>();

        public IEnumerable<Token> Tokens => _tokens;

        public Location StartLocation => _tokens.Length == 0 ? new Location(1, 1) : _tokens[0].StartLocation;

        public Location EndLocation => _tokens.Length == 0 ? new Location(1, 1) : _tokens[_tokens.Length - 1].EndLocation;
    }

    /// <summary>The whole text: every token, and the errors of the parse.</summary>
    public sealed class SqlScript : SqlCodeNode
    {
        internal SqlScript(Token[] tokens, Error[] errors) : base(tokens)
        {
            Errors = errors;
        }

        public IEnumerable<Error> Errors { get; }
    }

    /// <summary>The statements up to a GO.</summary>
    public sealed class SqlBatch : SqlCodeNode
    {
        internal SqlBatch(Token[] tokens) : base(tokens)
        {
        }
    }

    public class SqlStatement : SqlCodeNode
    {
        internal SqlStatement(Token[] tokens) : base(tokens)
        {
        }
    }

    /// <summary>BEGIN ... END, BEGIN TRY ... END CATCH and BEGIN ATOMIC blocks.</summary>
    public sealed class SqlCompoundStatement : SqlStatement
    {
        internal SqlCompoundStatement(Token[] tokens) : base(tokens)
        {
        }
    }

    public sealed class SqlIfElseStatement : SqlStatement
    {
        internal SqlIfElseStatement(Token[] tokens) : base(tokens)
        {
        }

        /// <summary>The statement after ELSE, or null.</summary>
        public SqlStatement FalseStatement { get; internal set; }
    }

    /// <summary>GROUPING SETS ( ... ) of a GROUP BY.</summary>
    public sealed class SqlGroupingSets : SqlCodeNode
    {
        internal SqlGroupingSets(Token[] tokens) : base(tokens)
        {
        }
    }
}
