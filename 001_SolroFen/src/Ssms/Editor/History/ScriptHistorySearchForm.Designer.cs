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
            browseButton.Click += button4_Click;
            QBInput = new TextBox { Width = 360 };
            serverCombo = new ComboBox { Width = 360 };
            databaseCombo = new ComboBox { Width = 360 };
            CbSqlText = new CheckBox { Text = "Match case", AutoSize = true };
            rbSearchPlainText = Radio("Plain text"); rbSearchWildcards = Radio("Wildcards"); rbSearchRegex = Radio("Regex");
            rbFilePathPlainText = Radio("Plain text"); rbFilePathWildcards = Radio("Wildcards"); rbFilePathRegex = Radio("Regex");
            rbFilesAll = Radio("All"); rbFilesSaved = Radio("Saved"); rbFilesUnsaved = Radio("Unsaved"); rbFilesActiveOnly = Radio("Active only");
            rbSearchAll = Radio("Any file"); rbSearchFiltered = Radio("File path:");
            rbDate1 = Radio("Any time"); rbDate2 = Radio("Last hour"); rbDate3 = Radio("Last day");
            rbDate4 = Radio("Last week"); rbDate5 = Radio("Past month"); rbDateCustom = Radio("Custom");
            cbDateFrom = new CheckBox { Text = "From", AutoSize = true };
            cbDateTo = new CheckBox { Text = "To", AutoSize = true };
            dateFromCb = new DateTimePicker { Width = 140 };
            dateToCb = new DateTimePicker { Width = 140 };
            CbTimeInterval = new CheckBox { Text = "Min size, KB", AutoSize = true };
            cbLimit = new CheckBox { Text = "Max size, KB", AutoSize = true };
            IntervalMinutesTb = new NumericUpDown { Minimum = 1, Maximum = 1000000, Width = 80 };
            limitInput = new NumericUpDown { Minimum = 1, Maximum = 1000000, Width = 80 };
            btSearch = new Button { Text = "Find" };
            btReset = new Button { Text = "Default folder", AutoSize = true };
            btCancel = new Button { Text = "Close" };
            filterGroup = new GroupBox { Text = "", AutoSize = true };
            filterGroup.Controls.Add(Row(databaseCombo, rbFilePathPlainText, rbFilePathWildcards, rbFilePathRegex));
            dateGroup = new GroupBox { Text = "Saved", AutoSize = true };
            dateGroup.Controls.Add(Row(rbDate1, rbDate2, rbDate3, rbDate4, rbDate5, rbDateCustom, cbDateFrom, dateFromCb, cbDateTo, dateToCb));
            limitsGroup = new GroupBox { Text = "Size", AutoSize = true };
            limitsGroup.Controls.Add(Row(CbTimeInterval, IntervalMinutesTb, cbLimit, limitInput));
            buttonsPanel = Row(btSearch, btReset, btCancel);
            var layout = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };
            layout.Controls.AddRange(new Control[]
            {
                Row(new Label { Text = "Folder:", AutoSize = true }, QBInput, browseButton),
                Row(new Label { Text = "Find:", AutoSize = true }, serverCombo, CbSqlText),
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
