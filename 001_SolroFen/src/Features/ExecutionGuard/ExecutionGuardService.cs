/*
 * Predicates that inspect parsed SQL statements as CodeObject trees, using named properties and
 * forward token walks to classify a statement (WHERE present, TRUNCATE, single-table DELETE or
 * UPDATE, start phrases), plus Goto, which moves the editor caret to a message's line. The static
 * predicates take a plain object and cast it to CodeObject or string, so passing another type
 * throws InvalidCastException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using SolroFen.Services.Parser.Dom;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;
using SolroFen.Utils;

namespace SolroFen.Features.ExecutionGuard
{
    public partial class ExecutionGuardService
    {
        /// <summary>
        /// A "where" property alone gives true; only when it is absent is every token's text passed
        /// to Eq.
        /// </summary>
        private static bool HasWhere(object e)
        {
            var code = (CodeObject)e;
            if (code.GetObjectProperty("where") == null)
                return code.Tokens.Any(_ => Eq(_.Text));
            return true;
        }

        /// <summary>
        /// A statement with no "declarativeselect" property yields false; otherwise any token of
        /// that select accepted by Eq yields true.
        /// </summary>
        private static bool IsDeleteAll(object e)
        {
            var select = ((CodeObject)e).GetObjectProperty("declarativeselect");
            if (select == null)
                return false;
            return select.Tokens.Any(_ => Eq(_.Text));
        }

        /// <summary>
        /// A null at any step of the property chain gives false. An identifier starting with
        /// "prefix" returns true before the select is checked; otherwise some table in
        /// "declarativeselect" must have a name that Eq accepts with the identifier.
        /// </summary>
        private static bool IsSingleDelete(object e)
        {
            var c = ((CodeObject)e).GetObjectProperty("blank")
                   ?.As("tablenamewithhint")
                   ?.GetObjectProperty("tablename")
                   ?.GetObjectProperty("singletablename")
                   ?.GetProperty<string>("identifier");
            if (c == null)
                return false;
            if (c.StartsWith("prefix"))
                return true;
            var select = ((CodeObject)e).GetObjectProperty("declarativeselect");
            if (select == null)
                return false;
            return select.GetAllTables().Any(_ => Eq(_.GetAllTables().Name(), c));
        }

        /// <summary>
        /// Any null along the chain, including an empty token list or a null from Examine, gives
        /// false.
        /// </summary>
        private bool IsEnabled(CodeObject e)
        {
            var token = e.Tokens.FirstOrDefault()
                         ?.As("subselect")
                         ?.FindForwardSignificant(e.EndLocation)
                         ?.As("token")
                         ?.FindForwardIdentifier(e.EndLocation)
                         ?.LastOrDefault()
                         ?.Examine(_ => g8qHHoO2a1v.Tokenize(_.Text).StartsWith("prefix"));
            return token != null;
        }

        /// <summary>
        /// A missing "blank" property gives false.
        /// </summary>
        private static bool IsTruncate(object e)
        {
            var exp = ((CodeObject)e).GetObjectProperty("blank");
            // StartsWith ignores case here, so "truncate" matches in any letter case.
            return exp != null && exp.Sql.StartsWith("truncate", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The second FindForwardSignificant has no end bound, and "== true" maps a null anywhere
        /// in the chain to false.
        /// </summary>
        private static bool IsUpdateAll(object e)
        {
            var code = (CodeObject)e;
            var token = code.Tokens.FirstOrDefault();
            if (token == null)
                return false;
            return token.As("subselect")
                       ?.FindForwardSignificant(code.EndLocation)
                       ?.As("token")
                       ?.FindForwardSignificant(null)
                       ?.IsOfType("update") == true;
        }

        /// <summary>
        /// The name comes from the last token of "blank" and is tokenized when it is not null. An
        /// empty phrase list gives false.
        /// </summary>
        private bool IsSingleUpdate(CodeObject e, IEnumerable<string> phrases)
        {
            var name = Selector.Get(e.GetObjectProperty("blank")?.Tokens.LastOrDefault()?.Text,
                                    _ => _ == null ? null : g8qHHoO2a1v.Tokenize(_));
            return name != null && phrases.Any(_ => ExecutionGuardStart.IsCorrectStart(name, _));
        }

        /// <summary>
        /// The name is the last identifier found by walking forward from the first token, bounded
        /// by the statement end.
        /// </summary>
        private bool IsSingleDelete(CodeObject e, IEnumerable<string> phrases)
        {
            var first = e.Tokens.FirstOrDefault();
            var name = Selector.Get(first?.As("subselect")?.FindForwardSignificant(e.EndLocation)?.As("token")
                                         ?.FindForwardIdentifier(e.EndLocation)?.LastOrDefault()
                                         ?.Text,
                                    _ => _ == null ? null : g8qHHoO2a1v.Tokenize(_));
            return name != null && phrases.Any(_ => ExecutionGuardStart.IsCorrectStart(name, _));
        }

        /// <summary>
        /// The arguments go to IsCorrectStart as phrase first and text second, the reverse of the
        /// order used by the other overloads.
        /// </summary>
        private static bool IsEnabled(object e, IEnumerable<string> phrases)
        {
            var text = (string)e;
            return phrases.Any(_ => ExecutionGuardStart.IsCorrectStart(_, text));
        }

        /// <summary>
        /// A bad cast, a missing window or a failed GotoLine is caught and shown as a five-second
        /// error tip instead of being thrown. Passing false to GotoLine moves the caret without
        /// selecting the line.
        /// </summary>
        private static void Goto(object e, object i)
        {
            try
            {
                var selection = (TextSelection)ShellUtilities.GetWindow(((EditorObject)e).WindowFrame)
                                                             .Document
                                                             .Selection;
                selection.GotoLine(((MessageModel)i).Line, false);
            }
            catch
            {
                TipsController.Instance.PlaceTip("The location is not available now.", TipKind.Error, Tip.ShowForFiveSeconds);
            }
        }
    }
}
