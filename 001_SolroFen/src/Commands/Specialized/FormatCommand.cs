/*
 * Formats the SQL in the active editor. It takes the current selection, or the whole document when
 * nothing is selected, and runs it through the formatting service with the configured handler type
 * and the document's tab size. The result is written back over the same selection. Parser failures
 * and any other exception are shown as a four-second error tip instead of being thrown.
 */
namespace SolroFen.Commands.Specialized
{
    using System;
    using System.Runtime.CompilerServices;
    using SolroFen.Constants;
    using SolroFen.Controllers.Tips;
    using SolroFen.Data.Tips;
    using SolroFen.Debugging;
    using SolroFen.Features.Formatting;
    using SolroFen.Settings;
    using SolroFen.SqlFormatter.Exceptions;
    using SolroFen.Ssms;
    using SolroFen.Statistics;

    public class FormatCommand
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute()
        {
            var doc = Dte.Instance.ActiveDocument as EnvDTE.Document;

            // The invocation is counted even when no document is open, because counting happens
            // before the null check.
            FeatureCounters.Instance.FeatureInvoked(Feature.SqlFormatting);

            if (doc == null)
            {
                return;
            }

            EnvDTE.TextSelection textSelection = (EnvDTE.TextSelection)doc.Selection;

            // A value of -1 means the user had an explicit selection. A value of 0 or more means
            // the whole document was selected, and the caret must be put back afterwards.
            int curLine = -1;

            if (string.IsNullOrEmpty(textSelection.Text))
            {
                curLine = textSelection.CurrentLine;
                textSelection.SelectAll();
            }

            string sql = textSelection.Text;

            try
            {
                sql = SqlFormattingService.Instance.Format(
                    sql,
                    AppSettings.Instance.Take(KeyNames.FormattingHandlerType, KeyNames.FormattingHandlerType_MessageHandler),
                    doc.TabSize);

                // The insert replaces the selected text, so with an empty starting selection the
                // whole document is rewritten.
                textSelection.Insert(sql, (int)EnvDTE.vsInsertFlags.vsInsertFlagsContainNewText);

                if (curLine >= 0)
                {
                    textSelection.MoveToLineAndOffset(Math.Min(curLine, textSelection.BottomPoint.Line), 1, false);
                }
            }
            catch (SqlParserException)
            {
                // Parse errors show a fixed localized message rather than the exception text,
                // which the general catch below uses.
                TipsController.Instance.PlaceTip(
                    new Tip(SR.FormatCommand_InvalidSQL, TipKind.Error),
                    4000);
            }
            catch (Exception ex)
            {
                TipsController.Instance.PlaceTip(
                    new Tip(ex.Message, TipKind.Error),
                    4000);
            }
        }
                
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FormatCommand()
        {
        }
    }
}
