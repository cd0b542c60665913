/*
 * Loads the grid aggregates settings from the shared settings instance into check boxes, radio
 * buttons and numeric fields, and writes them back when Save is called. The constructor builds the
 * controls first, then loads values, so every field exists before it is filled. Unticking the
 * enabled box greys out all the other inputs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using SolroFen.Settings;
using SolroFen.Utils;

namespace SolroFen.Features.GridAggregates
{
    [ToolboxItem(false)]
    [Settings.SettingsEditor("Grid Aggregates", "aggregates")]
    public partial class GridAggregatesSettingsControl : UserControl, Settings.ISettingsEditor
    {
        /// <summary>
        /// The service provider is not used; settings come from the shared SolroFenSettings
        /// instance.
        /// </summary>
        public GridAggregatesSettingsControl(IServiceProvider serviceProvider)
        {
            InitializeComponent();

            Initialize();
        }

        public void Initialize()
        {
            var settings = (GridAggregatesSettings)SolroFenSettings.Instance.GridAggregates;

            cbxEnabled.Checked = settings.Enabled;

            // If the stored mode matches none of the three cases, no radio button is checked, and
            // Save then leaves the mode as it was.
            switch (settings.AutoHideMode)
            {
                case GridAggregatesAutoHideMode.Never: rbAutoHideNever.Checked = true; break;
                case GridAggregatesAutoHideMode.OnlyWhenFloating: rbAutoHideWhenFloating.Checked = true; break;
                case GridAggregatesAutoHideMode.Always: rbAutoHideAlways.Checked = true; break;
            }

            cbxAutoShow.Checked = settings.AutoShow;

            // Setting a NumericUpDown value outside its range throws, so the fallback puts in the
            // minimum rather than the nearest limit. For example, a stored 20,000,000 cells
            // exceeds the 10,000,000 maximum, so the field shows 1.
            SafeExecutor.DoAction(() => { nudMaxCells.Value = Convert.ToInt64(settings.MaxCells); }, ex => { nudMaxCells.Value = nudMaxCells.Minimum; });
            SafeExecutor.DoAction(() => { nudMaxValueSize.Value = Convert.ToInt32(settings.MaxValueSize); }, ex => { nudMaxValueSize.Value = nudMaxValueSize.Minimum; });

            // UpdateUI is called once directly below because this handler only fires on later
            // changes.
            cbxEnabled.CheckedChanged += (e, i) => UpdateUI();

            UpdateUI();
        }

        /// <summary>
        /// A single chained assignment copies the enabled box's state to every dependent control.
        /// </summary>
        void UpdateUI()
        {
            cbxAutoShow.Enabled =

            label6.Enabled =

            label1.Enabled =

            label3.Enabled =

            nudMaxCells.Enabled =

            label4.Enabled =

            nudMaxValueSize.Enabled =

            label5.Enabled =

            rbAutoHideWhenFloating.Enabled =

            rbAutoHideAlways.Enabled =

            rbAutoHideNever.Enabled =

            cbxEnabled.Checked;
        }

        public void Activate()
        {
        }

        public void Save()
        {
            var settings = (GridAggregatesSettings)SolroFenSettings.Instance.GridAggregates;

            settings.Enabled = cbxEnabled.Checked;

            // The radio buttons share one container, so at most one is checked and at most one of
            // these assignments runs.
            if (rbAutoHideNever.Checked) settings.AutoHideMode = GridAggregatesAutoHideMode.Never;
            if (rbAutoHideWhenFloating.Checked) settings.AutoHideMode = GridAggregatesAutoHideMode.OnlyWhenFloating;
            if (rbAutoHideAlways.Checked) settings.AutoHideMode = GridAggregatesAutoHideMode.Always;

            settings.AutoShow = cbxAutoShow.Checked;

            // The field ranges of 1 to 10,000,000 and 1 to 10,240,000 both fit these integer
            // types, so the conversions cannot overflow.
            settings.MaxCells = Convert.ToInt64(nudMaxCells.Value);
            settings.MaxValueSize = Convert.ToInt32(nudMaxValueSize.Value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);
        }
    }
}
