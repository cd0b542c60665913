/*
 * Formats SQL in the active editor document and writes the result back in place. With an empty
 * selection the whole document is formatted and the caret line is restored afterwards; otherwise
 * only the selected span is replaced. Without explicit options the service's two-argument Format
 * overload is used. A parser failure shows an error tip for ten seconds and runs the Edit.UrlOpen
 * command. Any other exception shows its message for five seconds, and the document is left
 * unchanged.
 */
using System;
using System.Text.RegularExpressions;
using Microsoft.VisualStudio.Text.Editor;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Exceptions;
using SolroFen.Statistics;
using SolroFen.Utils;

namespace SolroFen.Features.Formatting
{
    public class FormatCommand
    {
        #region Fields and properties

        /// <summary>
        /// Stays null when the parameterless constructor is used, which selects the overload
        /// without options in Execute.
        /// </summary>
        private readonly FormatOptions options;

        #endregion

        #region Constructors and initialization

        public FormatCommand()
        {
        }

        public FormatCommand(FormatOptions options)
        {
            this.options = options;
        }

        #endregion

        #region Public methods

        public void Execute()
        {
            FeatureCounters.Instance.Invoked(SolroFen.Common.Features.Feature.SqlFormatting);

            var document = Ssms.Dte.Instance.ActiveDocument;
            if (document == null)
                return;

            var objDoc = (EnvDTE.TextDocument)document.Object("TextDocument");
            var selection = objDoc.Selection;
            // An empty selection means the range spans the whole document, from its start point to
            // its end point.
            var startPoint = selection.IsEmpty ? objDoc.StartPoint.CreateEditPoint() : selection.TopPoint.CreateEditPoint();
            var endPoint = selection.IsEmpty ? objDoc.EndPoint : selection.BottomPoint;
            // -1 marks "selection was not empty", so the caret is not moved afterwards.
            var oldLine = selection.IsEmpty ? selection.CurrentLine : -1;
            var text = startPoint.GetText(endPoint);

            try
            {
                text = this.options == null
                    ? SqlFormattingService.Instance.Format(text, document.TabSize)
                    : SqlFormattingService.Instance.Format(this.options, text, document.TabSize);
                // Removes runs of the characters in the class that sit just before each newline,
                // so no line keeps trailing whitespace.
                text = Regex.Replace(text, @"[\t 	]+\n", "\n");
                startPoint.ReplaceText(endPoint, text, 0);

                if (oldLine != -1)
                {
                    objDoc.Selection.MoveToLineAndOffset(oldLine <= objDoc.EndPoint.Line ? oldLine : objDoc.EndPoint.Line, 1);
                }
            }
            catch (SqlParserException sqlParserException)
            {
                TipsController.Instance.PlaceTip("Parsing error: please install latest updates or file a bug report at http://sqlstudiotools.codeplex.com", TipKind.Error, Tip.ShowForTenSeconds);
                // Any failure of this call is swallowed by the empty handler.
                SafeExecutor.DoAction(()=> Ssms.Dte.Instance.ExecuteCommand("Edit.UrlOpen", string.Empty), exception => { });
            }
            catch (Exception exception)
            {
                TipsController.Instance.PlaceTip(exception.Message, TipKind.Error, Tip.ShowForFiveSeconds);
            }
        }
        #endregion
    }
}
