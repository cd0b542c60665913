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

namespace Microsoft.SqlServer.Management.SqlParser.Parser
{
    /// <summary>SELECT ... [FROM ...]: one query of a SELECT statement, a subquery or a UNION side.</summary>
    public sealed class SqlQuerySpecification : SqlCodeNode
    {
        internal SqlQuerySpecification(Token[] tokens) : base(tokens)
        {
        }

        public SqlSelectList SelectList { get; internal set; }

        /// <summary>Null without a FROM clause.</summary>
        public SqlFromClause FromClause { get; internal set; }
    }

    /// <summary>The items between SELECT and FROM; each item is a compartment.</summary>
    public sealed class SqlSelectList : SqlCodeNode
    {
        internal SqlSelectList(Token[] tokens) : base(tokens)
        {
        }

        public IEnumerable<SqlCodeNode> ChildCompartments => Children;
    }

    /// <summary>One item of a select list: an expression with its alias, or a * .</summary>
    public sealed class SqlSelectElement : SqlCodeNode
    {
        internal SqlSelectElement(Token[] tokens) : base(tokens)
        {
        }
    }

    public sealed class SqlFromClause : SqlCodeNode
    {
        internal SqlFromClause(Token[] tokens) : base(tokens)
        {
        }
    }

    /// <summary>A table source of a FROM clause: a named table (terminal), or a join, derived table, function ...</summary>
    public sealed class SqlTableReference : SqlCodeNode
    {
        internal SqlTableReference(Token[] tokens, bool isTerminal) : base(tokens)
        {
            IsTerminal = isTerminal;
        }

        public bool IsTerminal { get; }
    }
}
