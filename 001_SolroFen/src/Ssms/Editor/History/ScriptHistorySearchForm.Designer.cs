using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolroFen.Settings;

namespace SolroFen.Ssms.Editor.History
{
    /// <summary>
    /// The layout, and the join of the pieces: the .2/.3 pieces name the controls and methods of
    /// the first piece with obfuscated names, and the 20-char methods are the helpers of .4.
    /// </summary>
    public partial class ScriptHistorySearchForm
    {
        private RadioButton AwlHAF7LBj, W1gH6dLGvB, TSmHPVG6Rn;
        private RadioButton B1dHXBwYsl, JvkHdctXNR, JJ0HSBRRkp;
        private RadioButton AxpH96bwUS, YtwHiVlAOY, Ja5HuQREsv, zYpHcW1R9Z;

        private ScriptHistorySearchRecipient KtT0pVsrig { get => searchResults; set => searchResults = value; }
        private IContainer KKr05JC0F0 => components;
        private Timer lDK0JGDA28 => _resultsExpander;
        private TabControl y9J0zS24GM => tabControl;
        private TabPage cguHjVIK53 => tbSearch;
        private Button VYFHGCCoqu => btSearch;
        private TextBox QBIHaqs8r4 => QBInput;
        private ComboBox DUPHbCKjlo => serverCombo;
        private ComboBox GpIHtXWnKv => databaseCombo;
        private CheckBox MAdH1vOhqc => CbSqlText;
        private CheckBox tR8HFZe8pD => CbTimeInterval;
        private CheckBox g4IHq7ipK0 => cbLimit;
        private NumericUpDown IM7HyRHkHm => IntervalMinutesTb;
        private NumericUpDown tiNH3F6YJm => limitInput;
        private RadioButton ruBHCov99G => rbDate1;
        private RadioButton fdjHsSPnrG => rbDate2;
        private RadioButton DhXH8dT14Y => rbDate3;
        private RadioButton JSDHQAfKky => rbDate4;
        private RadioButton eaFH2ZCO1q => rbDate5;
        private RadioButton TIQHEIiscd => rbDateCustom;
        private CheckBox C9KHn3wmqh => cbDateFrom;
        private CheckBox IxoHBKukSN => cbDateTo;
        private DateTimePicker r4SHwnGOee => dateFromCb;
        private DateTimePicker p4oHYUkIpc => dateToCb;

        private void AAt0XM6Jbp() => UpdateControlsState();
        private void JcR0SiuVYg() => RunSearch();
        private ContextMenuStrip FLM0aSUrqE(int tabIndex) => CreateTabContextMenu(tabIndex);
        private bool AnyResults() => tabControl.TabCount > 1;

        private static bool SDr9YEAVUY1l0tewLQjH(KeyEventArgs e) => IsControlPressed(e);
        private static bool qfxoJKAVqjE9Q7HVsdEN(KeyEventArgs e) => IsShiftPressed(e);
        private static void FBUBVuAVLqSj91lor9hK() => CollectGarbage();
        private static void aJlvmbAaGWrrnqUKQfSy() => AbortSearchWorker();
        private static int X4ejuxAVGWOHo78RgsVu() => GetSearchProgress();
        private static string gQD1l5AVpohRQ1N9Mkly(string path) => ExpandVariables(path);
        private static string uI4N6AAV9d2OXfvWfWvB(SolroFenSettings settings) => GetEditorHistoryPath(settings);
        private static void uOghHYAVyCr7DhtGmP4P(ContextMenuStrip menu, Control control, Point position) => ShowDropDown(menu, control, position);
        private static void kbRmlmAadeRbPkKMUint(NumericUpDown numericUpDown, decimal value) => SetNumericValue(numericUpDown, value);
        private static decimal OHwydFAVRmLfU2VYgwQu(NumericUpDown numericUpDown) => GetNumericMinimum(numericUpDown);

        private sealed partial class gk
        {
            public ScriptHistorySearchForm akm;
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
            AwlHAF7LBj = Radio("Plain text"); W1gH6dLGvB = Radio("Wildcards"); TSmHPVG6Rn = Radio("Regex");
            B1dHXBwYsl = Radio("Plain text"); JvkHdctXNR = Radio("Wildcards"); JJ0HSBRRkp = Radio("Regex");
            AxpH96bwUS = Radio("All"); YtwHiVlAOY = Radio("Saved"); Ja5HuQREsv = Radio("Unsaved"); zYpHcW1R9Z = Radio("Active only");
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
            filterGroup.Controls.Add(Row(databaseCombo, B1dHXBwYsl, JvkHdctXNR, JJ0HSBRRkp));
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
                Row(AwlHAF7LBj, W1gH6dLGvB, TSmHPVG6Rn),
                Row(rbSearchAll, rbSearchFiltered), filterGroup,
                Row(AxpH96bwUS, YtwHiVlAOY, Ja5HuQREsv, zYpHcW1R9Z),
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
