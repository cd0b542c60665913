using System.Collections;
using System.Linq;
using SolroFen.Reflection;
using SolroFen.Services.Parser.Dom;
using SolroFen.Services.Parser.Dom.Navigation;

namespace SolroFen.Services.Parser
{
    public static class SqlParserFactory
    {
        public static SqlParser CreateParser()
        {
            return new SqlParser();
        }
    }

    /// <summary>
    /// Parses with SSMS's SqlParser and gives the script as a CodeObject.
    /// </summary>
    public class SqlParser
    {
        public CodeObject Parse(string sql)
        {
            var result = Microsoft.SqlServer.Management.SqlParser.Parser.Parser.Parse(sql);
            var script = result.GetNonPublicProperty("Script");
            var tokens = ((IEnumerable)script.GetProperty("Tokens")).Cast<object>()
                .Select(it => new Token((string)it.GetProperty("Text"), (bool)it.GetProperty("IsSignificant"), ToLocation(it.GetProperty("StartLocation")), ToLocation(it.GetProperty("EndLocation"))))
                .ToArray();
            var navigator = new TokensNavigator(tokens);
            foreach (var token in tokens)
                token.TokensNavigator = navigator;
            var errors = ((IEnumerable)script.GetProperty("Errors")).Cast<object>().Select(it => ToLocation(it.GetProperty("Start"))).ToArray();
            return new CodeObject(script, tokens, errors);
        }

        private static Location ToLocation(object location)
        {
            return new Location((int)location.GetProperty("LineNumber"), (int)location.GetProperty("ColumnNumber"));
        }
    }

    /// <summary>
    /// Names of the parser's node types.
    /// </summary>
    public static class InstanceNames
    {
        public const string QuerySpecification = "SqlQuerySpecification";
    }

    /// <summary>
    /// Names of the parser's node properties.
    /// </summary>
    public static class ModelCode
    {
        public const string FromClause = "FromClause";
        public const string SelectList = "SelectList";
        public const string ChildCompartments = "ChildCompartments";
    }

    public static class TableSourceExtensions
    {
        /// <summary>
        /// Every table source of a FROM clause, the joined ones and those inside joins included.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<CodeObject> GetAllTablesNew(this CodeObject fromClause)
        {
            return fromClause.Children.SelectMany(it => it.IsInstanceOf("SqlTableReference") ? new[] { it }.Concat(GetAllTablesNew(it)) : Enumerable.Empty<CodeObject>());
        }

        /// <summary>
        /// True for a named table, false for a join, a derived table or a function; null for what is no table source.
        /// </summary>
        public static bool? IsTerminalTableNew(this CodeObject table)
        {
            return table.IsInstanceOf("SqlTableReference") ? table.GetProperty<bool>("IsTerminal") : (bool?)null;
        }
    }
}
