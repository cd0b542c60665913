using System.Linq;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Utils;

namespace SolroFen.SqlFormatter.Formatters
{
    /// <summary>
    /// Starts each statement on a line of its own and indents what it holds: the statements of a block, or the one
    /// statement under IF, ELSE, WHILE and the like; a statement that holds none gets its lines after the first one
    /// indented.
    /// </summary>
    public class StatementFormatter : FormatterBase
    {
        private const string Statement = ".SqlStatement";
        private const string Block = ".SqlCompoundStatement";
        private const string IfElse = ".SqlIfElseStatement";

        protected override void FormatCore(SqlCodeObject element)
        {
            // ELSE IF stays on one line.
            if (!element.IsInstanceOf(IfElse) || FindKeywordBefore(element.StartLocation, "else") == null)
                MarkSpace(element.StartLocation, SpaceKind.AtLeastLineBreak, SpacePriority.Normal);

            var statements = element.Children.Where(it => it.IsInstanceOf(Statement)).ToArray();
            if (!statements.Any())
            {
                var second = element.Tokens.Where(it => it.IsSignificant).Skip(1).FirstOrDefault();
                if (second != null)
                    Indent(second.StartLocation, element.EndLocation);
                return;
            }

            // A block under IF and the like keeps its BEGIN and END in line with the IF, and so does the IF of ELSE IF.
            var block = element.IsInstanceOf(Block);
            var falseStatement = element.IsInstanceOf(IfElse) ? element.FalseStatement : null;
            foreach (var statement in statements.Where(it => block
                || !(it.IsInstanceOf(Block) || (it.Equals(falseStatement) && it.IsInstanceOf(IfElse)))))
            {
                Indent(statement.StartLocation, statement.EndLocation);
            }

            if (block)
            {
                // END, END TRY, BEGIN CATCH and END CATCH start lines of their own.
                foreach (var token in element.Tokens.Skip(1).Where(it => it.IsOfType(Keywords.KEYWORD)
                    && (it.Text.ToLower() == "begin" || it.Text.ToLower() == "end") && statements.All(s => !s.Contains(it))))
                {
                    MarkSpace(token.StartLocation, SpaceKind.AtLeastLineBreak, SpacePriority.Normal);
                }
            }
            else if (falseStatement != null)
            {
                MarkSpace(FindKeywordBefore(falseStatement.StartLocation, "else").StartLocation, SpaceKind.AtLeastLineBreak, SpacePriority.Normal);
            }
        }

        private void Indent(Location start, Location end)
        {
            MarkIndent(start, 1);
            MarkIndent(end, -1);
        }

        private Token FindKeywordBefore(Location location, string keyword)
        {
            return ExamineBackwardSignificants(location, it => it.IsOfType(Keywords.KEYWORD) && it.Text.ToLower() == keyword)?.First();
        }
    }
}
