/*
 * Shows a dialog where the user picks a saved launch profile, edits its scope, target and save
 * options through data binding, and runs a results grid scripting job with the template whose name
 * matches the profile. Profiles are loaded from the repository when the form is built, the
 * selected row becomes the default, and every profile is written back when the form closes. Start
 * hands the template, parameters and writer factories to GridScriptingWorker, and a 100 ms timer
 * polls the worker's static state to refresh the buttons. In file mode each finished writer adds a
 * row to a bound list of output files; the completion callback then opens those files, or opens
 * the clipboard text as a script.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Commands.Specialized;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Features.GridScripting.Writers;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;
using SolroFen.Ssms.Editor.Scripting;
using SolroFen.Ssms.Editor.Scripting.Writers;
using SolroFen.Statistics;
using SolroFen.Threading;
using SolroFen.Utils;

namespace SolroFen.Features.GridScripting
{
	public class Launcher : Form
	{
		/// <summary>
		/// Shared service instance; templates are looked up in its Items by matching their Name to
		/// the profile name.
		/// </summary>
		private readonly GridScriptingService   scripter;
		private readonly LaunchOptionsRepository launchOptionsRepository;
		/// <summary>
		/// Captured from the current document frame in Start and read later in OnCompleted to get
		/// the connections for the clipboard script.
		/// </summary>
		private          EditorObject           editor;
		/// <summary>
		/// Polls worker state every 100 ms while a run is active; started in Start, stopped on
		/// abort and when the form closes.
		/// </summary>
		private readonly System.Windows.Forms.Timer timer;

		/// <summary>
		/// A BindingList, so rows added during a run show up in the bound output grid; it is
		/// cleared at the start of each file run.
		/// </summary>
		private readonly IList<OutputFile> outputFiles;
		private LaunchOptionsEditModel[]   allLaunchOptions;

		/// <summary>
		/// Set to null at the start of each file run and kept across writers while consecutive
		/// documents map to the same generated path.
		/// </summary>
		private ChainFilePathGenerator   filePathGenerator;

		public Launcher()
		{
			this.InitializeComponent();
			this.Icon = Properties.Resources.SolroFen;
			this.scripter = GridScriptingService.Instance;
			this.launchOptionsRepository = new LaunchOptionsRepository();
			this.timer = new System.Windows.Forms.Timer { Interval = 100 };
			this.timer.Tick += new EventHandler(this.OnTimerTick);
			this.outputFiles = new BindingList<OutputFile>();

			// Runs after the timer and output list exist, because it binds the output list and
			// calls UpdateControls.
			this.LoadSettings();
		}

		private void LoadSettings()
		{
			this.KeyPreview = true;
			this.KeyDown += this.OnKeyDown;

			this.allLaunchOptions = this.launchOptionsRepository.LoadItems().Select(item => new LaunchOptionsEditModel(item)).ToArray();
			// If no loaded profile carries the Default flag, the one named "Default" gets it; if
			// no profile has that name, none is default and the binding source stays on its first
			// row.
			if (!this.allLaunchOptions.Any(item => ((LaunchOptions)item.Underlying).Default))
			{
				var fallback = this.allLaunchOptions.FirstOrDefault(item => item.Name == "Default");
				if (fallback != null)
				{
					((LaunchOptions)fallback.Underlying).Default = true;
				}
			}

			this.launchOptionsBindingSource.DataSource = this.allLaunchOptions;

			if (this.allLaunchOptions.Any())
			{
				var defaultOne = this.allLaunchOptions.FirstOrDefault(item => ((LaunchOptions)item.Underlying).Default);
				if (defaultOne != null)
				{
					this.launchOptionsBindingSource.Position = Array.IndexOf(this.allLaunchOptions, defaultOne);
				}
			}

			// Subscribed only after the initial Position is set, so opening the form does not move
			// the default flag.
			this.launchOptionsBindingSource.CurrentChanged += this.OnCurrentProfileChanged;

			// Scope buttons use the default update mode, which writes on validation; the target
			// buttons below write on each change.
			this.RowsRadioButton.DataBindings.Add("Checked", this.launchOptionsBindingSource, "Rows");
			this.CellsRadioButton.DataBindings.Add("Checked", this.launchOptionsBindingSource, "Cell");
			this.SelectionRadioButton.DataBindings.Add("Checked", this.launchOptionsBindingSource, "Selection");
			this.ClipboardRadioButton.DataBindings.Add("Checked", this.launchOptionsBindingSource, "Clipboard", false, DataSourceUpdateMode.OnPropertyChanged);
			this.SaveRadioButton.DataBindings.Add("Checked", this.launchOptionsBindingSource, "Save", false, DataSourceUpdateMode.OnPropertyChanged);
			// The target panels follow the target buttons, which tell their changes (the profile tells none).
			this.SaveOptionsPanel.DataBindings.Add("Enabled", this.SaveRadioButton, "Checked", false, DataSourceUpdateMode.Never);

			this.PathTextBox.DataBindings.Add("Text", this.launchOptionsBindingSource, "ToDiskSavePath");
			this.FileSaveButton.Click += this.SaveButtonClick;
			this.DefaultPathButton.Click += this.DefaultPathButtonClick;

			this.OpenClipboardCheckBox.DataBindings.Add("Checked", this.launchOptionsBindingSource, "OpenClipboardText", false, DataSourceUpdateMode.OnPropertyChanged);
			this.CopySaveFileCheckBox.DataBindings.Add("Checked", this.launchOptionsBindingSource, "CopyToClipboard", false, DataSourceUpdateMode.OnPropertyChanged);
			this.ClipboardOptionsPanel.DataBindings.Add("Enabled", this.ClipboardRadioButton, "Checked", false, DataSourceUpdateMode.Never);
			this.ReplaceClipboardCheckBox.DataBindings.Add("Checked", this.launchOptionsBindingSource, "ReplaceClipboard");
			this.CloseOnCompleteCheckBox.DataBindings.Add("Checked", this.launchOptionsBindingSource, "CloseLauncherOnComplete");

			this.outputFilesBindingSource.DataSource = this.outputFiles;

			this.OutputFilesDataGridView.CellContentClick += this.OnFileCellContentClick;
			this.StartButton.Click += this.StartButtonClick;
			this.EditTemplatesButton.Click += this.EditTemplatesButtonClick;
			this.Closed += this.OnLauncherClosed;

			this.UpdateControls();
		}

		/// <summary>
		/// Reads the worker's static flags. While a run is active the options, profile list and
		/// templates button are disabled and the start button turns into an abort button. For
		/// example, InProgress true, AbortPending false and Progress 42 gives "Abort (42%)"; once
		/// an abort is pending the button reads "Aborting..." and is disabled.
		/// </summary>
		private void UpdateControls()
		{
			bool idle = !GridScriptingWorker.InProgress;
			this.EditTemplatesButton.Enabled = idle;
			this.OptionsPanel.Enabled = idle;
			this.ProfilesDataGridView.Enabled = idle;

			this.StartButton.Enabled = !GridScriptingWorker.AbortPending;
			this.StartButton.Text = !GridScriptingWorker.InProgress
				? "Convert"
				: !GridScriptingWorker.AbortPending
					? string.Format("Abort ({0}%)", GridScriptingWorker.Progress)
					: "Aborting...";
		}

		/// <summary>
		/// Saves the underlying options of every profile, including the Default flag changes made
		/// by UpdateDefaultProfile.
		/// </summary>
		private void SaveProfiles()
		{
			var editedLaunchOptions = this.allLaunchOptions.Select(item => (LaunchOptions)item.Underlying).ToArray();
			this.launchOptionsRepository.SaveItems(editedLaunchOptions);
		}

		/// <summary>
		/// Clears the flag on the first flagged profile and sets it on the current one, so the
		/// selected row is stored as the default when the profiles are saved.
		/// </summary>
		private void UpdateDefaultProfile()
		{
			var current = (LaunchOptionsEditModel)this.launchOptionsBindingSource.Current;
			if (current == null)
				return;

			var previousDefault = this.allLaunchOptions.FirstOrDefault(item => ((LaunchOptions)item.Underlying).Default);
			if (previousDefault != null)
			{
				((LaunchOptions)previousDefault.Underlying).Default = false;
			}

			((LaunchOptions)current.Underlying).Default = true;
		}

		private void BrowseSavePath()
		{
			using (SaveFileDialog saveFileDialog = new SaveFileDialog())
			{
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					// The text box binding writes on validation; giving it focus first means the
					// new path is validated and reaches the profile when focus leaves.
					this.PathTextBox.Focus();
					this.PathTextBox.Text = saveFileDialog.FileName;
				}
			}
		}

		/// <summary>
		/// Restores the save path from the template whose name matches the current profile; does
		/// nothing if there is no current profile or no matching template.
		/// </summary>
		private void ResetSavePath()
		{
			var current = (LaunchOptionsEditModel)this.launchOptionsBindingSource.Current;
			if (current == null)
				return;

			var template = this.scripter.Items.FirstOrDefault(it => it.Name == current.Name);
			if (template == null)
				return;

			this.PathTextBox.Focus();
			this.PathTextBox.Text = template.SavePath;
		}

		/// <summary>
		/// Toggles between starting and aborting. Every exception, including the cancelled
		/// parameter dialog and a missing profile or template, is caught and dropped, so no run
		/// starts and the controls are not refreshed. The feature counter is still incremented on
		/// every click.
		/// </summary>
		private void Start()
		{
			try
			{
				if (!GridScriptingWorker.InProgress)
				{
					var current = (LaunchOptionsEditModel)this.launchOptionsBindingSource.Current;
					if (current == null)
					{
						throw new InvalidOperationException();
					}

					var launchOptions = (LaunchOptions)current.Underlying;
					var template = this.scripter.Items.FirstOrDefault(it => it.Name == launchOptions.Name);
					if (template == null)
					{
						throw new InvalidOperationException();
					}

					// Stays empty when the template has no parameters. The run then goes ahead
					// without any replacement; cancelling the parameter dialog starts no run.
					Parameter[] parameters = new Parameter[0];
					if (template.InvokeParametersReplacement)
					{
						var foundParameters = template.GetParameters().ToArray();
						if (foundParameters.Any())
						{
							using (SpecifyParameterValuesForm form = new SpecifyParameterValuesForm(foundParameters))
							{
								if (form.ShowDialog() == DialogResult.OK)
								{
									parameters = foundParameters;
								}
								else
								{
									throw new OperationCanceledException();
								}
							}
						}
					}

					// Captured before the run starts because OnCompleted needs its connections
					// after the worker has finished.
					this.editor = EditorObject.CreateFrom(ShellUtilities.GetCurrentDocumentFrame());
					// File mode uses the template's save granularity; each document gets a new
					// file writer, and the finish callback records the file together with any
					// exception it hit.
					if (launchOptions.ToDisk)
					{
						this.filePathGenerator = null;
						this.outputFiles.Clear();

						GridScriptingWorker.Do(
							template,
							parameters,
							launchOptions.Scope,
							template.SaveGranularity,
							document => this.CreateWriter(launchOptions.ToDiskSavePath, document),
							(writer, exception) => this.OpenFilesFromWriter(template, (GridScriptingFileWriter)writer, exception),
							exception => this.OnCompleted(exception, launchOptions));
					}
					else
					{
						// Clipboard mode passes the default granularity and rethrows any writer
						// exception from the finish callback.
						GridScriptingWorker.Do(
							template,
							parameters,
							launchOptions.Scope,
							default(ScriptingGranularity),
							document => this.CreateClipboardWriter(),
							(writer, exception) =>
							{
								if (exception != null)
								{
									throw exception;
								}
							},
							exception => this.OnCompleted(exception, launchOptions));
					}

					// Started only after the worker has been handed the job, so each tick shows
					// live progress.
					this.timer.Start();
				}
				else
				{
					// With the timer stopped, the "Aborting..." state set below stays until
					// OnCompleted refreshes the controls.
					GridScriptingWorker.Abort();
					this.timer.Stop();
				}

				this.UpdateControls();
			}
			catch (Exception)
			{ }

			FeatureCounters.Instance.FeatureInvoked(Feature.ResultsGridScripter);
		}

		/// <summary>
		/// Builds the path for the document from the save path. While consecutive documents produce
		/// the same path, the same chain generator keeps supplying the next name with the "_{0}"
		/// pattern; a different path starts a new chain.
		/// </summary>
		private IGridScriptingWriter CreateWriter(string savePath, GridScriptingDocument document)
		{
			var generatedPath = this.scripter.BuildScriptingFilePath(savePath, document);
			if (this.filePathGenerator == null || this.filePathGenerator.OriginalPath != generatedPath)
			{
				this.filePathGenerator = new ChainFilePathGenerator(generatedPath, "_{0}");
			}

			return new GridScriptingFileWriter((string)this.filePathGenerator.Next());
		}

		private void OpenFilesFromWriter(GridScripterTemplate template, GridScriptingFileWriter writer, Exception exception)
		{
			// Marshalled to the UI thread with Invoke because the list is bound to a grid; failed
			// writes are listed too, with their exception.
			this.Invoke(
				new Action(
					() => this.outputFiles.Add(
							  new OutputFile(writer.FilePath, exception, template.OpenWithApplication))));
		}

		private IGridScriptingWriter CreateClipboardWriter()
		{
			return new GridScriptingClipboardWriter(this);
		}

		private void EditTemplates()
		{
			// The form closes first, and the settings command is queued with BeginInvoke so it
			// runs after this handler returns; the current profile name, or null, preselects a
			// template in the editor.
			this.Close();
			var current = (LaunchOptionsEditModel)this.launchOptionsBindingSource.Current;
			UiSynchronizeInvoke.BeginInvoke(new Action(new InvokeSettingsCommand(typeof(GridScripterTemplatesEditor), new GridScripterTemplatesEditorStartupOptions(current?.Name)).Execute));
		}

		private void OnCompleted(Exception exception, LaunchOptions launchOptions)
		{
			// The tip, the control refresh and the optional close happen even when the run failed;
			// only the opening of files or clipboard text is skipped on error.
			TipsController.Instance.PlaceTip(new Tip("Results Grid Scripting completed", TipKind.Info), 1000);
			this.UpdateControls();

			if (launchOptions.CloseLauncherOnComplete)
			{
				this.Close();
			}

			if (exception != null)
				return;

			if (launchOptions.ToDisk)
			{
				// Files open in the order they were listed. If a file fails to open, the user is
				// asked whether to go on, and any answer other than Yes stops the remaining files.
				foreach (var file in this.outputFiles)
				{
					var path = file.FilePath;

					try
					{
						// Shell opens the file with the template's application if one is set,
						// otherwise with the default handler; Editor opens it as a document; any
						// other value opens nothing.
						switch (launchOptions.OpenFilesMethod)
						{
							case OpenFilesMethod.Shell:
								if (string.IsNullOrEmpty(file.OpenWithApplication))
								{
									FileUtils.OpenFile(path);
								}
								else
								{
									FileUtils.OpenFile(path, file.OpenWithApplication);
								}

								break;
							case OpenFilesMethod.Editor:
								EditorService.OpenDocument(path, null);
								break;
						}
					}
					catch (Exception)
					{
						var caption = string.Format("Could not open file {0}. Continue with the remaining files?", Path.GetFileName(path));
						var navigate = MessageBox.Show(caption, "SolroFen", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (navigate != DialogResult.Yes)
						{
							break;
						}
					}
				}
			}
			else if (launchOptions.OpenClipboardText)
			{
				UIConnectionGroupInfo connectionGroup;
				// If reading the editor's connections throws, the script is created with a null
				// connection group instead.
				try
				{
					connectionGroup = new UIConnectionGroupInfo((IEnumerable<UIConnectionInfo>)this.editor.Connections);
				}
				catch (Exception)
				{
					connectionGroup = null;
				}

				UiSynchronizeInvoke.BeginInvoke(new Action(() =>
				{
					// The clipboard is read inside the queued call, when the script is created.
					EditorService.CreateSqlScript(connectionGroup, Clipboard.GetText());
				}));
			}
		}

		private void OnTimerTick(object sender, EventArgs e)
		{
			this.UpdateControls();
		}

		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.Close();
			}
		}

		/// <summary>
		/// Every change of the selected profile row moves the default flag to that row.
		/// </summary>
		private void OnCurrentProfileChanged(object sender, EventArgs e)
		{
			this.UpdateDefaultProfile();
		}

		private void SaveButtonClick(object sender, EventArgs e)
		{
			this.BrowseSavePath();
		}

		private void DefaultPathButtonClick(object sender, EventArgs e)
		{
			this.ResetSavePath();
		}

		private void OnFileCellContentClick(object sender, DataGridViewCellEventArgs args)
		{
			// Resolved only when a handled column is clicked, so clicks in other cells never look
			// up a bound row. A header click has no row and does nothing.
			if (args.RowIndex < 0)
			{
				return;
			}

			Func<OutputFile> itemResolver = () => (OutputFile)this.OutputFilesDataGridView.Rows[args.RowIndex].DataBoundItem;
			// The link column opens the file; the button column shows it in Explorer.
			if (this.OutputFilesLinkDataGridViewColumn.Index == args.ColumnIndex)
			{
				itemResolver().Open();
			}
			else if (this.OpenButtonColumn.Index == args.ColumnIndex)
			{
				itemResolver().ShowInExplorer();
			}
		}

		private void StartButtonClick(object sender, EventArgs e)
		{
			this.Start();
		}

		private void EditTemplatesButtonClick(object sender, EventArgs e)
		{
			this.EditTemplates();
		}

		/// <summary>
		/// Profile edits are written back only here, when the form closes.
		/// </summary>
		private void OnLauncherClosed(object sender, EventArgs e)
		{
			this.timer.Stop();
			this.SaveProfiles();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			if (disposing)
			{
				// The timer is disposed on its own because it was not added to the components
				// container.
				this.timer.Dispose();
			}
			base.Dispose(disposing);
		}

		#region "Windows designer generated code"
		/// <summary>
		/// Rows and Clipboard start checked here; once the binding source has a current profile,
		/// the data bindings set these buttons from it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			var resources = new ComponentResourceManager(typeof(Launcher));
			this.ScopeFlowLayoutPanel = new FlowLayoutPanel();
			this.RowsRadioButton = new RadioButton();
			this.CellsRadioButton = new RadioButton();
			this.SelectionRadioButton = new RadioButton();
			this.TargetFlowLayoutPanel = new FlowLayoutPanel();
			this.ClipboardRadioButton = new RadioButton();
			this.SaveRadioButton = new RadioButton();
			this.PathLabel = new Label();
			this.PathTextBox = new TextBox();
			this.SaveOptionsPanel = new Panel();
			this.FileSaveButton = new Button();
			this.StartButton = new Button();
			this.ButtonsPanel = new FlowLayoutPanel();
			this.EditTemplatesButton = new Button();
			this.ProfilesDataGridView = new DataGridView();
			this.ProfileNameColumn = new DataGridViewTextBoxColumn();
			this.launchOptionsBindingSource = new BindingSource(this.components);
			this.OptionsPanel = new Panel();
			this.ClipboardOptionsPanel = new Panel();
			this.ReplaceClipboardCheckBox = new CheckBox();
			this.CloseOnCompleteCheckBox = new CheckBox();
			this.SaveOptionsGroupBox = new GroupBox();
			this.OutputFilesDataGridView = new DataGridView();
			this.OutputFilesLinkDataGridViewColumn = new DataGridViewLinkColumn();
			this.OpenButtonColumn = new DataGridViewButtonColumn();
			this.outputFilesBindingSource = new BindingSource(this.components);
			this.DefaultPathButton = new Button();
			this.ClipboardLabel = new Label();
			this.OpenClipboardCheckBox = new CheckBox();
			this.CopySaveFileCheckBox = new CheckBox();
			this.ScopeFlowLayoutPanel.SuspendLayout();
			this.TargetFlowLayoutPanel.SuspendLayout();
			this.SaveOptionsPanel.SuspendLayout();
			this.SaveOptionsGroupBox.SuspendLayout();
			((ISupportInitialize)(this.OutputFilesDataGridView)).BeginInit();
			((ISupportInitialize)(this.outputFilesBindingSource)).BeginInit();
			this.ButtonsPanel.SuspendLayout();
			((ISupportInitialize)(this.ProfilesDataGridView)).BeginInit();
			((ISupportInitialize)(this.launchOptionsBindingSource)).BeginInit();
			this.OptionsPanel.SuspendLayout();
			this.ClipboardOptionsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ScopeFlowLayoutPanel
			// 
			this.ScopeFlowLayoutPanel.AutoSize = true;
			this.ScopeFlowLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.ScopeFlowLayoutPanel.Controls.Add(this.RowsRadioButton);
			this.ScopeFlowLayoutPanel.Controls.Add(this.CellsRadioButton);
			this.ScopeFlowLayoutPanel.Controls.Add(this.SelectionRadioButton);
			this.ScopeFlowLayoutPanel.Dock = DockStyle.Top;
			this.ScopeFlowLayoutPanel.Location = new Point(0, 0);
			this.ScopeFlowLayoutPanel.Name = "ScopeFlowLayoutPanel";
			this.ScopeFlowLayoutPanel.Padding = new Padding(5);
			this.ScopeFlowLayoutPanel.Size = new Size(435, 33);
			this.ScopeFlowLayoutPanel.TabIndex = 0;
			// 
			// RowsRadioButton
			// 
			this.RowsRadioButton.AutoSize = true;
			this.RowsRadioButton.Checked = true;
			this.RowsRadioButton.Location = new Point(8, 8);
			this.RowsRadioButton.Name = "RowsRadioButton";
			this.RowsRadioButton.Size = new Size(63, 17);
			this.RowsRadioButton.TabIndex = 0;
			this.RowsRadioButton.TabStop = true;
			this.RowsRadioButton.Text = "Per Resultset";
			this.RowsRadioButton.TextAlign = ContentAlignment.MiddleCenter;
			this.RowsRadioButton.UseVisualStyleBackColor = true;
			// 
			// CellsRadioButton
			// 
			this.CellsRadioButton.AutoSize = true;
			this.CellsRadioButton.Location = new Point(77, 8);
			this.CellsRadioButton.Name = "CellsRadioButton";
			this.CellsRadioButton.Size = new Size(81, 17);
			this.CellsRadioButton.TabIndex = 1;
			this.CellsRadioButton.Text = "Per Cell";
			this.CellsRadioButton.UseVisualStyleBackColor = true;
			// 
			// SelectionRadioButton
			// 
			this.SelectionRadioButton.AutoSize = true;
			this.SelectionRadioButton.Location = new Point(164, 8);
			this.SelectionRadioButton.Name = "SelectionRadioButton";
			this.SelectionRadioButton.Size = new Size(69, 17);
			this.SelectionRadioButton.TabIndex = 2;
			this.SelectionRadioButton.Text = "Selection";
			this.SelectionRadioButton.UseVisualStyleBackColor = true;
			// 
			// TargetFlowLayoutPanel
			// 
			this.TargetFlowLayoutPanel.AutoSize = true;
			this.TargetFlowLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.TargetFlowLayoutPanel.Controls.Add(this.ClipboardRadioButton);
			this.TargetFlowLayoutPanel.Controls.Add(this.SaveRadioButton);
			this.TargetFlowLayoutPanel.Dock = DockStyle.Top;
			this.TargetFlowLayoutPanel.Location = new Point(0, 33);
			this.TargetFlowLayoutPanel.Name = "TargetFlowLayoutPanel";
			this.TargetFlowLayoutPanel.Padding = new Padding(5);
			this.TargetFlowLayoutPanel.Size = new Size(435, 33);
			this.TargetFlowLayoutPanel.TabIndex = 1;
			// 
			// ClipboardRadioButton
			// 
			this.ClipboardRadioButton.AutoSize = true;
			this.ClipboardRadioButton.Checked = true;
			this.ClipboardRadioButton.Location = new Point(8, 8);
			this.ClipboardRadioButton.Name = "ClipboardRadioButton";
			this.ClipboardRadioButton.Size = new Size(85, 17);
			this.ClipboardRadioButton.TabIndex = 0;
			this.ClipboardRadioButton.TabStop = true;
			this.ClipboardRadioButton.Text = "To Clipboard";
			this.ClipboardRadioButton.TextAlign = ContentAlignment.MiddleCenter;
			this.ClipboardRadioButton.UseVisualStyleBackColor = true;
			// 
			// SaveRadioButton
			// 
			this.SaveRadioButton.AutoSize = true;
			this.SaveRadioButton.Location = new Point(99, 8);
			this.SaveRadioButton.Name = "SaveRadioButton";
			this.SaveRadioButton.Size = new Size(62, 17);
			this.SaveRadioButton.TabIndex = 1;
			this.SaveRadioButton.Text = "To File:";
			this.SaveRadioButton.UseVisualStyleBackColor = true;
			// 
			// SaveOptionsPanel
			// 
			this.SaveOptionsPanel.AutoSize = true;
			this.SaveOptionsPanel.Controls.Add(this.PathLabel);
			this.SaveOptionsPanel.Controls.Add(this.PathTextBox);
			this.SaveOptionsPanel.Controls.Add(this.FileSaveButton);
			this.SaveOptionsPanel.Controls.Add(this.DefaultPathButton);
			this.SaveOptionsPanel.Controls.Add(this.ClipboardLabel);
			this.SaveOptionsPanel.Controls.Add(this.OpenClipboardCheckBox);
			this.SaveOptionsPanel.Controls.Add(this.CopySaveFileCheckBox);
			this.SaveOptionsPanel.Dock = DockStyle.Top;
			this.SaveOptionsPanel.Location = new Point(0, 66);
			this.SaveOptionsPanel.Name = "SaveOptionsPanel";
			this.SaveOptionsPanel.Size = new Size(435, 51);
			this.SaveOptionsPanel.TabIndex = 2;
			// 
			// PathLabel
			// 
			this.PathLabel.AutoSize = true;
			this.PathLabel.Location = new Point(3, 8);
			this.PathLabel.Name = "PathLabel";
			this.PathLabel.Size = new Size(48, 13);
			this.PathLabel.TabIndex = 0;
			this.PathLabel.Text = "Path:";
			// 
			// PathTextBox
			// 
			this.PathTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.PathTextBox.Location = new Point(57, 5);
			this.PathTextBox.Name = "PathTextBox";
			this.PathTextBox.Size = new Size(285, 20);
			this.PathTextBox.TabIndex = 1;
			// 
			// FileSaveButton
			// 
			this.FileSaveButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.FileSaveButton.Location = new Point(348, 3);
			this.FileSaveButton.Name = "FileSaveButton";
			this.FileSaveButton.Size = new Size(27, 23);
			this.FileSaveButton.TabIndex = 2;
			this.FileSaveButton.Text = "...";
			this.FileSaveButton.UseVisualStyleBackColor = true;
			// 
			// DefaultPathButton
			// 
			this.DefaultPathButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.DefaultPathButton.Location = new Point(381, 3);
			this.DefaultPathButton.Name = "DefaultPathButton";
			this.DefaultPathButton.Size = new Size(54, 23);
			this.DefaultPathButton.TabIndex = 3;
			this.DefaultPathButton.Text = "Default";
			this.DefaultPathButton.UseVisualStyleBackColor = true;
			// 
			// ClipboardLabel
			// 
			this.ClipboardLabel.AutoSize = true;
			this.ClipboardLabel.Location = new Point(3, 32);
			this.ClipboardLabel.Name = "ClipboardLabel";
			this.ClipboardLabel.Size = new Size(161, 13);
			this.ClipboardLabel.TabIndex = 4;
			this.ClipboardLabel.Text = "Automatically open clipboard as:";
			// 
			// OpenClipboardCheckBox
			// 
			this.OpenClipboardCheckBox.AutoSize = true;
			this.OpenClipboardCheckBox.Location = new Point(164, 31);
			this.OpenClipboardCheckBox.Name = "OpenClipboardCheckBox";
			this.OpenClipboardCheckBox.Size = new Size(153, 17);
			this.OpenClipboardCheckBox.TabIndex = 5;
			this.OpenClipboardCheckBox.Text = "Open files via Clipboard";
			this.OpenClipboardCheckBox.UseVisualStyleBackColor = true;
			// 
			// CopySaveFileCheckBox
			// 
			this.CopySaveFileCheckBox.AutoSize = true;
			this.CopySaveFileCheckBox.Location = new Point(323, 31);
			this.CopySaveFileCheckBox.Name = "CopySaveFileCheckBox";
			this.CopySaveFileCheckBox.Size = new Size(96, 17);
			this.CopySaveFileCheckBox.TabIndex = 6;
			this.CopySaveFileCheckBox.Text = "Copy save to file";
			this.CopySaveFileCheckBox.UseVisualStyleBackColor = true;
			// 
			// ClipboardOptionsPanel
			// 
			this.ClipboardOptionsPanel.AutoSize = true;
			this.ClipboardOptionsPanel.Controls.Add(this.ReplaceClipboardCheckBox);
			this.ClipboardOptionsPanel.Dock = DockStyle.Top;
			this.ClipboardOptionsPanel.Location = new Point(0, 117);
			this.ClipboardOptionsPanel.Name = "ClipboardOptionsPanel";
			this.ClipboardOptionsPanel.Size = new Size(435, 26);
			this.ClipboardOptionsPanel.TabIndex = 3;
			// 
			// ReplaceClipboardCheckBox
			// 
			this.ReplaceClipboardCheckBox.AutoSize = true;
			this.ReplaceClipboardCheckBox.Location = new Point(8, 6);
			this.ReplaceClipboardCheckBox.Name = "ReplaceClipboardCheckBox";
			this.ReplaceClipboardCheckBox.Size = new Size(186, 17);
			this.ReplaceClipboardCheckBox.TabIndex = 0;
			this.ReplaceClipboardCheckBox.Text = "Replace Clipboard Contents";
			this.ReplaceClipboardCheckBox.UseVisualStyleBackColor = true;
			// 
			// OptionsPanel
			// 
			this.OptionsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.OptionsPanel.Controls.Add(this.ClipboardOptionsPanel);
			this.OptionsPanel.Controls.Add(this.SaveOptionsPanel);
			this.OptionsPanel.Controls.Add(this.TargetFlowLayoutPanel);
			this.OptionsPanel.Controls.Add(this.ScopeFlowLayoutPanel);
			this.OptionsPanel.Location = new Point(246, 0);
			this.OptionsPanel.Name = "OptionsPanel";
			this.OptionsPanel.Size = new Size(435, 146);
			this.OptionsPanel.TabIndex = 7;
			// 
			// StartButton
			// 
			this.StartButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.StartButton.Image = (Image)resources.GetObject("StartButton.Image");
			this.StartButton.ImageAlign = ContentAlignment.MiddleRight;
			this.StartButton.Location = new Point(246, 146);
			this.StartButton.Name = "StartButton";
			this.StartButton.Size = new Size(90, 27);
			this.StartButton.TabIndex = 0;
			this.StartButton.Text = "Convert";
			this.StartButton.TextAlign = ContentAlignment.MiddleLeft;
			this.StartButton.UseVisualStyleBackColor = true;
			// 
			// CloseOnCompleteCheckBox
			// 
			this.CloseOnCompleteCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.CloseOnCompleteCheckBox.AutoSize = true;
			this.CloseOnCompleteCheckBox.Location = new Point(342, 152);
			this.CloseOnCompleteCheckBox.Name = "CloseOnCompleteCheckBox";
			this.CloseOnCompleteCheckBox.Size = new Size(149, 17);
			this.CloseOnCompleteCheckBox.TabIndex = 8;
			this.CloseOnCompleteCheckBox.Text = "Close laucher on completion";
			this.CloseOnCompleteCheckBox.UseVisualStyleBackColor = true;
			// 
			// ButtonsPanel
			// 
			this.ButtonsPanel.AutoSize = true;
			this.ButtonsPanel.Controls.Add(this.EditTemplatesButton);
			this.ButtonsPanel.Dock = DockStyle.Bottom;
			this.ButtonsPanel.Location = new Point(0, 437);
			this.ButtonsPanel.Name = "ButtonsPanel";
			this.ButtonsPanel.Size = new Size(692, 29);
			this.ButtonsPanel.TabIndex = 2;
			// 
			// EditTemplatesButton
			// 
			this.EditTemplatesButton.Location = new Point(3, 3);
			this.EditTemplatesButton.Name = "EditTemplatesButton";
			this.EditTemplatesButton.Size = new Size(110, 23);
			this.EditTemplatesButton.TabIndex = 0;
			this.EditTemplatesButton.Text = "Select Profile";
			this.EditTemplatesButton.UseVisualStyleBackColor = true;
			// 
			// ProfilesDataGridView
			// 
			this.ProfilesDataGridView.AllowUserToAddRows = false;
			this.ProfilesDataGridView.AllowUserToDeleteRows = false;
			this.ProfilesDataGridView.AllowUserToResizeRows = false;
			this.ProfilesDataGridView.AutoGenerateColumns = false;
			this.ProfilesDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.ProfilesDataGridView.Columns.AddRange(new DataGridViewColumn[] { this.ProfileNameColumn });
			this.ProfilesDataGridView.DataSource = this.launchOptionsBindingSource;
			this.ProfilesDataGridView.Dock = DockStyle.Left;
			this.ProfilesDataGridView.Location = new Point(0, 0);
			this.ProfilesDataGridView.MultiSelect = false;
			this.ProfilesDataGridView.Name = "ProfilesDataGridView";
			this.ProfilesDataGridView.ReadOnly = true;
			this.ProfilesDataGridView.RowHeadersVisible = false;
			this.ProfilesDataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.ProfilesDataGridView.Size = new Size(240, 437);
			this.ProfilesDataGridView.TabIndex = 0;
			// 
			// ProfileNameColumn
			// 
			this.ProfileNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.ProfileNameColumn.DataPropertyName = "Name";
			this.ProfileNameColumn.HeaderText = "Profile";
			this.ProfileNameColumn.Name = "ProfileNameColumn";
			this.ProfileNameColumn.ReadOnly = true;
			// 
			// SaveOptionsGroupBox
			// 
			this.SaveOptionsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.SaveOptionsGroupBox.Controls.Add(this.OutputFilesDataGridView);
			this.SaveOptionsGroupBox.Location = new Point(246, 174);
			this.SaveOptionsGroupBox.Name = "SaveOptionsGroupBox";
			this.SaveOptionsGroupBox.Size = new Size(441, 263);
			this.SaveOptionsGroupBox.TabIndex = 1;
			this.SaveOptionsGroupBox.TabStop = false;
			this.SaveOptionsGroupBox.Text = "Save Options";
			// 
			// OutputFilesDataGridView
			// 
			this.OutputFilesDataGridView.AllowUserToAddRows = false;
			this.OutputFilesDataGridView.AllowUserToDeleteRows = false;
			this.OutputFilesDataGridView.AllowUserToResizeColumns = false;
			this.OutputFilesDataGridView.AllowUserToResizeRows = false;
			this.OutputFilesDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.OutputFilesDataGridView.AutoGenerateColumns = false;
			this.OutputFilesDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.OutputFilesDataGridView.ColumnHeadersVisible = false;
			this.OutputFilesDataGridView.Columns.AddRange(new DataGridViewColumn[] { this.OutputFilesLinkDataGridViewColumn, this.OpenButtonColumn });
			this.OutputFilesDataGridView.DataSource = this.outputFilesBindingSource;
			this.OutputFilesDataGridView.Location = new Point(8, 19);
			this.OutputFilesDataGridView.MultiSelect = false;
			this.OutputFilesDataGridView.Name = "OutputFilesDataGridView";
			this.OutputFilesDataGridView.ReadOnly = true;
			this.OutputFilesDataGridView.RowHeadersVisible = false;
			this.OutputFilesDataGridView.RowTemplate.DefaultCellStyle.SelectionBackColor = Color.AliceBlue;
			this.OutputFilesDataGridView.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
			this.OutputFilesDataGridView.Size = new Size(427, 238);
			this.OutputFilesDataGridView.TabIndex = 0;
			// 
			// OutputFilesLinkDataGridViewColumn
			// 
			this.OutputFilesLinkDataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			this.OutputFilesLinkDataGridViewColumn.DataPropertyName = "FilePath";
			this.OutputFilesLinkDataGridViewColumn.HeaderText = "FilePath";
			this.OutputFilesLinkDataGridViewColumn.Name = "OutputFilesLinkDataGridViewColumn";
			this.OutputFilesLinkDataGridViewColumn.ReadOnly = true;
			// 
			// OpenButtonColumn
			// 
			this.OpenButtonColumn.HeaderText = "Open";
			this.OpenButtonColumn.Name = "OpenButtonColumn";
			this.OpenButtonColumn.ReadOnly = true;
			this.OpenButtonColumn.Text = "Open";
			this.OpenButtonColumn.UseColumnTextForButtonValue = true;
			// 
			// Launcher
			// 
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(692, 466);
			this.Controls.Add(this.CloseOnCompleteCheckBox);
			this.Controls.Add(this.OptionsPanel);
			this.Controls.Add(this.StartButton);
			this.Controls.Add(this.SaveOptionsGroupBox);
			this.Controls.Add(this.ProfilesDataGridView);
			this.Controls.Add(this.ButtonsPanel);
			this.MinimumSize = new Size(700, 500);
			this.Name = "Launcher";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Results Grid Scripter";
			this.ScopeFlowLayoutPanel.ResumeLayout(false);
			this.ScopeFlowLayoutPanel.PerformLayout();
			this.TargetFlowLayoutPanel.ResumeLayout(false);
			this.TargetFlowLayoutPanel.PerformLayout();
			this.SaveOptionsPanel.ResumeLayout(false);
			this.SaveOptionsPanel.PerformLayout();
			this.SaveOptionsGroupBox.ResumeLayout(false);
			((ISupportInitialize)(this.OutputFilesDataGridView)).EndInit();
			((ISupportInitialize)(this.outputFilesBindingSource)).EndInit();
			this.ButtonsPanel.ResumeLayout(false);
			((ISupportInitialize)(this.ProfilesDataGridView)).EndInit();
			((ISupportInitialize)(this.launchOptionsBindingSource)).EndInit();
			this.OptionsPanel.ResumeLayout(false);
			this.OptionsPanel.PerformLayout();
			this.ClipboardOptionsPanel.ResumeLayout(false);
			this.ClipboardOptionsPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private IContainer components;
		private BindingSource launchOptionsBindingSource;

		private FlowLayoutPanel ScopeFlowLayoutPanel;
		private RadioButton RowsRadioButton;
		private RadioButton CellsRadioButton;
		private RadioButton SelectionRadioButton;
		private FlowLayoutPanel TargetFlowLayoutPanel;
		private RadioButton ClipboardRadioButton;
		private RadioButton SaveRadioButton;
		private Label PathLabel;
		private TextBox PathTextBox;
		private Panel SaveOptionsPanel;
		private Button FileSaveButton;
		private Button StartButton;
		private FlowLayoutPanel ButtonsPanel;
		private Button EditTemplatesButton;
		private DataGridView ProfilesDataGridView;
		private GroupBox SaveOptionsGroupBox;
		private DataGridView OutputFilesDataGridView;
		private Button DefaultPathButton;
		private Panel OptionsPanel;
		private BindingSource outputFilesBindingSource;
		private DataGridViewLinkColumn OutputFilesLinkDataGridViewColumn;
		private DataGridViewButtonColumn OpenButtonColumn;
		private DataGridViewTextBoxColumn ProfileNameColumn;
		private CheckBox CloseOnCompleteCheckBox;
		private CheckBox CopySaveFileCheckBox;
		private CheckBox OpenClipboardCheckBox;
		private Label ClipboardLabel;
		private Panel ClipboardOptionsPanel;
		private CheckBox ReplaceClipboardCheckBox;
		#endregion
	}
}
