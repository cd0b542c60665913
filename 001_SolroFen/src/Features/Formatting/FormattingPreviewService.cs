/*
 * Formats the active editor's SQL (the selection, or the whole text when nothing is selected) with
 * the current profile and shows the result in a modal read-only window. It writes the result over
 * the same range only when the window is closed with Apply.
 */
using System.Drawing;
using System.Windows.Forms;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.SqlFormatter.Exceptions;

namespace SolroFen.Features.Formatting
{
    /// <summary>
    /// "Formatting Preview": shows what SQL Formatting makes of the active editor's SQL (its selection, or the whole
    /// text) with the current profile, and puts it in the editor on Apply.
    /// </summary>
    public class FormattingPreviewService
    {
        public static readonly FormattingPreviewService Instance = new FormattingPreviewService();

        public void Show()
        {
            var document = SqlFormattingService.ActiveTextDocument();
            if (document == null)
                return;

            var selection = document.Selection;
            // An empty selection means the whole document. The start is an edit point because the
            // text up to the end point is replaced through it once the window closes.
            var start = selection.IsEmpty ? document.StartPoint.CreateEditPoint() : selection.TopPoint.CreateEditPoint();
            var end = selection.IsEmpty ? document.EndPoint : selection.BottomPoint;
            string text;
            try
            {
                text = SqlFormattingService.Instance.Format(start.GetText(end), Ssms.Dte.Instance.ActiveDocument.TabSize);
            }
            catch (SqlParserException exception)
            {
                // A script that does not parse shows the parser's message as a tip, and no window
                // opens.
                TipsController.Instance.PlaceTip(exception.Message, TipKind.Error, Tip.ShowForFiveSeconds);
                return;
            }

            using (var form = new Form { Text = "Formatting Preview", Size = new Size(800, 600), StartPosition = FormStartPosition.CenterScreen })
            {
                var apply = new Button { Text = "Apply", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                // Each line break in the shown copy becomes CRLF so that the text box breaks
                // lines; the editor still receives the formatter's text as it came.
                form.Controls.Add(new TextBox
                {
                    Text = text.Replace("\r\n", "\n").Replace("\n", "\r\n"),
                    Multiline = true,
                    ReadOnly = true,
                    ScrollBars = ScrollBars.Both,
                    WordWrap = false,
                    Font = new Font(FontFamily.GenericMonospace, 10),
                    Dock = DockStyle.Fill
                });
                form.Controls.Add(apply);
                form.AcceptButton = apply;
                // Apply and the Enter key (the accept button) both return OK. Closing the window
                // any other way leaves the editor unchanged.
                if (form.ShowDialog() == DialogResult.OK)
                    start.ReplaceText(end, text, 0);
            }
        }
    }
}
