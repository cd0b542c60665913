using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Common.Features;
using SolroFen.Security;
using SolroFen.Settings.Connections;
using SolroFen.SqlFormatter;
using SolroFen.SqlFormatter.Utils;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;

namespace SolroFen.Features.ExecutionGuard
{
    /// <summary>
    /// Stops a script before it runs when it holds a fatal action (DELETE or UPDATE without WHERE,
    /// TRUNCATE TABLE) and the guard is switched on for the editor's connection: the user is asked,
    /// and the script runs only when the user agrees. The guard listens to the host's Query.Execute
    /// command while the feature is licensed.
    /// </summary>
    public partial class ExecutionGuardService
    {
        public static readonly ExecutionGuardService Instance = new ExecutionGuardService();

        private const string ExecuteCommand = "Query.Execute";

        // Kept here: the host stops raising the events of a CommandEvents object nobody holds.
        private CommandEvents _executeEvents;

        public void Update()
        {
            if (LicenseController.Instance.IsAuthorized(Feature.ExecutionGuard))
                Listen();
            else
                StopListening();
        }

        /// <summary>
        /// Listens to the execute command of the current host; listening again replaces the earlier
        /// subscription.
        /// </summary>
        public void Listen()
        {
            StopListening();
            var command = Dte.Instance.Commands.Item(ExecuteCommand);
            _executeEvents = Dte.Instance.Events.get_CommandEvents(command.Guid, command.ID);
            _executeEvents.BeforeExecute += OnBeforeExecute;
        }

        public void StopListening()
        {
            if (_executeEvents == null)
                return;

            _executeEvents.BeforeExecute -= OnBeforeExecute;
            _executeEvents = null;
        }

        /// <summary>
        /// The fatal actions of a script, on its own lines: each statement that holds no other
        /// statement is looked at, so those inside IF and BEGIN ... END blocks count too. A WHERE
        /// anywhere in a DELETE or UPDATE (a subquery's too) counts as its filter.
        /// </summary>
        public static IEnumerable<MessageModel> FindFatalActions(string script)
        {
            var statements = new List<SqlCodeObject>();
            CollectStatements(new SqlParser().Parse(script), statements);

            foreach (var statement in statements)
            {
                var words = statement.Tokens.Where(it => it.IsSignificant).Select(it => it.Text).ToList();
                var text = string.Join(" ", words);
                var filtered = words.Any(it => string.Equals(it, "WHERE", StringComparison.OrdinalIgnoreCase));
                var line = statement.StartLocation.LineNumber;

                if (ExecutionGuardStart.IsCorrectStart(text, "DELETE") && !filtered)
                    yield return new MessageModel(line, "DELETE without WHERE");
                else if (ExecutionGuardStart.IsCorrectStart(text, "UPDATE") && !filtered)
                    yield return new MessageModel(line, "UPDATE without WHERE");
                else if (ExecutionGuardStart.IsCorrectStart(text, "TRUNCATE TABLE"))
                    yield return new MessageModel(line, "TRUNCATE TABLE");
            }
        }

        private static void CollectStatements(SqlCodeObject node, List<SqlCodeObject> statements)
        {
            var inner = node.Children.Where(it => it.IsInstanceOf(".SqlStatement") || it.IsInstanceOf(".SqlBatch")).ToList();
            if (!inner.Any() && node.IsInstanceOf(".SqlStatement"))
                statements.Add(node);
            inner.ForEach(it => CollectStatements(it, statements));
        }

        /// <summary>
        /// The switch of the preferred connection with the same server. ByDefault defers to a
        /// general guard setting that the settings do not hold, so only On guards.
        /// </summary>
        private static bool IsGuarded(IEnumerable<UIConnectionInfo> connections)
        {
            return connections.Any(connection => SolroFenSettings.Instance.PreferredConnections.Any(it =>
                it.ExecutionGuard == ExecutionGuardSwitch.On && it.ConnectionInfo != null
                && string.Equals(it.ConnectionInfo.ServerName, connection.ServerName, StringComparison.OrdinalIgnoreCase)));
        }

        private void OnBeforeExecute(string guid, int id, object customIn, object customOut, ref bool cancelDefault)
        {
            var editor = EditorObject.FromCurrentWindow();
            if (editor == null || !IsGuarded(editor.Connections))
                return;

            // The host runs the selection when there is one, else the whole text.
            var selection = (TextSelection)ShellUtilities.GetWindow(editor.WindowFrame).Document.Selection;
            var script = selection.IsEmpty ? EditorService.GetDocumentContent(editor.WindowFrame) : selection.Text;
            var firstLine = selection.IsEmpty ? 1 : selection.TopPoint.Line;
            var found = FindFatalActions(script).ToList();
            if (!found.Any())
                return;

            Statistics.FeatureCounters.Instance.Invoked(Feature.ExecutionGuard);
            var message = "The script holds fatal actions:" + Environment.NewLine
                          + string.Join(Environment.NewLine, found.Select(it => new MessageModel(firstLine + it.Line - 1, it.Message)))
                          + Environment.NewLine + Environment.NewLine + "Execute it anyway?";
            cancelDefault = MessageBox.Show(message, "Fatal Actions Guard", MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button2) != DialogResult.Yes;
        }
    }
}
