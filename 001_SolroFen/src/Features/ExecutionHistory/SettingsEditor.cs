/*
 * A settings page for script execution history. The constructor copies values from the
 * SolroFenSettings singleton into the controls and wires their events. Save writes the control
 * values back to the settings. UpdateInputState enables or disables the dependent controls from
 * the two check boxes. The file size limit is stored in bytes and shown in kilobytes.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using SolroFen.Settings;
using SolroFen.Utils;

namespace SolroFen.Features.ExecutionHistory
{
    [SettingsEditor("Script Execution History", new[] { "execution", "history", "path", "level", "detail" }),
     System.ComponentModel.ToolboxItem(false)]
    public partial class SettingsEditor : UserControl, ISettingsEditor
    {
        public SettingsEditor(IServiceProvider serviceProvider)
        {
            InitializeComponent();

            CBEnabled.Checked = SolroFenSettings.Instance.EnableExecutionHistory;
            PathTB.Text = SolroFenSettings.Instance.ExecutionHistoryPath;
            // The path is shown with environment variables expanded, so Save stores the expanded
            // form.
            PathTB.Text = Environment.ExpandEnvironmentVariables(PathTB.Text);

            LinkLabelHistoryPath.Click += (_, __) => OpenHistoryPath();

            CBLimitFileSize.Checked = SolroFenSettings.Instance.ExecutionHistoryFileMaxSizeSpecified;
            // The stored byte count divided by 1024 must fall within the NumericUpDown range of 1
            // to 100000. For example, 512 bytes gives 0.5, which makes the setter throw, and the
            // fallback then shows the minimum.
            SafeExecutor.DoAction(
                () => FileSizeNum.Value = (decimal)SolroFenSettings.Instance.ExecutionHistoryFileMaxSize / 1024,
                ex => FileSizeNum.Value = FileSizeNum.Minimum);
            DetailedLoggingCB.Checked = SolroFenSettings.Instance.ExecutionHistoryDetailedLogging;

            CBEnabled.CheckStateChanged += (_, __) => UpdateInputState();
            CBLimitFileSize.CheckStateChanged += (_, __) => UpdateInputState();
            // The lazy pattern makes each %...% token in the label a separate link that copies its
            // text.
            FilePathLL.ManageLinks(new Regex("(%.+?%)"), LinkLabelExtensions.CopyLinkToClipboard);

            // Sets the initial enabled state from the loaded values, because the change handlers
            // only fire on later toggles.
            UpdateInputState();
        }

        public void Activate() { /* nothing */ }

        public void Save()
        {
            SolroFenSettings.Instance.EnableExecutionHistory = CBEnabled.Checked;
            SolroFenSettings.Instance.ExecutionHistoryPath = PathTB.Text;
            SolroFenSettings.Instance.ExecutionHistoryFileMaxSizeSpecified = CBLimitFileSize.Checked;
            // Converts kilobytes back to bytes, so 5 becomes 5120.
            SolroFenSettings.Instance.ExecutionHistoryFileMaxSize = Convert.ToInt32(FileSizeNum.Value * 1024);
            SolroFenSettings.Instance.ExecutionHistoryDetailedLogging = DetailedLoggingCB.Checked;
        }

        private void UpdateInputState()
        {
            HistoryPathLbl.Enabled = CBEnabled.Checked;
            FilePathLL .Enabled = CBEnabled.Checked;
            PathTB     .Enabled = CBEnabled.Checked;
            LinkLabelHistoryPath.Enabled = CBEnabled.Checked;
            CBLimitFileSize.Enabled = CBEnabled.Checked;
            FileSizeNum.Enabled = CBEnabled.Checked && CBLimitFileSize.Checked;
            StatLbl.Enabled = CBEnabled.Checked && CBLimitFileSize.Checked;
            DetailedLoggingCB.Enabled = CBEnabled.Checked;
        }

        private void OpenHistoryPath()
        {
            string path = PathTB.Text;

            // remove file name and any unresolved placeholders
            do
            {
                // Each pass drops one path segment, so "C:\a\%X%\b\f.csv" becomes "C:\a\%X%\b",
                // then "C:\a\%X%", then "C:\a".
                path = System.IO.Directory.GetParent(path).FullName;
            }
            while (path.Contains("%"));

            FileUtils.OpenDirectory(path, ex => MessageBox.Show("Could not open directory: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error));
        }
    }
}
