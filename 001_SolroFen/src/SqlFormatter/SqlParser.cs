/*
 * Runs SQL text through the SQL Server parser and wraps the value of the parse tree's non-public
 * Script property, read by reflection, in a SqlCodeObject.
 */
using System.Runtime.CompilerServices;
using SolroFen.Reflection;
using SolroFen.SqlFormatter.Utils;
using Microsoft.SqlServer.Management.SqlParser.Parser;

namespace SolroFen.SqlFormatter
{
    public class SqlParser
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlCodeObject Parse(string text)
        {
            var tree = Parser.Parse(text);
            return new SqlCodeObject(ReflectionUtils.GetNonPublicProperty(tree, "Script", new object[0]));
        }
    }
}
