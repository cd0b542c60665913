/*
 * A settings panel for recent and recoverable tabs. The constructor copies each value from the
 * shared SolroFenSettings.Instance into checkboxes and numeric fields, and Save writes them all
 * back. Numeric loads go through SafeExecutor.DoAction, so a stored value the control rejects
 * falls back to that control's Maximum. Three checkboxes drive SetControlsFromCheckboxes, which
 * enables or disables the controls that depend on them; it runs once after loading and again on
 * each change.
 */
using System;
using System.Windows.Forms;
using SolroFen.Settings;
using SolroFen.Utils;

namespace SolroFen.Features.RecentTabs
{
    [SolroFen.Settings.SettingsEditor("Recent Tabs", new string[] { "tab", "document", "recent", "script", "history", "recovery" })]
    [System.ComponentModel.ToolboxItem(false)]
    public partial class SettingsEditor : UserControl, ISettingsEditor
    {
        // True only when auto-recovery is on (which enables the timer checkbox) and the timer box
        // is ticked; this is the same test that enables the interval controls.
        public bool TabsAutorecoveryOnTimerAvailable => _makeRecoveryTimer.Enabled && _makeRecoveryTimer.Checked;

        public SettingsEditor(IServiceProvider serviceProvider)
        {
            InitializeComponent();
            _enableRecentTabs.Checked = SolroFenSettings.Instance.RecentFilesEnabled;

            // Setting Value outside the control's Minimum–Maximum range throws, so the error
            // handler substitutes Maximum.
            SafeExecutor.DoAction(() => _maxUnsavedSessions.Value = SolroFenSettings.Instance.MaxNewUnsavedRecent,
                e => _maxUnsavedSessions.Value = _maxUnsavedSessions.Maximum);

            SafeExecutor.DoAction(() => _maxRecoverableSessions.Value = SolroFenSettings.Instance.MaxSavedRecent,
                e => _maxRecoverableSessions.Value = _maxRecoverableSessions.Maximum);

            _saveTabsOnExit.Checked = SolroFenSettings.Instance.SaveTabsOnExit;
            _enableAutoRecovery.Checked = SolroFenSettings.Instance.EnableTabsAutorecovery;
            _makeRecoveryTimer.Checked = SolroFenSettings.Instance.EnableTabsAutorecoveryTimer;

            SafeExecutor.DoAction(() => _recoveryInterval.Value = SolroFenSettings.Instance.TabsAutorecoveryInterval,
                e => _recoveryInterval.Value = _recoveryInterval.Maximum);

            _saveTabsOnOpen.Checked = SolroFenSettings.Instance.SaveTabsOnDocumentOpen; 
            _saveTabsOnSave.Checked = SolroFenSettings.Instance.SaveTabsOnDocumentSave;
            _saveTabsOnExecute.Checked = SolroFenSettings.Instance.SaveTabsOnExecute;

            SafeExecutor.DoAction(() => _maxSessions.Value = SolroFenSettings.Instance.MaxRobotRecentSessions,
                e => _maxSessions.Value = _maxSessions.Maximum);

            // The handlers are attached only after every value is loaded, so the Checked
            // assignments above do not trigger them.
            _enableRecentTabs.CheckedChanged += (s, e) => SetControlsFromCheckboxes();
            _enableAutoRecovery.CheckedChanged += (s, e) => SetControlsFromCheckboxes();
            _makeRecoveryTimer.CheckedChanged += (s, e) => SetControlsFromCheckboxes();
            // Needed because no handler ran during loading; this applies the initial enabled
            // state.
            SetControlsFromCheckboxes();
        }

        // Nothing to refresh on activation; values are read once, in the constructor.
        public void Activate() { }

        // Every control is written back whether or not it is enabled, so a disabled option keeps
        // the value its control shows.
        public void Save()
        {
            SolroFenSettings.Instance.RecentFilesEnabled = _enableRecentTabs.Checked;
            // Value is a decimal; the cast to int drops any fractional part.
            SolroFenSettings.Instance.MaxNewUnsavedRecent = (int) _maxUnsavedSessions.Value;
            SolroFenSettings.Instance.MaxSavedRecent = (int) _maxRecoverableSessions.Value;
            SolroFenSettings.Instance.SaveTabsOnExit = _saveTabsOnExit.Checked;
            SolroFenSettings.Instance.EnableTabsAutorecovery = _enableAutoRecovery.Checked;
            SolroFenSettings.Instance.EnableTabsAutorecoveryTimer = _makeRecoveryTimer.Checked;
            SolroFenSettings.Instance.TabsAutorecoveryInterval = (int) _recoveryInterval.Value;
            SolroFenSettings.Instance.SaveTabsOnDocumentOpen = _saveTabsOnOpen.Checked;
            SolroFenSettings.Instance.SaveTabsOnDocumentSave = _saveTabsOnSave.Checked;
            SolroFenSettings.Instance.SaveTabsOnExecute = _saveTabsOnExecute.Checked;
            SolroFenSettings.Instance.MaxRobotRecentSessions = (int) _maxSessions.Value;
        }

        void SetControlsFromCheckboxes()
        {
            _maxUnsavedSessionsLabel.Enabled = _maxUnsavedSessions.Enabled = _enableRecentTabs.Checked;
            _maxRecoverableSessionsLabel.Enabled = _maxRecoverableSessions.Enabled = _enableRecentTabs.Checked;
            _makeRecoveryTimer.Enabled = _enableAutoRecovery.Checked;
            _saveTabsOnOpen.Enabled = _enableAutoRecovery.Checked;
            _saveTabsOnSave.Enabled = _enableAutoRecovery.Checked;
            _saveTabsOnExecute.Enabled = _enableAutoRecovery.Checked;
            // Must follow the assignment to _makeRecoveryTimer.Enabled above, because it reads
            // that result. For example, with auto-recovery off and the timer box ticked, the timer
            // box is disabled, so the interval controls are disabled too.
            _recoveryIntervalLabel.Enabled = _makeRecoveryTimer.Enabled && _makeRecoveryTimer.Checked;
            _recoveryInterval.Enabled = _makeRecoveryTimer.Enabled && _makeRecoveryTimer.Checked;
        }
    }
}
