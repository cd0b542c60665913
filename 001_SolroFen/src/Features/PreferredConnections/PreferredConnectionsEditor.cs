/*
 * Loads the preferred connections from the settings singleton into a list of edit models, one per
 * stored connection, and puts that list behind a binding source. The grid columns and the detail
 * controls all bind to that same source, so they show whichever model is current. Never bindings
 * only push model values into controls. OnValidation bindings write back when a control validates,
 * and OnPropertyChanged writes back at once. Button, drop-down and selection handlers are hooked
 * here, and the button state is set last.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using SolroFen.Common.Features;
using SolroFen.Services.Licensing;
using SolroFen.Settings;
using SolroFen.Utils;
using SolroFen.Utils.Controls;


namespace SolroFen.Features.PreferredConnections
{
	public partial class PreferredConnectionsEditor : UserControl, ISettingsEditor, ISupportPersistState
	{
        private void InitView()
        {
            // Update data source
            dataSource = SolroFenSettings.Instance.PreferredConnections.Select(c => new ConnectionEditModel(c)).ToList();

            modelBindingSource.DataSource = dataSource;
            // Raised when the current model changes; every detail binding below reads from this
            // source, so the whole panel follows the selected row.
            modelBindingSource.CurrentChanged += modelBindingSource_CurrentChanged;

            // Bind columns
            col_name.DataPropertyName = ExpressionExtensions<ConnectionEditModel>.GetName(c => c.ServerDisplayName);
            col_title.DataPropertyName = ExpressionExtensions<ConnectionEditModel>.GetName(c => c.DatabaseName);
            col_username.DataPropertyName = ExpressionExtensions<ConnectionEditModel>.GetName(c => c.UserName);

            // One-way: the properties panel is shown or hidden from the model's HasConnection
            // value, and the panel never writes back.
            BindingHelper<ConnectionEditModel>.Bind(pnConnectionProperties, c => c.Visible, modelBindingSource, c => c.HasConnection, DataSourceUpdateMode.Never);

            BindingHelper<ConnectionEditModel>.Bind(txtServerName, c => c.Text, modelBindingSource, c => c.ServerName, DataSourceUpdateMode.OnValidation);
            BindingHelper<ConnectionEditModel>.Bind(txtConnectionName, c => c.Text, modelBindingSource, c => c.ServerDisplayName, DataSourceUpdateMode.OnValidation);

            BindingHelper<ConnectionEditModel>.Bind(txtDatabaseName, c => c.Text, modelBindingSource, c => c.DatabaseName, DataSourceUpdateMode.OnValidation);
            txtDatabaseName.DropDown += txtDatabaseName_DropDown;

            BindingHelper<ConnectionEditModel>.Bind(TxtUserName, c => c.Text, modelBindingSource, c => c.UserName, DataSourceUpdateMode.OnValidation);
            BindingHelper<ConnectionEditModel>.Bind(TxtAdditionalParameters, c => c.Text, modelBindingSource, c => c.AdditionalParameters, DataSourceUpdateMode.OnValidation);

            // The colour swatch is display-only; the colour is changed through the button's click
            // handler, not through the binding.
            BindingHelper<ConnectionEditModel>.Bind(picConnectionColor, c => c.BackColor, modelBindingSource, c => c.ConnectionColor, DataSourceUpdateMode.Never);
            btnConnectionColor.Click += btnConnectionColor_Click;

            BindingHelper<ConnectionEditModel>.Bind(cbOpenOnStartup, c => c.Checked, modelBindingSource, c => c.ConnectObjectExplorerAtStartup, DataSourceUpdateMode.OnValidation);
            BindingHelper<ConnectionEditModel>.Bind(cbOpenQueryWindowOnStartup, c => c.Checked, modelBindingSource, c => c.OpenQueryWindowAtStartup, DataSourceUpdateMode.OnValidation);

            // Writes AlertEnabled as soon as the box is toggled rather than when it loses focus,
            // so the group bound to the same property on the next line can follow it without
            // waiting.
            BindingHelper<ConnectionEditModel>.Bind(checkboxAlertEnabled, c => c.Checked, modelBindingSource, c => c.AlertEnabled, DataSourceUpdateMode.OnPropertyChanged);
            BindingHelper<ConnectionEditModel>.Bind(grpAlertDetails, c => c.Enabled, modelBindingSource, c => c.AlertEnabled, DataSourceUpdateMode.Never);
            BindingHelper<ConnectionEditModel>.Bind(txtAlertPreview, c => c.Text, modelBindingSource, c => c.AlertTip, DataSourceUpdateMode.OnValidation);
            // The preview takes its text colours from the same AlertColor and AlertBackgroundColor
            // properties as the swatches below, so both reflect one model value.
            BindingHelper<ConnectionEditModel>.Bind(txtAlertPreview, c => c.ForeColor, modelBindingSource, c => c.AlertColor, DataSourceUpdateMode.Never);
            BindingHelper<ConnectionEditModel>.Bind(txtAlertPreview, c => c.BackColor, modelBindingSource, c => c.AlertBackgroundColor, DataSourceUpdateMode.Never);
            BindingHelper<ConnectionEditModel>.Bind(numMatchWidth, c => c.Value, modelBindingSource, c => c.AlertWidth, DataSourceUpdateMode.OnValidation);

            BindingHelper<ConnectionEditModel>.Bind(picAlertTextColor, c => c.BackColor, modelBindingSource, c => c.AlertColor, DataSourceUpdateMode.Never);
            btnAlertTextColor.Click += btnAlertTextColor_Click;
            BindingHelper<ConnectionEditModel>.Bind(picAlertBackground, c => c.BackColor, modelBindingSource, c => c.AlertBackgroundColor, DataSourceUpdateMode.Never);
            btnAlertBackground.Click += btnAlertBackground_Click;

            // Each of the three radio buttons binds to its own boolean model property rather than
            // to one shared value.
            BindingHelper<ConnectionEditModel>.Bind(radioExcutionGuardOn, c => c.Checked, modelBindingSource, c => c.ExecutionGuardOn, DataSourceUpdateMode.OnValidation);
            BindingHelper<ConnectionEditModel>.Bind(radioExcutionGuardOff, c => c.Checked, modelBindingSource, c => c.ExecutionGuardOff, DataSourceUpdateMode.OnValidation);
            BindingHelper<ConnectionEditModel>.Bind(radioExcutionGuardByDefault, c => c.Checked, modelBindingSource, c => c.ExecutionGuardByDefault, DataSourceUpdateMode.OnValidation);

            lblLicenseInfo.Text = "";
            // The licence label is shown only when licensing reports the PreferredConnections
            // feature as not enabled.
            lblLicenseInfo.Visible = !LicenseController.Instance.IsFeatureEnabled(Feature.PreferredConnections);

            btnAddConnection.Click += btnAddConnection_Click;
            btnDeleteConnection.Click += btnDeleteConnection_Click;
            btnMoveUp.Click += btnMoveUp_Click;
            btnMoveDown.Click += btnMoveDown_Click;

            btnImport.Click += btnImport_Click;
            btnExport.Click += btnExport_Click;

            LinkLabelExtensions.ManageLinks(lnkInfo, new Regex(""), LinkLabelExtensions.CopyLinkToClipboard);

            // Runs after the list is bound and the handlers are attached, so the button state
            // reflects the loaded connections.
            UpdateButtonsState();
        }
    }
}
