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
        public void RefreshItems()
        {
            mbWQjmVgrd = QTaQioIK39.GetAll()
                .OrderBy(options => options.Name)
                .Select(options => new LaunchOptionsEditModel(options))
                .ToArray();
            // If no entry is default, the first Editor entry in name order becomes one. With no
            // Editor entry, nothing is marked default.
            if (!mbWQjmVgrd.Any(md => md.LaunchOptions.IsDefault))
            { // no default launch options yet, pick one
                LaunchOptionsEditModel first = mbWQjmVgrd.FirstOrDefault(md => md.LaunchOptions.Method == OpenFilesMethod.Editor);
                if (first != null)
                {
                    first.LaunchOptions.IsDefault = true;
                }
            }
            FdtQXsMYjB.DataSource = mbWQjmVgrd;
            if (mbWQjmVgrd.Any())
            {
                LaunchOptionsEditModel defaultItem = mbWQjmVgrd.FirstOrDefault(md => md.LaunchOptions.IsDefault);
                if (defaultItem != null)
                {
                    // The array itself is the data source, so its index is also the binding
                    // position.
                    FdtQXsMYjB.Position = Array.IndexOf(mbWQjmVgrd, defaultItem);
                }
            }
        }

        private void UpdateUI()
        {
            HcTQ7DK6yt.Visible = IBVQuuvsA2.Checked;
            HNPQPNJMZj.Visible = a3JQkf0Gjv.Checked;
            // The selection controls stay disabled for as long as a job object exists, including
            // after it completes and until OnScriptingCompleted clears it.
            xZeQE7iFGj.Enabled = XsWQMMvFoQ.Enabled = nnJQY9xIrr.Enabled = SXKQZN7oRQ == null;
            // Button states: no job shows Run, a running job shows Cancel with its progress, and a
            // completed job that is not yet cleared is disabled.
            wfYQR5sgK2.Enabled = SXKQZN7oRQ == null || !SXKQZN7oRQ.IsCompleted;
            wfYQR5sgK2.Text = SXKQZN7oRQ == null ? Strings.RunButtonText : (!SXKQZN7oRQ.IsCompleted ? string.Format(Strings.CancelButtonText, SXKQZN7oRQ.Progress) : Strings.CopyAgainButtonText);
            XxNQ1IVoKB.Enabled = SXKQZN7oRQ != null;
        }

        private void UpdateLaunchOptionsList()
        {
            QTaQioIK39.Update(mbWQjmVgrd.Select(md => md.LaunchOptions).ToArray());
        }

        private void SetCurrentAsDefault()
        {
            LaunchOptionsEditModel current = (LaunchOptionsEditModel)FdtQXsMYjB.Current;
            if (current == null)
            {
                return;
            }
            // Only one entry should be default, so the previous one is cleared first. If the
            // current entry was already default, it ends up set again.
            LaunchOptionsEditModel previousDefault = mbWQjmVgrd.FirstOrDefault(md => md.LaunchOptions.IsDefault);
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
                LaunchOptionsEditModel model = (LaunchOptionsEditModel)FdtQXsMYjB.Current;
                if (model != null && !string.IsNullOrEmpty(model.Path))
                {
                    string extension = Path.GetExtension(model.Path);
                    if (!string.IsNullOrEmpty(extension))
                    {
                        // A filter for the current path's extension is appended. With no path or
                        // no extension, the dialog keeps its own filter.
                        dialog.Filter = dialog.Filter + string.Format(Strings.SaveFileFilterFmt, extension);
                    }
                }
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    lIeQhDyk6l.Focus();
                    lIeQhDyk6l.Text = dialog.FileName;
                }
            }
        }

        private void ApplyTemplateDefaults()
        {
            LaunchOptionsEditModel current = (LaunchOptionsEditModel)FdtQXsMYjB.Current;
            if (current == null)
            {
                return;
            }
            GridScripterTemplate template = FMgQ8Z436N.Templates.FirstOrDefault((tomp) => tomp.Name == current.TemplateName);
            if (template != null)
            {
                lIeQhDyk6l.Focus();
                lIeQhDyk6l.Text = template.DefaultOutputPath;
            }
        }

        private void RunOrCancelScripting()
        {
            try
            {
                if (SXKQZN7oRQ == null)
                {
                    LaunchOptionsEditModel model = (LaunchOptionsEditModel)FdtQXsMYjB.Current;
                    if (model == null)
                    {
                        // Both exceptions land in the catch below, so the panel stays as it was
                        // and no job starts.
                        throw new InvalidOperationException();
                    }
                    LaunchOptions launchOptions = model.LaunchOptions;
                    GridScripterTemplate template = FMgQ8Z436N.Templates.FirstOrDefault((tomp) => tomp.Name == launchOptions.TemplateName);
                    if (template == null)
                    {
                        throw new InvalidOperationException();
                    }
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
                                    throw new OperationCanceledException();
                                }
                            }
                        }
                    }
                    Cs4QyVOgmi = EditorObject.Create();
                    // Chained runs use the template's granularity and write one file per grain.
                    // Other runs produce a single Entire output to the editor, the clipboard or
                    // one file.
                    if (launchOptions.IsEligibleForChaining())
                    {
                        // A chained run starts with no path generator and an empty file list, so
                        // numbering restarts and files from an earlier run are not opened again.
                        H3XQFweQqi = null;
                        JtWQsIH9V2.Clear();
                        SXKQZN7oRQ = new GridScriptingJob(
                            Cs4QyVOgmi,
                            template,
                            parameters, launchOptions.ScriptingOptions,
                            template.Granularity,
                            (grain) => CreateFileWriter(launchOptions.Path, grain),
                            (writer, previousError) => HandleFileScriptingGrainCompleted(template, (GridScriptingFileWriter)writer, previousError),
                            (error) => OnScriptingCompleted(error, launchOptions));
                    }
                    else
                    {
                        SXKQZN7oRQ = new GridScriptingJob(
                            Cs4QyVOgmi,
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
                    GridScriptingPool.Instance.Add(SXKQZN7oRQ);
                    // Saving after the job starts also persists the IsDefault flags set above.
                    UpdateLaunchOptionsList();
                }
                else
                {
                    // This only requests cancellation. SXKQZN7oRQ stays set until
                    // OnScriptingCompleted runs.
                    SXKQZN7oRQ.Cancel();
                }
                UpdateUI();
            }
            catch (Exception)
            { // suppress
            }
            // The counter increases on every call: a start, a cancel, or an attempt that threw.
            FeatureCounters.Instance.Increment(Feature.GridScripting_RunScripting);
        }

        private IGridScriptingWriter CreateFileWriter(string directory, GridScriptingGrain grain)
        {
            string dir = FMgQ8Z436N.ResolvePath(directory, grain);
            // The generator is kept while grains resolve to the same directory, so GetNext
            // continues its sequence there. A grain that resolves elsewhere starts a new sequence.
            if (H3XQFweQqi is null || H3XQFweQqi.Directory != dir)
            {
                H3XQFweQqi = new ChainFilePathGenerator(dir, Consts.DefaultFileExtension);
            }
            return new GridScriptingFileWriter(H3XQFweQqi.GetNext());
        }

        private void HandleFileScriptingGrainCompleted(GridScripterTemplate template, GridScriptingFileWriter writer, Exception error)
        {
            // Entries are added on the UI thread, the same thread that later enumerates JtWQsIH9V2
            // in OnScriptingCompleted.
            this.InvokeOnUIThread(() => {
                this.JtWQsIH9V2.Add(new OutputFile()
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
            string name = ((LaunchOptionsEditModel)FdtQXsMYjB.Current)?.Name;
            UIHelper.BeginInvokeOnUI(new InvokeSettingsCommand(typeof(GridScripterTemplatesEditor), name).Execute);
        }

        private void OnScriptingCompleted(Exception error, LaunchOptions launchOptions)
        {
            // Job callbacks can arrive on another thread, so this method re-enters itself on the
            // UI thread before touching the field or any control.
            if (this.InvokeRequired)
            {
                this.InvokeOnUIThread(() => OnScriptingCompleted(error, launchOptions));
                return;
            }
            // Clearing the job first matters: UpdateUI reads SXKQZN7oRQ for every state, and null
            // is what restores the Run text and re-enables the selection controls.
            SXKQZN7oRQ = null;
            UpdateUI();
            // This applies to every outcome, including failure and cancellation.
            if (launchOptions.CloseLauncherAfterRun)
            {
                B5TQJJn3dk.Hide();
            }
            if (error is null)
            {
                SolroFen.Controllers.Tips.TipsController.Instance.PlaceTip(
                    Strings.TipTitleScriptingCompleted, TipKind.Info,
                    Tip.ShowForFiveSeconds);
                if (launchOptions.IsEligibleForChaining())
                {
                    // Files open in the order their grains completed. Methods other than Shell and
                    // Editor open nothing here.
                    foreach (OutputFile outFile in this.JtWQsIH9V2)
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
                            // If opening a file fails, the user is asked whether to go on. Any
                            // answer but Yes skips the remaining files.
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
                        connectionGroup = new UIConnectionGroupInfo(this.Cs4QyVOgmi.CreateUIRegisteredServer());
                    }
                    catch (Exception)
                    {
                        // If the server info cannot be built, null is still passed on to
                        // SetStatusBarText.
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
                // A cancelled run shows no tip. Any other error shows one for a minute.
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
                Uq4Qma8JtO?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
