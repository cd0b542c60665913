/*
 * Lists saved launch options, runs a grid scripting job from the selected one, and reacts when
 * that job ends. RefreshItems loads the options and picks a default. RunOrCancelScripting builds a
 * GridScriptingJob whose writer factory, per-grain callback and completion callback all call back
 * into this control. The fields scriptingJob, editor, filePathGenerator and outputFiles are set
 * when a run starts and read by OnScriptingCompleted. That method moves itself onto the UI thread,
 * clears the job, then opens the produced files, updates the connection status or shows a tip.
 * UpdateUI must follow every change to scriptingJob so the controls match the job state.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Commands.Specialized;
using SolroFen.Common.Features;
using SolroFen.Features.GridScripting.Writers;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Ssms.Editor;
using SolroFen.Statistics;
using SolroFen.Utils;
using SolroFen.Utils.Strings;
using SolroFen.Utils.UI;

namespace SolroFen.Features.GridScripting
{
    public partial class LauncherControl : UserControl
    {
        /// <summary>
        /// Rebuilds the edit models sorted by name and rebinds them. Example: options B (Editor), A
        /// (Shell) and C (Editor), none marked default, sort to A, B, C. B is the first Editor
        /// option, so it becomes default and the binding position is set to 1. The new flag is only
        /// in memory until UpdateLaunchOptionsList saves it.
        /// </summary>
        public void RefreshItems()
        {
            allLaunchOptions = launchOptionsRepository.GetAll()
                .OrderBy(options => options.Name)
                .Select(options => new LaunchOptionsEditModel(options))
                .ToArray();
            // When no option uses the Editor method and none is flagged, no default is chosen and
            // the binding position is left unchanged.
            if (!allLaunchOptions.Any(md => md.LaunchOptions.IsDefault))
            { // no default launch options yet, pick one
                LaunchOptionsEditModel first = allLaunchOptions.FirstOrDefault(md => md.LaunchOptions.Method == OpenFilesMethod.Editor);
                if (first != null)
                {
                    first.LaunchOptions.IsDefault = true;
                }
            }
            launchOptionsBindingSource.DataSource = allLaunchOptions;
            if (allLaunchOptions.Any())
            {
                LaunchOptionsEditModel defaultItem = allLaunchOptions.FirstOrDefault(md => md.LaunchOptions.IsDefault);
                if (defaultItem != null)
                {
                    // The index comes from the same array that was just bound, so it matches the
                    // binding order.
                    launchOptionsBindingSource.Position = Array.IndexOf(allLaunchOptions, defaultItem);
                }
            }
        }

        /// <summary>
        /// All state comes from scriptingJob. When it is null the control is idle: Run text shows
        /// and the selection controls are enabled. A running job shows the cancel text filled with
        /// its Progress. A completed job that is still assigned shows the copy-again text, but the
        /// action button is disabled.
        /// </summary>
        private void UpdateUI()
        {
            // The visibility of HcTQ7DK6yt and HNPQPNJMZj follows the Checked state of IBVQuuvsA2
            // and a3JQkf0Gjv.
            HcTQ7DK6yt.Visible = IBVQuuvsA2.Checked;
            HNPQPNJMZj.Visible = a3JQkf0Gjv.Checked;
            xZeQE7iFGj.Enabled = XsWQMMvFoQ.Enabled = nnJQY9xIrr.Enabled = scriptingJob == null;
            actionButton.Enabled = scriptingJob == null || !scriptingJob.IsCompleted;
            actionButton.Text = scriptingJob == null ? Strings.RunButtonText : (!scriptingJob.IsCompleted ? string.Format(Strings.CancelButtonText, scriptingJob.Progress) : Strings.CopyAgainButtonText);
            XxNQ1IVoKB.Enabled = scriptingJob != null;
        }

        private void UpdateLaunchOptionsList()
        {
            // Writes back every option in the current array, including IsDefault flags set by
            // RefreshItems or SetCurrentAsDefault.
            launchOptionsRepository.Update(allLaunchOptions.Select(md => md.LaunchOptions).ToArray());
        }

        /// <summary>
        /// Keeps at most one default by clearing the first flagged option before flagging the
        /// current one. If the current option is already default, it is cleared and then set again,
        /// so it stays default. Nothing is saved here.
        /// </summary>
        private void SetCurrentAsDefault()
        {
            LaunchOptionsEditModel current = (LaunchOptionsEditModel)launchOptionsBindingSource.Current;
            if (current == null)
            {
                return;
            }
            LaunchOptionsEditModel previousDefault = allLaunchOptions.FirstOrDefault(md => md.LaunchOptions.IsDefault);
            if (previousDefault != null)
            {
                previousDefault.LaunchOptions.IsDefault = false;
            }
            current.LaunchOptions.IsDefault = true;
        }

        private void BrowseOutputFile()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                LaunchOptionsEditModel model = (LaunchOptionsEditModel)launchOptionsBindingSource.Current;
                if (model != null && !string.IsNullOrEmpty(model.Path))
                {
                    string extension = Path.GetExtension(model.Path);
                    if (!string.IsNullOrEmpty(extension))
                    {
                        // Adds a filter entry built from the extension of the current path, for
                        // example ".sql" from "C:\out\a.sql". If the path has no extension, the
                        // dialog keeps its default filter.
                        dialog.Filter = dialog.Filter + string.Format(Strings.SaveFileFilterFmt, extension);
                    }
                }
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The text box is focused before its text changes, the same order
                    // ApplyTemplateDefaults uses.
                    pathTextBox.Focus();
                    pathTextBox.Text = dialog.FileName;
                }
            }
        }

        private void ApplyTemplateDefaults()
        {
            LaunchOptionsEditModel current = (LaunchOptionsEditModel)launchOptionsBindingSource.Current;
            if (current == null)
            {
                return;
            }
            // Templates are matched by name. If no template matches, the path is left as it is.
            GridScripterTemplate template = scriptingService.Templates.FirstOrDefault((tomp) => tomp.Name == current.TemplateName);
            if (template != null)
            {
                pathTextBox.Focus();
                pathTextBox.Text = template.DefaultOutputPath;
            }
        }

        /// <summary>
        /// With no job running, this resolves the selected option and its template, asks for
        /// parameter values if the template evaluates any, and queues a new job. With a job
        /// running, it requests cancellation. Every exception, including the deliberate ones below,
        /// is swallowed, so a failed start simply leaves the control idle.
        /// </summary>
        private void RunOrCancelScripting()
        {
            try
            {
                if (scriptingJob == null)
                {
                    LaunchOptionsEditModel model = (LaunchOptionsEditModel)launchOptionsBindingSource.Current;
                    if (model == null)
                    {
                        // No selection means nothing to run. The catch below swallows this, so no
                        // job starts.
                        throw new InvalidOperationException();
                    }
                    LaunchOptions launchOptions = model.LaunchOptions;
                    GridScripterTemplate template = scriptingService.Templates.FirstOrDefault((tomp) => tomp.Name == launchOptions.TemplateName);
                    if (template == null)
                    {
                        throw new InvalidOperationException();
                    }
                    // Templates without parameters, or whose evaluation yields none, run with an
                    // empty array.
                    Parameter[] parameters = new Parameter[0];
                    if (template.HasParameters)
                    {
                        Parameter[] evaluated = template.GetParameters().ToArray();
                        if (evaluated.Any())
                        {
                            using (SpecifyParameterValuesForm dlg = new SpecifyParameterValuesForm(evaluated))
                            {
                                if (dlg.ShowDialog() == DialogResult.OK)
                                {
                                    // Values are used only when the dialog returns OK. Otherwise
                                    // the run is aborted and no job starts.
                                    parameters = evaluated;
                                }
                                else
                                {
                                    // Cancelling the dialog ends up in the catch below, so no job
                                    // is created.
                                    throw new OperationCanceledException();
                                }
                            }
                        }
                    }
                    // The editor is kept in a field because OnScriptingCompleted uses it when
                    // ConnectNewEditor is set.
                    editor = EditorObject.Create();
                    if (launchOptions.IsEligibleForChaining())
                    {
                        // Resetting the generator and the file list makes sure the first file of
                        // this run starts a new chain and that outputFiles holds only this run's
                        // files.
                        filePathGenerator = null;
                        outputFiles.Clear();
                        scriptingJob = new GridScriptingJob(
                            editor,
                            template,
                            parameters, launchOptions.ScriptingOptions,
                            template.Granularity,
                            (grain) => CreateFileWriter(launchOptions.Path, grain),
                            (writer, previousError) => HandleFileScriptingGrainCompleted(template, (GridScriptingFileWriter)writer, previousError),
                            (error) => OnScriptingCompleted(error, launchOptions));
                    }
                    else
                    {
                        // Without chaining, the template runs as a single Entire grain. The output
                        // goes to the editor, the clipboard as HTML, or one file, depending on
                        // Method. The per-grain callback is empty, so outputFiles stays empty.
                        scriptingJob = new GridScriptingJob(
                            editor,
                            template,
                            parameters, launchOptions.ScriptingOptions, ScriptingGranularity.Entire,
                            (grain) =>
                            {
                                if (launchOptions.Method == OpenFilesMethod.Editor)
                                {
                                    return new GridScriptingEditorWriter();
                                }
                                else if (launchOptions.Method == OpenFilesMethod.Clipboard)
                                {
                                    return CreateClipboardWriter(ClipboardFormat.Html);
                                }
                                else
                                {
                                    return CreateFileWriter(launchOptions.Path, grain);
                                }
                            },
                            (writer, previousError) => { },
                            (error) => OnScriptingCompleted(error, launchOptions));
                    }
                    // The job is handed to the shared pool. Its completion is reported only
                    // through the callback passed above.
                    GridScriptingPool.Instance.Add(scriptingJob);
                    // Saves the options so the current default flags persist once a run has been
                    // queued.
                    UpdateLaunchOptionsList();
                }
                else
                {
                    // This only requests cancellation. scriptingJob stays set until
                    // OnScriptingCompleted runs.
                    scriptingJob.Cancel();
                }
                UpdateUI();
            }
            catch (Exception)
            { // suppress
            }
            // The counter is incremented even when the start failed or was cancelled, because it
            // sits outside the try.
            FeatureCounters.Instance.Increment(Feature.GridScripting_RunScripting);
        }

        /// <summary>
        /// Resolves the output directory for the grain. A generator is reused while the directory
        /// stays the same, so file names continue one chain. Example: grains resolving to X, X,
        /// then Y take two names from one generator and the third from a new one. Returning to X
        /// afterwards starts X again with a fresh generator.
        /// </summary>
        private IGridScriptingWriter CreateFileWriter(string directory, GridScriptingGrain grain)
        {
            string dir = scriptingService.ResolvePath(directory, grain);
            if (filePathGenerator is null || filePathGenerator.Directory != dir)
            {
                filePathGenerator = new ChainFilePathGenerator(dir, Consts.DefaultFileExtension);
            }
            return new GridScriptingFileWriter(filePathGenerator.GetNext());
        }

        /// <summary>
        /// Called after each file grain. It records the writer together with the error reported for
        /// that grain, which may be null.
        /// </summary>
        private void HandleFileScriptingGrainCompleted(GridScripterTemplate template, GridScriptingFileWriter writer, Exception error)
        {
            // Entries are added on the UI thread, the same thread that later enumerates outputFiles
            // in OnScriptingCompleted.
            this.InvokeOnUIThread(() => {
                this.outputFiles.Add(new OutputFile()
                {
                    GridScripterTemplate = template,
                    Exception = error,
                    Writer = writer
                });
            });
        }

        private IGridScriptingWriter CreateClipboardWriter(ClipboardFormat clip)
        {
            return new GridScriptingClipboardWriter(this, clip);
        }

        private void ManageTemplates()
        {
            // With no selection, the settings command receives a null name.
            string name = ((LaunchOptionsEditModel)launchOptionsBindingSource.Current)?.Name;
            UIHelper.BeginInvokeOnUI(new InvokeSettingsCommand(typeof(GridScripterTemplatesEditor), name).Execute);
        }

        /// <summary>
        /// The job may report completion off the UI thread. In that case the method re-invokes
        /// itself on the UI thread and returns, so everything below runs on the UI thread.
        /// </summary>
        private void OnScriptingCompleted(Exception error, LaunchOptions launchOptions)
        {
            if (this.InvokeRequired)
            {
                this.InvokeOnUIThread(() => OnScriptingCompleted(error, launchOptions));
                return;
            }
            // Clearing the job first matters: UpdateUI reads scriptingJob for every state, and null
            // is what restores the Run text and re-enables the selection controls.
            scriptingJob = null;
            UpdateUI();
            // The launcher is hidden whether the run succeeded, failed or was cancelled.
            if (launchOptions.CloseLauncherAfterRun)
            {
                launcherWindow.Hide();
            }
            if (error is null)
            {
                SolroFen.Controllers.Tips.TipsController.Instance.PlaceTip(
                    Strings.TipTitleScriptingCompleted, TipKind.Info,
                    Tip.ShowForFiveSeconds);
                if (launchOptions.IsEligibleForChaining())
                {
                    // Opens the files in the order their grains completed. Shell starts each file,
                    // with its Arguments when present, and Editor opens it in the editor. Any
                    // other method does nothing per file.
                    foreach (OutputFile outFile in this.outputFiles)
                    {
                        try
                        {
                            switch (launchOptions.Method)
                            {
                                case OpenFilesMethod.Shell:
                                    {
                                        if (string.IsNullOrEmpty(outFile.Arguments))
                                        {
                                            Process.Start(outFile.FilePath);
                                        }
                                        else
                                        {
                                            Process.Start(outFile.FilePath, outFile.Arguments);
                                        }
                                        break;
                                    }

                                case OpenFilesMethod.Editor:
                                    EditorService.Open(outFile.FilePath, null);
                                    break;
                            }
                        }
                        catch (Exception)
                        {
                            // If opening a file fails, the user is asked whether to continue. Any
                            // answer other than Yes stops the remaining files from opening.
                            if (MessageBoxHelper.Show(string.Format(Strings.MessageBoxErrorOpenFileFmt, Path.GetFileName(outFile.FilePath)), System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                            {
                                break;
                            }
                        }
                    }
                }
                else if (launchOptions.ConnectNewEditor)
                {
                    UIConnectionGroupInfo connectionGroup;
                    try
                    {
                        // If the editor cannot provide a registered server, connectionGroup stays
                        // null, and that null is still passed to the status bar.
                        connectionGroup = new UIConnectionGroupInfo(this.editor.CreateUIRegisteredServer());
                    }
                    catch (Exception)
                    {
                        connectionGroup = null;
                    }
                    UIHelper.BeginInvokeOnUI(() =>
                    {
                        ConnectionManager.Instance.SetStatusBarText(connectionGroup);
                    });
                }
            }
            else
            {
                // A cancellation finishes silently. Other errors show a tip for a minute, with the
                // exception message appended to the title text.
                if (!(error is OperationCanceledException))
                {
                    SolroFen.Controllers.Tips.TipsController.Instance.PlaceTip(
                                                        Strings.TipTitleScriptingFailedFmt + error.GetExceptionMessage(),
                                                        TipKind.Error,
                                                        Tip.ShowForMinute);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Uq4Qma8JtO is disposed only on explicit disposal. The null-conditional covers
                // the case where it was never set.
                Uq4Qma8JtO?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
