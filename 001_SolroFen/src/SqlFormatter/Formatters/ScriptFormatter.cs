/*
 * Runs two passes over the significant tokens of the element it is given. The first places a text
 * case marker on every keyword. The second finds braces that hold a list and places space markers
 * just inside them. Each pass is skipped when its option maps to no value.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;

namespace SolroFen.SqlFormatter.Formatters
{
    /// <summary>
    /// The general passes over the whole script: the keyword case of every keyword, and the space inside the braces
    /// of lists.
    /// </summary>
    public class ScriptFormatter : FormatterBase
    {
        protected override void FormatCore(SqlCodeObject element)
        {
            var options = GetOptions();
            var tokens = element.Tokens.Where(it => it.IsSignificant).ToArray();

            var textCase = options.TextCase.KeywordsCase;
            // The default TextCase value places no case markers.
            if (textCase != default(TextCase))
            {
                foreach (var token in tokens.Where(it => it.IsOfType(Keywords.KEYWORD)))
                    MarkTextCase(token.StartLocation, new TextCaseMarker(textCase));
            }

            var kind = ToSpaceKind(options.Lists.Spaces);
            if (kind == SpaceKind.Unspecified)
                return;

            // A list is a pair of braces with a comma between them at their own depth.
            var braces = new Stack<Token>();
            var lists = new HashSet<Token>();
            // For f(a, (b), c), the comma after a marks the outer brace. The inner pair holds no
            // comma and is skipped. The final brace then marks space after the outer ( and before
            // its ). Closing braces with no opening brace are ignored.
            foreach (var token in tokens)
            {
                if (token.IsOfType("lparen"))
                    braces.Push(token);
                else if (token.IsOfType("comma") && braces.Any())
                    lists.Add(braces.Peek());
                else if (token.IsOfType("rparen") && braces.Any())
                {
                    var opening = braces.Pop();
                    if (!lists.Contains(opening))
                        continue;
                    MarkSpace(opening.EndLocation, kind, SpacePriority.Normal);
                    MarkSpace(token.StartLocation, kind, SpacePriority.Normal);
                }
            }
        }

        private static SpaceKind ToSpaceKind(SpaceStyle style)
        {
            switch (style)
            {
                case SpaceStyle.NoSpace:
                    return SpaceKind.NoSpace;
                case SpaceStyle.Space:
                    return SpaceKind.Space;
                case SpaceStyle.Tab:
                    return SpaceKind.Tab;
                // LineBreak maps to AtLeastLineBreak. Any style not listed maps to Unspecified,
                // which turns the list pass off.
                case SpaceStyle.LineBreak:
                    return SpaceKind.AtLeastLineBreak;
                default:
                    return SpaceKind.Unspecified;
            }
        }
    }
}
