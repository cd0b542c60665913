using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.VisualStudio.Shell.Interop;
using SolroFen.Commands.Specialized;
using SolroFen.Common.Features;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Features.GridScripting;
using SolroFen.Security;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;
using SolroFen.Ssms.Editor.Scripting.Writers;

namespace SolroFen.Features.ExecutionPostHandling
{
    /// <summary>
    /// Runs the post-execution handlers chosen for a query window after a script has run there.
    /// It listens to the host's Query.Execute command while the feature is licensed: before the
    /// run it notes the script (the selection, else the whole text) and the time, after it runs
    /// the handlers. A run the host does not go on with (an add-in cancelled it) runs none. The
    /// status and the messages are given by the host only through its execution objects, so the
    /// handlers here store the executed script and the results grid (through their grid scripter)
    /// and run their command.
    /// </summary>
    public class ExecutionPostHandlingService
    {
        public static readonly ExecutionPostHandlingService Instance = new ExecutionPostHandlingService();

        private const string ExecuteCommand = "Query.Execute";

        // The handler ids chosen for each window; a window gets the handlers triggered by default.
        private readonly Dictionary<IVsWindowFrame, HashSet<string>> _chosen = new Dictionary<IVsWindowFrame, HashSet<string>>();
        private IList<ExecutionPostCommand> _commands = new List<ExecutionPostCommand>();
        private CommandEvents _executeEvents;
        private IVsWindowFrame _frame;
        private string _script;
        private DateTime _started;

        public void Update()
        {
            if (LicenseController.Instance.IsAuthorized(Feature.ExecutionPostHandling))
                Listen();
            else
                StopListening();
        }

        /// <summary>
        /// Reads the handlers and listens to the execute command of the current host; listening
        /// again replaces the earlier subscription.
        /// </summary>
        public void Listen()
        {
            StopListening();
            _commands = new ExecutionPostCommandsRepository().Items;
            var command = Dte.Instance.Commands.Item(ExecuteCommand);
            _executeEvents = Dte.Instance.Events.get_CommandEvents(command.Guid, command.ID);
            _executeEvents.BeforeExecute += OnBeforeExecute;
            _executeEvents.AfterExecute += OnAfterExecute;
        }

        public void StopListening()
        {
            if (_executeEvents == null)
                return;

            _executeEvents.BeforeExecute -= OnBeforeExecute;
            _executeEvents.AfterExecute -= OnAfterExecute;
            _executeEvents = null;
        }

        /// <summary>
        /// Lists the enabled handlers at the mouse, checked when chosen for the active query
        /// window; a click chooses or drops one. The last item opens the handlers editor.
        /// </summary>
        public void ShowCommandsSelector()
        {
            var frame = ShellUtilities.GetCurrentDocumentFrame();
            if (EditorObject.CreateFrom(frame) == null)
            {
                TipsController.Instance.PlaceTip("Post-execution handlers are chosen for a query window.", TipKind.Info, Tip.ShowForFiveSeconds);
                return;
            }

            var chosen = GetChosen(frame);
            var menu = new ContextMenuStrip();
            foreach (var command in _commands.Where(it => it.Enabled))
            {
                var id = command.Id;
                var item = new ToolStripMenuItem(command.Name) { Checked = chosen.Contains(id), CheckOnClick = true };
                item.CheckedChanged += (sender, e) =>
                {
                    if (!chosen.Remove(id))
                        chosen.Add(id);
                };
                menu.Items.Add(item);
            }
            if (menu.Items.Count > 0)
                menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("Edit Handlers...", null, (sender, e) => new InvokeSettingsCommand(typeof(ExecutionPostCommandsEditor)).Execute());
            menu.Show(Cursor.Position);
        }

        private HashSet<string> GetChosen(IVsWindowFrame frame)
        {
            HashSet<string> chosen;
            if (!_chosen.TryGetValue(frame, out chosen))
                _chosen[frame] = chosen = new HashSet<string>(_commands.Where(it => it.TriggeredByDefault).Select(it => it.Id));
            return chosen;
        }

        private void OnBeforeExecute(string guid, int id, object customIn, object customOut, ref bool cancelDefault)
        {
            var editor = EditorObject.FromCurrentWindow();
            _frame = editor?.WindowFrame;
            if (editor == null)
                return;

            var selection = EditorService.GetDocumentSelection(_frame);
            _script = string.IsNullOrEmpty(selection) ? EditorService.GetDocumentContent(_frame) : selection;
            _started = DateTime.Now;
        }

        private void OnAfterExecute(string guid, int id, object customIn, object customOut)
        {
            if (_frame == null)
                return;

            var duration = DateTime.Now - _started;
            var chosen = GetChosen(_frame);
            foreach (var command in _commands.Where(it => it.Enabled && chosen.Contains(it.Id) && duration.TotalSeconds >= it.DurationFrom))
            {
                try
                {
                    Run(command, _script);
                }
                catch (Exception e)
                {
                    TipsController.Instance.PlaceTip("Post-execution handler '" + command.Name + "' failed: " + e.Message, TipKind.Error, Tip.ShowForFiveSeconds);
                }
            }
            _frame = null;
        }

        private static void Run(ExecutionPostCommand command, string script)
        {
            if (command.StoreExecutedScript)
            {
                var path = Environment.ExpandEnvironmentVariables(command.ExecutedScriptPath);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, command.ExecutedScriptMaxSize > 0 && script.Length > command.ExecutedScriptMaxSize
                    ? script.Substring(0, command.ExecutedScriptMaxSize)
                    : script);
            }

            if (command.StoreGrid)
            {
                var template = GridScriptingService.Instance.Items.First(it => string.Equals(it.Name, command.GridScripter, StringComparison.OrdinalIgnoreCase));
                GridScriptingWorker.Do(template, new Parameter[0], GridDataScope.AllGrids, template.SaveGranularity,
                    document => new GridScriptingFileWriter(GridScriptingService.Instance.BuildScriptingFilePath(template.SavePath, document)),
                    (writer, exception) => { }, exception =>
                    {
                        if (exception != null)
                            TipsController.Instance.PlaceTip("Post-execution handler '" + command.Name + "' failed: " + exception.Message, TipKind.Error, Tip.ShowForFiveSeconds);
                    });
            }

            if (!string.IsNullOrEmpty(command.CommandPath))
            {
                System.Diagnostics.Process.Start(new ProcessStartInfo(Environment.ExpandEnvironmentVariables(command.CommandPath),
                    Environment.ExpandEnvironmentVariables(command.CommandArguments ?? string.Empty)) { UseShellExecute = false });
            }
        }
    }
}
