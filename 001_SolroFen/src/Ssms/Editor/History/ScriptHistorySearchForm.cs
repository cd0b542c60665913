/*
 * Shows a single search window over saved editor script history and keeps its choices between
 * sessions. The constructor wires the control events and restores the controls from stored
 * settings, then registers SaveSettings with the settings store. ApplySettings writes a settings
 * object into the controls and BuildSettings reads the controls back into a new one, so the two
 * mirror each other field for field. UpdateControlsState decides which controls are enabled, and
 * the CheckedChanged handlers are attached only after the settings are applied.
 */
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
            // Reading Handle here creates the native window before the form is shown, so the call
            // can give it the IDE main window's handle.
            NativeMethods.SetWindowLong(Handle, -8, Dte.Instance.MainWindow.HWnd);
            // With KeyPreview on, ScriptHistorySearchForm_KeyDown receives keystrokes before the
            // focused control does.
            KeyPreview = true;
            KeyDown += ScriptHistorySearchForm_KeyDown;
            Closing += ScriptHistorySearchForm_Closing;

            // Once started, the timer raises progressTimer_Tick every 100 ms on the UI thread.
            _progressTimer = new Timer { Interval = 100 };
            _progressTimer.Tick += progressTimer_Tick;

            btDefaultFolder.Click += btDefaultFolder_Click;
            btCancel.Click += (sender, e) => Close();
            btSearch.Click += btSearch_Click;

            tabControl.Selected += tabControl_Selected;
            tabControl.MouseDown += tabControl_MouseDown;
            VisibleChanged += ScriptHistorySearchForm_VisibleChanged;

            // Settings are looked up under the form's type name, and
            // ScriptHictorySearchSettings.Default is used when nothing is stored. This runs before
            // the CheckedChanged handlers below are attached, so restoring the radio buttons and
            // check boxes does not fire radioButtonChanged or checkBoxChanged.
            ApplySettings(AppSettings.Instance.Take<ScriptHictorySearchSettings>(GetType().Name) ?? ScriptHictorySearchSettings.Default);
            AppSettings.Instance.OnSaveSettings(SaveSettings);

            rbSearchFiltered.CheckedChanged += radioButtonChanged;
            rbDate1.CheckedChanged += radioButtonChanged;
            rbDate2.CheckedChanged += radioButtonChanged;
            rbDate3.CheckedChanged += radioButtonChanged;
            rbDate4.CheckedChanged += radioButtonChanged;
            rbDate5.CheckedChanged += radioButtonChanged;
            rbDateCustom.CheckedChanged += radioButtonChanged;

            cbDateFrom.CheckedChanged += checkBoxChanged;
            cbDateTo.CheckedChanged += checkBoxChanged;
            cbMinSize.CheckedChanged += checkBoxChanged;
            cbMaxSize.CheckedChanged += checkBoxChanged;

            // A single call after all handlers are attached brings the enabled state in line with
            // the restored values.
            UpdateControlsState();
        }


        private ScriptHistorySearchRecipient searchResults;
        private readonly Timer _progressTimer;
        private IContainer components;
        private TabControl tabControl;
        private TabPage tbSearch;
        private ComboBox patternCombo;
        private Label serverLabel;
        private CheckBox cbMatchCase;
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
        private DateTimePicker dateFromPicker;
        private DateTimePicker dateToPicker;
        private GroupBox scopeGroup;
        private Label scopeLabel;
        private RadioButton rbScope1;
        private RadioButton rbScope2;
        private RadioButton rbScope3;
        private RadioButton rbScope4;
        private RadioButton rbScope5;
        private RadioButton rbScope6;
        private ComboBox filePathCombo;
        private Label databaseLabel;
        private Button btDefaultFolder;
        private Button btCancel;
        private TextBox folderInput;
        private Panel modePanel;
        private Panel viewPanel;
        private RadioButton rbSearchAll;
        private RadioButton rbSearchFiltered;
        private RadioButton rbViewList;
        private RadioButton rbViewText;
        private GroupBox limitsGroup;
        private CheckBox cbMinSize;
        private CheckBox cbMaxSize;
        private NumericUpDown minSizeInput;
        private NumericUpDown maxSizeInput;
        private Label intervalLabel;
        private Label limitLabel;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EnsureDisplayed()
        {
            // The use count goes up on every call, including calls that only bring an already open
            // form back to the front.
            FeatureCounters.Instance.Increment(Feature.EditorHistory);

            // At most one instance is kept: any open form of this type is reused, and a new one is
            // built only when none is open.
            var form = Application.OpenForms
                    .Cast<Form>()
                    .FirstOrDefault(f => f is ScriptHistorySearchForm)
                ?? new ScriptHistorySearchForm();
            form.Show();
            form.Activate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void UpdateControlsState()
        {
            // On any other tab, Search stays enabled only while AnyResults() is true. On the
            // search tab it is always enabled.
            var isSearchTab = tabControl.SelectedTab == tbSearch;

            filterGroup.Enabled = rbSearchFiltered.Checked;
            cbDateFrom.Enabled = rbDateCustom.Checked;
            // A date picker needs both the custom range option and its own check box. For example,
            // with rbDateCustom checked and cbDateTo cleared, cbDateTo is still enabled but
            // dateToPicker is disabled.
            dateFromPicker.Enabled = rbDateCustom.Checked && cbDateFrom.Checked;
            cbDateTo.Enabled = rbDateCustom.Checked;
            dateToPicker.Enabled = rbDateCustom.Checked && cbDateTo.Checked;
            minSizeInput.Enabled = cbMinSize.Checked;
            maxSizeInput.Enabled = cbMaxSize.Checked;
            btSearch.Enabled = isSearchTab || AnyResults();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ApplySettings(ScriptHictorySearchSettings settings)
        {
            folderInput.Text = settings.SearchFolder;
            // The recent-pattern arrays are bound directly as DataSource, and BuildSettings later
            // casts them back to string[].
            patternCombo.DataSource = settings.RecentPatterns;
            cbMatchCase.Checked = settings.MatchCase;
            SetSearchMethod(settings.SearchMethod);
            SetTargetFiles(settings.TargetFiles);
            filePathCombo.DataSource = settings.RecentFilePathPatterns;
            SetFilePathMethod(settings.FilePathSearchMethod);
            // The stored date range is a plain number cast to DateRange here, and CombineDateRange
            // turns the controls back into that number when saving.
            SetDateRange((DateRange)settings.DateRange);
            cbMinSize.Checked = settings.MinSizeSpecified;
            // NumericUpDown.Value throws when the stored number is outside the control's
            // Minimum–Maximum range. That failure is handed to RestoreFirstNumericValue, so one bad
            // value does not stop the rest of the settings from loading.
            SafeExecutor.DoAction(() => minSizeInput.Value = settings.MinSize, RestoreFirstNumericValue);
            cbMaxSize.Checked = settings.MaxSizeSpecified;
            // This follows the same rule as the minimum size: an out-of-range stored limit goes to
            // RestoreSecondNumericValue instead of being thrown.
            SafeExecutor.DoAction(() => maxSizeInput.Value = settings.MaxSize, RestoreSecondNumericValue);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public ScriptHictorySearchSettings BuildSettings()
        {
            // A new settings object is filled from the current control values on every call.
            var settings = new ScriptHictorySearchSettings();
            settings.SearchFolder = folderInput.Text;
            settings.RecentPatterns = (string[])patternCombo.DataSource;
            settings.MatchCase = cbMatchCase.Checked;
            settings.SearchMethod = GetSearchMethod();
            settings.RecentFilePathPatterns = (string[])filePathCombo.DataSource;
            settings.TargetFiles = GetTargetFiles();
            settings.FilePathSearchMethod = GetFilePathMethod();
            settings.DateRange = CombineDateRange();
            settings.MinSizeSpecified = cbMinSize.Checked;
            // Convert.ToInt32 rounds a fractional decimal to the nearest even integer, so 2.5
            // becomes 2 and 3.5 becomes 4. A value outside the int range throws OverflowException.
            settings.MinSize = Convert.ToInt32(minSizeInput.Value);
            settings.MaxSizeSpecified = cbMaxSize.Checked;
            settings.MaxSize = Convert.ToInt32(maxSizeInput.Value);
            return settings;
        }
    }
}
