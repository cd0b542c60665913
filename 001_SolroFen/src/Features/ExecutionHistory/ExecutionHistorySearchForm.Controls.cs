/*
 * Builds and runs the execution history search form. The constructor wires every control's handler
 * and loads the search kept under one settings key, and EnsureDisplayed shows a single instance in
 * front. A search reads the form into a settings object, keeps it, and hands it to the background
 * worker. The worker's callback restores the run button's caption and either shows the error or
 * adds a new tab listing the findings. SearchPatterns_Changed keeps only the inputs that apply
 * editable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Settings;
using SolroFen.Ssms.Editor;
using SolroFen.Utils;

namespace SolroFen.Features.ExecutionHistory
{
    /// <summary>
    /// The part of the search form that neither other part holds: the start, the search and its
    /// result tabs. The Designer's date
    /// options follow the order of the range types the form reads (the captions "Today" and
    /// "Yesterday" stand where the code reads the last hour and the last day); its user filter
    /// box is the folder searched, set by its button and reset to the default folder by "X".
    /// </summary>
    public partial class ExecutionHistorySearchForm
    {
        /// <summary>
        /// Key under which the search is kept between sessions; when nothing is kept, a fresh
        /// settings object is used, with the default folder and Contains matching for the query
        /// text.
        /// </summary>
        private const string SettingsKey = "ExecutionHistorySearch";

        /// <summary>
        /// The single form; EnsureDisplayed makes a new one only when none exists yet or the last
        /// one was disposed.
        /// </summary>
        private static ExecutionHistorySearchForm _instance;

        /// <summary>
        /// The run button's caption from InitializeComponent, saved so the search callback can
        /// restore it whatever the button shows while the search runs.
        /// </summary>
        private readonly string _searchCaption;
        /// <summary>
        /// Numbers the result tabs and only grows, so tabs read "Search 1 (n)", "Search 2 (n)" and
        /// so on for the life of the form.
        /// </summary>
        private int _searches;

        private IContainer components;

        private ExecutionHistorySearchForm()
        {
            InitializeComponent();
            _searchCaption = buttonRunSearch.Text;
            // Lets the form's KeyDown handler see keys before the focused control does.
            KeyPreview = true;

            KeyDown += ExecutionHistorySearchForm_KeyDown;
            Closing += ExecutionHistorySearchForm_Closing;
            VisibleChanged += ExecutionHistorySearchForm_VisibleChanged;
            tabControl.Selected += tabControl_Selected;
            tabControl.MouseClick += tabControl_MouseClick;
            buttonRunSearch.Click += buttonRunSearch_Click;
            // Handlers of one event run in the order they were added, so the search is started
            // before the progress display handler runs.
            buttonRunSearch.Click += buttonRunSearch_ShowProgress;
            buttonSetUserFilter.Click += buttonSetUserFilter_Click;
            buttonClearUserFilter.Click += buttonClearUserFilter_Click;
            buttonClosePane.Click += (sender, e) => Close();
            checkMatchCase.CheckedChanged += checkMatchCase_CheckedChanged;
            foreach (var radio in new[] { radioQueryTextAny, radioQueryTextContains, radioQueryTextExact, radioServerAny, radioServerContains, radioServerExact })
                radio.CheckedChanged += matchMode_CheckedChanged;
            // Both date check boxes and every radio button of the date group share one click
            // handler; Concat<ButtonBase> joins the two sequences under their common base class.
            foreach (var option in new CheckBox[] { checkDateFrom, checkDateTo }.Concat<ButtonBase>(groupBox2.Controls.OfType<RadioButton>()))
                option.Click += dateRangeOption_Click;
            checkExecMoreThan.CheckedChanged += checkExecMoreThan_CheckedChanged;
            checkExecLessThan.CheckedChanged += checkExecLessThan_CheckedChanged;
            numericUpDownExecutionTime.ValueChanged += executionTime_ValueChanged;
            numericUpDownExecutionTimeMax.ValueChanged += executionTime_ValueChanged;

            ApplySettings(AppSettings.Instance.Take(SettingsKey, new ExecutionHistorySearchSettings()));
        }

        /// <summary>
        /// Shows the one search form (closing only hides it) in front.
        /// </summary>
        public static void EnsureDisplayed()
        {
            // A disposed form is replaced; Show and Activate then bring up the new or hidden form
            // in front.
            if (_instance == null || _instance.IsDisposed)
                _instance = new ExecutionHistorySearchForm();

            _instance.Show();
            _instance.Activate();
        }

        /// <summary>
        /// Searches with what the form shows, keeps it for the next session and lists the findings
        /// on a tab of their own.
        /// </summary>
        private void SearchPlans()
        {
            var settings = BuildSettings();
            SaveSettings();
            // The worker ignores a call while another search runs, and in that case this callback
            // does not run for this click.
            ExecutionHistorySearchWorker.Search(settings, (findings, error) =>
            {
                buttonRunSearch.Text = _searchCaption;
                if (error != null)
                    MessageBox.Show(this, error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    ShowFindings(findings);
            });
        }

        /// <summary>
        /// Takes the search kept from the last session back into the form and runs it.
        /// </summary>
        private void GetSettingsAndSearch()
        {
            ApplySettings(AppSettings.Instance.Take(SettingsKey, new ExecutionHistorySearchSettings()));
            SearchPlans();
        }

        private void ShowFindings(IList<ExecutionHistoryFinding> findings)
        {
            var list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            list.Columns.Add("Completed", 130);
            list.Columns.Add("Server", 150);
            list.Columns.Add("Duration, sec", 80);
            list.Columns.Add("Script", 400);
            foreach (var finding in findings)
            {
                // Each row shows the script's first non-blank line, trimmed, or nothing for an
                // all-blank script; the file path goes in the Tag for double-click opening and in
                // the tooltip.
                list.Items.Add(new ListViewItem(new[]
                {
                    finding.Time.ToString("g"), finding.Cluster, finding.Seconds.ToString("0.###"),
                    finding.Script.Split('\n').FirstOrDefault(it => it.Trim().Length > 0)?.Trim() ?? string.Empty
                }) { Tag = finding.FilePath, ToolTipText = finding.FilePath });
            }
            list.DoubleClick += (sender, e) => list.SelectedItems.Cast<ListViewItem>().ToList()
                .ForEach(it => EditorService.OpenDocument((string)it.Tag, null));

            // Incremented before use: with 3 findings, the second search's tab reads "Search 2
            // (3)".
            var page = new TabPage(string.Format("Search {0} ({1})", ++_searches, findings.Count));
            page.Controls.Add(list);
            tabControl.TabPages.Add(page);
            tabControl.SelectedTab = page;
        }

        /// <summary>
        /// Only the options that apply are enabled.
        /// </summary>
        private void SearchPatterns_Changed()
        {
            // The text boxes and Match Case count only for a match mode other than Any; each date
            // picker counts only when the custom range is chosen and its own check box is ticked.
            comboQueryText.Enabled = checkMatchCase.Enabled = !radioQueryTextAny.Checked;
            comboServer.Enabled = !radioServerAny.Checked;
            checkDateFrom.Enabled = checkDateTo.Enabled = radioDateRangeCustom.Checked;
            datePickerStart.Enabled = radioDateRangeCustom.Checked && checkDateFrom.Checked;
            datePickerEnd.Enabled = radioDateRangeCustom.Checked && checkDateTo.Checked;
            numericUpDownExecutionTime.Enabled = checkExecMoreThan.Checked;
            numericUpDownExecutionTimeMax.Enabled = checkExecLessThan.Checked;
        }

        private ContextMenuStrip GetTabContextMenu(int tabIndex)
        {
            return BuildExampleMenu(tabIndex);
        }

        /// <summary>
        /// The nested conditions prefer Exact over Contains over Any, so no checked radio reads as
        /// Any. Durations are cut to whole numbers, and the worker keeps only runs strictly between
        /// the bounds: with a minimum of 2000, a 2-second run is left out.
        /// </summary>
        private ExecutionHistorySearchSettings BuildSettings()
        {
            return new ExecutionHistorySearchSettings
            {
                Folder = userFilterText.Text,
                Text = comboQueryText.Text,
                MatchCase = checkMatchCase.Checked,
                TextMatch = radioQueryTextExact.Checked ? TextMatch.Exact : radioQueryTextContains.Checked ? TextMatch.Contains : TextMatch.Any,
                Server = comboServer.Text,
                ServerMatch = radioServerExact.Checked ? TextMatch.Exact : radioServerContains.Checked ? TextMatch.Contains : TextMatch.Any,
                DateRange = ReadDateRange(),
                MinDurationSpecified = checkExecMoreThan.Checked,
                MinDuration = (int)numericUpDownExecutionTime.Value,
                MaxDurationSpecified = checkExecLessThan.Checked,
                MaxDuration = (int)numericUpDownExecutionTimeMax.Value
            };
        }

        private void ApplySettings(ExecutionHistorySearchSettings settings)
        {
            userFilterText.Text = settings.Folder;
            comboQueryText.Text = settings.Text;
            checkMatchCase.Checked = settings.MatchCase;
            (settings.TextMatch == TextMatch.Exact ? radioQueryTextExact : settings.TextMatch == TextMatch.Contains ? radioQueryTextContains : radioQueryTextAny).Checked = true;
            comboServer.Text = settings.Server;
            (settings.ServerMatch == TextMatch.Exact ? radioServerExact : settings.ServerMatch == TextMatch.Contains ? radioServerContains : radioServerAny).Checked = true;
            // A kept search without a date range gets the default range.
            ApplyDateRange(settings.DateRange ?? new Data.DateRange());
            checkExecMoreThan.Checked = settings.MinDurationSpecified;
            checkExecLessThan.Checked = settings.MaxDurationSpecified;
            // A kept value outside the box's bounds leaves the box as it is.
            SafeExecutor.DoAction(() => numericUpDownExecutionTime.Value = settings.MinDuration, MinDurationNotApplied);
            SafeExecutor.DoAction(() => numericUpDownExecutionTimeMax.Value = settings.MaxDuration, MaxDurationNotApplied);
            // Called last so the enabled state follows the values just loaded.
            SearchPatterns_Changed();
        }
    }
}
