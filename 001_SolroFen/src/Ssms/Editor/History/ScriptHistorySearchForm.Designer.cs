using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolroFen.Settings;

namespace SolroFen.Ssms.Editor.History
{
    /// <summary>
    /// The layout.
    /// </summary>
    public partial class ScriptHistorySearchForm
    {
        private RadioButton rbSearchPlainText, rbSearchWildcards, rbSearchRegex;
        private RadioButton rbFilePathPlainText, rbFilePathWildcards, rbFilePathRegex;
        private RadioButton rbFilesAll, rbFilesSaved, rbFilesUnsaved, rbFilesActiveOnly;

        private bool AnyResults() => tabControl.TabCount > 1;

        private sealed partial class SearchCallbacks
        {
            public ScriptHistorySearchForm form;
            public string findButtonOriginalText;
        }

        private void InitializeComponent()
        {
            components = new Container();
            var browseButton = new Button { Text = "...", Width = 30 };
            browseButton.Click += browseButton_Click;
            folderInput = new TextBox { Width = 360 };
            patternCombo = new ComboBox { Width = 360 };
            filePathCombo = new ComboBox { Width = 360 };
            cbMatchCase = new CheckBox { Text = "Match case", AutoSize = true };
            rbSearchPlainText = Radio("Plain text"); rbSearchWildcards = Radio("Wildcards"); rbSearchRegex = Radio("Regex");
            rbFilePathPlainText = Radio("Plain text"); rbFilePathWildcards = Radio("Wildcards"); rbFilePathRegex = Radio("Regex");
            rbFilesAll = Radio("All"); rbFilesSaved = Radio("Saved"); rbFilesUnsaved = Radio("Unsaved"); rbFilesActiveOnly = Radio("Active only");
            rbSearchAll = Radio("Any file"); rbSearchFiltered = Radio("File path:");
            rbDate1 = Radio("Any time"); rbDate2 = Radio("Last hour"); rbDate3 = Radio("Last day");
            rbDate4 = Radio("Last week"); rbDate5 = Radio("Past month"); rbDateCustom = Radio("Custom");
            cbDateFrom = new CheckBox { Text = "From", AutoSize = true };
            cbDateTo = new CheckBox { Text = "To", AutoSize = true };
            dateFromPicker = new DateTimePicker { Width = 140 };
            dateToPicker = new DateTimePicker { Width = 140 };
            cbMinSize = new CheckBox { Text = "Min size, KB", AutoSize = true };
            cbMaxSize = new CheckBox { Text = "Max size, KB", AutoSize = true };
            minSizeInput = new NumericUpDown { Minimum = 1, Maximum = 1000000, Width = 80 };
            maxSizeInput = new NumericUpDown { Minimum = 1, Maximum = 1000000, Width = 80 };
            btSearch = new Button { Text = "Find" };
            btDefaultFolder = new Button { Text = "Default folder", AutoSize = true };
            btCancel = new Button { Text = "Close" };
            filterGroup = new GroupBox { Text = "", AutoSize = true };
            filterGroup.Controls.Add(Row(filePathCombo, rbFilePathPlainText, rbFilePathWildcards, rbFilePathRegex));
            dateGroup = new GroupBox { Text = "Saved", AutoSize = true };
            dateGroup.Controls.Add(Row(rbDate1, rbDate2, rbDate3, rbDate4, rbDate5, rbDateCustom, cbDateFrom, dateFromPicker, cbDateTo, dateToPicker));
            limitsGroup = new GroupBox { Text = "Size", AutoSize = true };
            limitsGroup.Controls.Add(Row(cbMinSize, minSizeInput, cbMaxSize, maxSizeInput));
            buttonsPanel = Row(btSearch, btDefaultFolder, btCancel);
            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };
            layout.Controls.AddRange(new Control[]
            {
                Row(new Label { Text = "Folder:", AutoSize = true }, folderInput, browseButton),
                Row(new Label { Text = "Find:", AutoSize = true }, patternCombo, cbMatchCase),
                Row(rbSearchPlainText, rbSearchWildcards, rbSearchRegex),
                Row(rbSearchAll, rbSearchFiltered), filterGroup,
                Row(rbFilesAll, rbFilesSaved, rbFilesUnsaved, rbFilesActiveOnly),
                dateGroup, limitsGroup, buttonsPanel
            });
            tbSearch = new TabPage { Text = "Search" };
            tbSearch.Controls.Add(layout);
            tabControl = new TabControl { Dock = DockStyle.Fill };
            tabControl.TabPages.Add(tbSearch);
            Controls.Add(tabControl);
            ClientSize = new Size(820, 480);
            Name = "ScriptHistorySearchForm";
            Text = "Search Script History";
        }

        private static RadioButton Radio(string text) => new RadioButton { Text = text, AutoSize = true };

        private static FlowLayoutPanel Row(params Control[] controls)
        {
            var row = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Top, WrapContents = false };
            row.Controls.AddRange(controls);
            return row;
        }
    }
}
