/*
 * A settings page that copies the editor-history options from the shared SolroFenSettings instance
 * into its controls when it is built, and copies them back only when Save is called. The
 * constructor has to call InitializeComponent before DataBindings, because the binding code reads
 * and writes controls that InitializeComponent creates. The history size is shown in kilobytes but
 * stored in bytes, so it is converted in both directions.
 */
using System;
using System.Windows.Forms;
using SolroFen.Settings;
using SolroFen.Utils;
using System.ComponentModel;

namespace SolroFen.Features.EditorContentHistory
{
    [SettingsEditorAttribute("Editor Contents History", new string[] { "contents", "history", "editor", "archive", "recover", "path" })]
    [ToolboxItem(false)]
    public partial class SettingsEditor : UserControl, ISettingsEditor
    {
		private readonly System.Windows.Forms.ErrorProvider errorProvider;

        public SettingsEditor(System.IServiceProvider serviceProvider)
        {
            InitializeComponent();

            errorProvider = (System.Windows.Forms.ErrorProvider)serviceProvider.GetService(typeof(System.Windows.Forms.ErrorProvider));

            DataBindings();
        }

        private void DataBindings()
        {
            // The stored path is expanded right after loading, so any %VAR% tokens become a real
            // path, and Save later writes back this expanded form.
            this.archiveDirectoryTextBox.Text = SolroFenSettings.Instance.EditorHistoryPath;
            this.btnBrowse.Click += new System.EventHandler(this.SetArchiveDirectory_HandleClick);
            this.archiveDirectoryTextBox.Text = System.Environment.ExpandEnvironmentVariables(this.archiveDirectoryTextBox.Text);

            this.saveContentsOnOpened.Checked = SolroFenSettings.Instance.SaveEditorHistoryOnOpened;
            this.saveContentsOnClosed.Checked = SolroFenSettings.Instance.SaveEditorHistoryOnClosing;
            this.saveContentsOnSaved.Checked = SolroFenSettings.Instance.SaveEditorHistoryOnSaved;
            this.saveContentsOnExecuteQuery.Checked = SolroFenSettings.Instance.SaveEditorHistoryOnExecute;
            this.saveContentsByTimer.Checked = SolroFenSettings.Instance.SaveEditorHistoryByTimer;

            SafeExecutor.DoAction(() =>
            {
                // Setting NumericUpDown.Value outside 1..100000 throws
                // ArgumentOutOfRangeException, and the handler below then falls back to the
                // Maximum.
                this.timerInterval.Value = SolroFenSettings.Instance.EditorHistoryTimerInterval;
            }, (e) =>
            {
                this.timerInterval.Value = this.timerInterval.Maximum;
            });

            // Both bindings keep the interval label and box enabled only while the timer checkbox
            // is checked.
            this.label4.DataBindings.Add("Enabled", this.saveContentsByTimer, "Checked");
            this.timerInterval.DataBindings.Add("Enabled", this.saveContentsByTimer, "Checked");

            SafeExecutor.DoAction(() =>
            {
                // Bytes are converted to kilobytes with decimal division, for example 51200 bytes
                // shows as 50; an out-of-range result falls back to the Minimum.
                this.maxByteSize.Value = (decimal)SolroFenSettings.Instance.MaxStoredFileSize / 1024;
            }, (e) =>
            {
                this.maxByteSize.Value = this.maxByteSize.Minimum;
            });

            this.archiveDirectoryLabel.Click += new System.EventHandler(this.archiveDirectoryLabel_HandleClick);
            UpdateArchiveDirectoryLinkVisibility();
        }

        private void UpdateArchiveDirectoryLinkVisibility()
        {
            // The link to open the folder is shown only while the typed path exists as a
            // directory.
            this.archiveDirectoryLabel.Visible = System.IO.Directory.Exists(this.archiveDirectoryTextBox.Text);
        }

        private void SetArchiveDirectory_HandleClick(object sender, System.EventArgs e)
        {
            using(System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                // The dialog opens at the expanded current path so that it starts where the text
                // box points.
                folderBrowserDialog.SelectedPath = Environment.ExpandEnvironmentVariables(this.archiveDirectoryTextBox.Text);

                if(folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    this.archiveDirectoryTextBox.Text = folderBrowserDialog.SelectedPath;
                    UpdateArchiveDirectoryLinkVisibility();
                }
            }
        }

        private void archiveDirectoryLabel_HandleClick(object sender, System.EventArgs e)
        {
            // Any error from opening the folder is reported in a message box rather than thrown.
            FileUtils.OpenDirectory(this.archiveDirectoryTextBox.Text, (ex) => { System.Windows.Forms.MessageBox.Show("Error occured. Details: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); });
        }

        public void Activate()
        {
        }

        public void Save()
        {
            SolroFenSettings.Instance.EditorHistoryPath = this.archiveDirectoryTextBox.Text;
            SolroFenSettings.Instance.SaveEditorHistoryOnOpened = this.saveContentsOnOpened.Checked;
            SolroFenSettings.Instance.SaveEditorHistoryOnClosing = this.saveContentsOnClosed.Checked;
            SolroFenSettings.Instance.SaveEditorHistoryOnSaved = this.saveContentsOnSaved.Checked;
            SolroFenSettings.Instance.SaveEditorHistoryOnExecute = this.saveContentsOnExecuteQuery.Checked;
            SolroFenSettings.Instance.SaveEditorHistoryByTimer = this.saveContentsByTimer.Checked;

            SolroFenSettings.Instance.EditorHistoryTimerInterval = (int)this.timerInterval.Value;
            // Kilobytes go back to bytes, so 50 becomes 51200, and Convert.ToInt32 rounds any
            // fractional result.
            SolroFenSettings.Instance.MaxStoredFileSize = Convert.ToInt32(1024 * this.maxByteSize.Value);
        }
    }
}
