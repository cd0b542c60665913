using System;
using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using SolroFen.Common.Features;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Security;
using SolroFen.SqlFormatter;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;

namespace SolroFen.Features.TransactionsGuard
{
    /// <summary>
    /// Keeps count of the transactions each query window's executed scripts left open (BEGIN
    /// TRANSACTION without its COMMIT or ROLLBACK) and warns when such a window closes, since the
    /// transaction stays open on the server until its connection ends. Listens while the feature is
    /// licensed.
    /// </summary>
    public class TransactionsGuardSevice
    {
        public static readonly TransactionsGuardSevice Instance = new TransactionsGuardSevice();

        private const string ExecuteCommand = "Query.Execute";

        private readonly Dictionary<string, int> _openTransactions = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        // Kept here: the host stops raising the events of an events object nobody holds.
        private CommandEvents _executeEvents;
        private DocumentEvents _documentEvents;

        public void Update()
        {
            if (LicenseController.Instance.IsAuthorized(Feature.TransactionsGuard))
                Listen();
            else
                StopListening();
        }

        public void Listen()
        {
            StopListening();
            var command = Dte.Instance.Commands.Item(ExecuteCommand);
            _executeEvents = Dte.Instance.Events.get_CommandEvents(command.Guid, command.ID);
            _executeEvents.BeforeExecute += OnBeforeExecute;
            _documentEvents = Dte.Instance.Events.DocumentEvents;
            _documentEvents.DocumentClosing += OnDocumentClosing;
        }

        public void StopListening()
        {
            if (_executeEvents == null)
                return;

            _executeEvents.BeforeExecute -= OnBeforeExecute;
            _documentEvents.DocumentClosing -= OnDocumentClosing;
            _executeEvents = null;
            _documentEvents = null;
        }

        /// <summary>
        /// The transactions still open after the script runs on a connection that had the given
        /// number open: each BEGIN TRAN[SACTION] opens one, COMMIT closes one and ROLLBACK closes
        /// all. Words in comments and strings don't count.
        /// </summary>
        public static int CountOpenTransactions(string script, int open)
        {
            var words = new SqlParser().Parse(script).Tokens.Where(it => it.IsSignificant).Select(it => it.Text.ToUpperInvariant()).ToList();
            for (var i = 0; i < words.Count; i++)
            {
                var next = i + 1 < words.Count ? words[i + 1] : string.Empty;
                if (words[i] == "BEGIN" && (next == "TRAN" || next == "TRANSACTION"))
                    open++;
                else if (words[i] == "COMMIT" && open > 0)
                    open--;
                else if (words[i] == "ROLLBACK")
                    open = 0;
            }
            return open;
        }

        private void OnBeforeExecute(string guid, int id, object customIn, object customOut, ref bool cancelDefault)
        {
            var editor = EditorObject.FromCurrentWindow();
            if (editor == null || cancelDefault)
                return;

            var document = ShellUtilities.GetWindow(editor.WindowFrame).Document;
            var selection = (TextSelection)document.Selection;
            var script = selection.IsEmpty ? EditorService.GetDocumentContent(editor.WindowFrame) : selection.Text;
            int open;
            _openTransactions.TryGetValue(document.FullName, out open);
            _openTransactions[document.FullName] = CountOpenTransactions(script, open);
        }

        private void OnDocumentClosing(Document document)
        {
            int open;
            if (!_openTransactions.TryGetValue(document.FullName, out open))
                return;

            _openTransactions.Remove(document.FullName);
            if (open == 0)
                return;

            Statistics.FeatureCounters.Instance.Invoked(Feature.TransactionsGuard);
            TipsController.Instance.PlaceTip(
                new Tip(string.Format("{0} was closed with {1} open transaction(s): they stay open on the server until its connection ends.", document.Name, open), TipKind.Warning) { CloseButton = true },
                0);
        }
    }
}
