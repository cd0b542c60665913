using SolroFen.Data;
using SolroFen.Settings;
using SolroFen.Statistics;
using SolroFen.Utils;
using SolroFen.Utils.Extensions;
using SolroFen.Win32;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SolroFen.Ssms.Editor.History
{
    public partial class ScriptHistorySearchForm : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScriptHistorySearchForm()
        {
            InitializeComponent();
            Font = SystemFonts.MessageBoxFont;
            // Index -8 is GWL_HWNDPARENT: it makes the IDE main window the owner of this form, so
            // the form stays above that window and is minimized and closed with it. Handle is read
            // here, which creates the native window inside the constructor.
            NativeMethods.SetWindowLong(Handle, -8, Dte.Instance.MainWindow.HWnd);
            KeyPreview = true;
            KeyDown += OnFormKeyDown;
            Closing += OnClosing;

            _resultsExpander = new Timer { Interval = 100 };
            _resultsExpander.Tick += ResultsExpander_Tick;

            btReset.Click += BtReset_Click;
            btCancel.Click += BtCancel_Click;
            btSearch.Click += BtSearch_Click;

            tabControl.Selected += TabControl_Selected;
            tabControl.MouseDown += TabCtrlArea_MouseDown;
            Load += OnFormLoad;

            // Settings are applied before the CheckedChanged handlers below are attached, so
            // restoring the saved radio and check states does not trigger those handlers. Default
            // is used when nothing has been saved yet.
            ApplySettings(AppSettings.Instance.Take<ScriptHictorySearchSettings>(ScriptHictorySearchSettings.Name) ?? ScriptHictorySearchSettings.Default);
            // SaveSettings is registered so the current choices are stored whenever the
            // application saves its settings, not only when this form closes.
            AppSettings.Instance.OnSaveSettings(SaveSettings);

            rbSearchFiltered.CheckedChanged += RbSearchFiltered_CheckedChanged;
            rbDate1.CheckedChanged += RbDate1_CheckedChanged;
            rbDate2.CheckedChanged += RbDate2_CheckedChanged;
            rbDate3.CheckedChanged += RbDate3_CheckedChanged;
            rbDate4.CheckedChanged += RbDate4_CheckedChanged;
            rbDate5.CheckedChanged += RbDate5_CheckedChanged;
            rbDateCustom.CheckedChanged += RbDateCustom_CheckedChanged;

            cbDateFrom.CheckedChanged += CbDateFrom_CheckedChanged;
            cbDateTo.CheckedChanged += CbDateTo_CheckedChanged;
            CbTimeInterval.CheckedChanged += CbTimeInterval_CheckedChanged;
            cbLimit.CheckedChanged += CbLimit_CheckedChanged;

            // Called once here because the handlers were not attached while settings were applied,
            // so the enabled states would otherwise not match the restored choices.
            UpdateControlsState();
        }


        private ScriptHistorySearchRecipient searchResults;
        private readonly Timer _resultsExpander;
        private IContainer components;
        private TabControl tabControl;
        private TabPage tbSearch;
        private ComboBox serverCombo;
        private Label serverLabel;
        private CheckBox CbSqlText;
        private FlowLayoutPanel buttonsPanel;
        private Button btSearch;
        private GroupBox filterGroup;
        private GroupBox dateGroup;
        private RadioButton rbDate1;
        private RadioButton rbDate2;
        private RadioButton rbDate3;
        private RadioButton rbDate4;
        private RadioButton rbDate5;
        private RadioButton rbDateCustom;
        private CheckBox cbDateFrom;
        private CheckBox cbDateTo;
        private DateTimePicker dateFromCb;
        private DateTimePicker dateToCb;
        private GroupBox scopeGroup;
        private Label scopeLabel;
        private RadioButton rbScope1;
        private RadioButton rbScope2;
        private RadioButton rbScope3;
        private RadioButton rbScope4;
        private RadioButton rbScope5;
        private RadioButton rbScope6;
        private ComboBox databaseCombo;
        private Label databaseLabel;
        private Button btReset;
        private Button btCancel;
        private TextBox QBInput;
        private Panel modePanel;
        private Panel viewPanel;
        private RadioButton rbSearchAll;
        private RadioButton rbSearchFiltered;
        private RadioButton rbViewList;
        private RadioButton rbViewText;
        private GroupBox limitsGroup;
        private CheckBox CbTimeInterval;
        private CheckBox cbLimit;
        private NumericUpDown IntervalMinutesTb;
        private NumericUpDown limitInput;
        private Label intervalLabel;
        private Label limitLabel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EnsureDisplayed()
        {
            FeatureCounters.Instance.Increment(Feature.EditorHistory);

            // Only one instance is shown at a time: an open form is reused, and a new one is built
            // only when none exists.
            var form = Application.OpenForms
                    .Cast<Form>()
                    .FirstOrDefault(f => f is ScriptHistorySearchForm)
                ?? new ScriptHistorySearchForm();
            form.EnsureActivated();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateControlsState()
        {
            var isSearchTab = tabControl.SelectedTab == tbSearch;

            filterGroup.Enabled = rbSearchFiltered.Checked;
            // The from and to check boxes can be used only with a custom range, and each picker
            // needs both the custom range and its own check box.
            cbDateFrom.Enabled = rbDateCustom.Checked;
            dateFromCb.Enabled = rbDateCustom.Checked && cbDateFrom.Checked;
            cbDateTo.Enabled = rbDateCustom.Checked;
            dateToCb.Enabled = rbDateCustom.Checked && cbDateTo.Checked;
            IntervalMinutesTb.Enabled = CbTimeInterval.Checked;
            limitInput.Enabled = cbLimit.Checked;
            // Off the search tab, Search stays enabled only when there are results to act on.
            btSearch.Enabled = isSearchTab || AnyResults();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplySettings(ScriptHictorySearchSettings settings)
        {
            QBInput.Text = settings.TextFilter;
            serverCombo.DataSource = settings.Servers;
            CbSqlText.Checked = settings.EnableTextFilter;
            SetSearchMode(settings.SearchMode);
            SetScope(settings.Scope);
            databaseCombo.DataSource = settings.Databases;
            SetViewMode(settings.ViewMode);
            // The stored value is an integer and is cast to the DateRange enum. A value with no
            // matching option is passed through unchanged.
            SetDateRange((DateRange)settings.DateRange);
            CbTimeInterval.Checked = settings.EnableTimeIntervalFilter;
            // NumericUpDown.Value throws when the stored number is outside the control's
            // Minimum–Maximum range. That failure is handed to OnIntervalApplyFailed, so one bad
            // value does not stop the rest of the settings from loading.
            SafeExecutor.DoAction(() => IntervalMinutesTb.Value = settings.IntervalMinutes, OnIntervalApplyFailed);
            cbLimit.Checked = settings.EnableLimit;
            // This follows the same rule as the interval: an out-of-range stored limit goes to
            // OnLimitApplyFailed instead of being thrown.
            SafeExecutor.DoAction(() => limitInput.Value = settings.Limit, OnLimitApplyFailed);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScriptHictorySearchSettings BuildSettings()
        {
            var settings = new ScriptHictorySearchSettings();
            settings.TextFilter = QBInput.Text;
            // The cast assumes the combo's DataSource is still the string array set in
            // ApplySettings. A list of any other type would throw here.
            settings.Servers = (string[])serverCombo.DataSource;
            settings.EnableTextFilter = CbSqlText.Checked;
            settings.SearchMode = GetSearchMode();
            settings.Databases = (string[])databaseCombo.DataSource;
            settings.Scope = GetScope();
            settings.ViewMode = GetViewMode();
            settings.DateRange = GetDateRange();
            settings.EnableTimeIntervalFilter = CbTimeInterval.Checked;
            // Convert.ToInt32 rounds a decimal to the nearest integer and sends halves to the even
            // number, so 2.5 becomes 2.
            settings.IntervalMinutes = Convert.ToInt32(IntervalMinutesTb.Value);
            settings.EnableLimit = cbLimit.Checked;
            settings.Limit = Convert.ToInt32(limitInput.Value);
            return settings;
        }
    }
}
