/*
 * Edits the list of preferred connection settings. BInit copies the stored settings into
 * ConnectionEditModel objects and makes that list the data source of bindingSource. The grid and
 * the detail controls all follow bindingSource's current item, and the toolbar actions add, clone,
 * copy, paste and reorder entries through that same BindingSource. UpdateButtons keeps the detail
 * panel and the buttons in step with the selection. PersistState saves and restores the selected
 * row as a position number.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Common.Features;
using SolroFen.Connections;
using SolroFen.Security;
using SolroFen.Services.Licensing;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Settings;
using SolroFen.Settings.Connections;
using SolroFen.Utils;

namespace SolroFen.Features.PreferredConnections
{
    [SettingsEditor("List", new[] { "preferred", "connection", "color", "alias", "server", "database", "startup", "alert", "important" }, ParentEditorType = typeof(PreferredConnectionsSettingsEditor))]
    [ToolboxItem(false)]
    public partial class ItemsEditor : UserControl, ISettingsEditor, ISupportPersistState
    {
        // Data source of bindingSource, so items added or swapped through bindingSource change
        // this list.
        private IList<ConnectionEditModel> settings;
        private IContainer components;
        private DataGridView connectionsGrid;
        private Panel gridPanel;
        private BindingNavigator bindingNavigator;
        private ToolStripButton addButton;
        private ToolStripButton deleteButton;
        private Label descriptionLabel;
        private TextBox descriptionTextBox;
        private Label serverLabel;
        private TextBox serverTextBox;
        private BindingSource bindingSource;
        private Panel colorPanel;
        private Button colorButton;
        private ComboBox databaseComboBox;
        private Label databaseLabel;
        private CheckBox importantCheckBox;
        private GroupBox importantGroupBox;
        private NumericUpDown numImportantDuration;
        private Label importantDurationLabel;
        private Button editConnectionButton;
        private PictureBox connectionPictureBox;
        private Label nameLabel;
        private TextBox nameTextBox;
        private Button chooseConnectionButton;
        private PictureBox warningPictureBox;
        private Label warningLabel;
        private Label infoLabel;
        private Button resetConnectionButton;
        private PictureBox serverPictureBox;
        private GroupBox alertGroupBox;
        private CheckBox showAlertCheckBox;
        private CheckBox startupCheckBox;
        private Panel detailsPanel;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton duplicateButton;
        private ToolStripButton copyButton;
        private ToolStripButton pasteButton;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton moveUpButton;
        private ToolStripButton moveDownButton;
        private GroupBox highlightGroupBox;
        private RadioButton highlightStatusBarRadioButton;
        private RadioButton highlightTabRadioButton;
        private RadioButton highlightNoneRadioButton;
        private TextBox alertTextBox;
        private Label alertLabel;
        private Label freeEditionLabel;
        private Label hintLabel;
        private LinkLabel hintLinkLabel;
        private DataGridViewTextBoxColumn nameColumn;
        private DataGridViewTextBoxColumn serverColumn;
        private DataGridViewTextBoxColumn descriptionColumn;
        private Button resetColorButton;
        private Label aliasLabel;
        private TextBox aliasTextBox;

        // The selected row position as invariant-culture text, for example "2" when the third row
        // is current, or an empty string when nothing is current (position -1).
        public string PersistState
        {
            get
            {
                return bindingSource.Position == -1
                    ? string.Empty
                    : bindingSource.Position.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                // An empty value means no position was saved, so the position is left as it is;
                // any other text must parse as an integer, or Convert.ToInt32 throws.
                if (!string.IsNullOrEmpty(value))
                {
                    var position = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                    bindingSource.Position = position;
                }
            }
        }

        // InitializeComponent must run first because BInit binds to and subscribes on the controls
        // it creates.
        public ItemsEditor(IServiceProvider serviceProvider)
        {
            InitializeComponent();
            BInit(serviceProvider);
        }

        private void BInit(IServiceProvider serviceProvider)
        {
            // Each stored preferred connection is wrapped in an edit model, and the controls bind
            // to these wrappers.
            settings = SolroFenSettings.Instance.PreferredConnections.Select(it => new ConnectionEditModel(it)).ToList();
            // The handler is attached before DataSource is assigned, so it is already in place
            // when the list's first item becomes current.
            bindingSource.CurrentChanged += OnBindingSourceCurrentChanged;
            bindingSource.DataSource = settings;
            freeEditionLabel.Text = Constants.FreeReloadedEditionText;
            // The free-edition label is shown only when the license check for preferred
            // connections fails.
            freeEditionLabel.Visible = !LicenseController.Instance.Check(Feature.PreferredConnections);
            addButton.Click += OnAddButtonClick;
            duplicateButton.Click += OnDuplicateButtonClick;
            copyButton.Click += OnCopyButtonClick;
            pasteButton.Click += OnPasteButtonClick;
            moveUpButton.Click += OnMoveUpButtonClick;
            moveDownButton.Click += OnMoveDownButtonClick;
            colorButton.Click += OnColorButtonClick;
            resetColorButton.Click += OnResetColorButtonClick;
            // DataSourceUpdateMode.Never makes this binding display-only: the panel shows Color
            // but never writes it back, and the colour buttons change it instead. The other Never
            // bindings below work the same way for flags the user cannot edit directly.
            colorPanel.DataBindings.Add("BackColor", bindingSource, "Color", false, DataSourceUpdateMode.Never);
            aliasTextBox.DataBindings.Add("Text", bindingSource, "Alias");
            serverTextBox.DataBindings.Add("Text", bindingSource, "Server");
            databaseComboBox.DataBindings.Add("Text", bindingSource, "Database");
            databaseComboBox.SelectedIndexChanged += OnDatabaseSelectedIndexChanged;
            descriptionTextBox.DataBindings.Add("Text", bindingSource, "Description");
            alertTextBox.DataBindings.Add("Text", bindingSource, "AlertText");
            warningPictureBox.DataBindings.Add("Visible", bindingSource, "ShowWarning", false, DataSourceUpdateMode.Never);
            chooseConnectionButton.Click += OnChooseConnectionButtonClick;
            showAlertCheckBox.DataBindings.Add("Checked", bindingSource, "ShowAlert");
            startupCheckBox.DataBindings.Add("Checked", bindingSource, "ConnectOnStartup");
            // OnPropertyChanged writes IsImportant as soon as the box is toggled, rather than on
            // validation, so controls bound to IsImportant, like the group box below, can react at
            // once.
            importantCheckBox.DataBindings.Add("Checked", bindingSource, "IsImportant", false, DataSourceUpdateMode.OnPropertyChanged);
            importantGroupBox.DataBindings.Add("Enabled", bindingSource, "IsImportant", false, DataSourceUpdateMode.Never);
            nameTextBox.DataBindings.Add("Text", bindingSource, "Name");
            nameTextBox.DataBindings.Add("ReadOnly", bindingSource, "HasConnection", false, DataSourceUpdateMode.Never);
            nameTextBox.DataBindings.Add("Visible", bindingSource, "ShowName", false, DataSourceUpdateMode.Never);
            numImportantDuration.DataBindings.Add("Value", bindingSource, "ImportantHighlightMinutes");
            connectionPictureBox.DataBindings.Add("Visible", bindingSource, "HasConnection", false, DataSourceUpdateMode.Never);
            editConnectionButton.Click += OnEditConnectionButtonClick;
            serverPictureBox.DataBindings.Add("Visible", bindingSource, "ShowName", false, DataSourceUpdateMode.Never);
            resetConnectionButton.Click += OnResetConnectionButtonClick;
            // Each radio button binds its Checked state to its own boolean property on the model.
            highlightNoneRadioButton.DataBindings.Add("Checked", bindingSource, "HighlightNone");
            highlightTabRadioButton.DataBindings.Add("Checked", bindingSource, "HighlightTab");
            highlightStatusBarRadioButton.DataBindings.Add("Checked", bindingSource, "HighlightStatusBar");
            // The pattern matches numbers with optional leading dashes and an optional comma or
            // dot fraction, for example "-10" or "1,5"; matches are passed to CopyLinkToClipboard.
            LinkLabelExtensions.ManageLinks(hintLinkLabel, new Regex(@"(-+)?\d+([,.]\d+)?"), LinkLabelExtensions.CopyLinkToClipboard);
            UpdateButtons();
        }

        // Example with three items: at position 2, Move Up is enabled and Move Down is disabled (2
        // < 2 is false); at position 0 the reverse holds. With no current item, the details are
        // hidden and all four buttons are disabled.
        private void UpdateButtons()
        {
            var hasCurrent = bindingSource.Current != null;
            detailsPanel.Visible = hasCurrent;
            copyButton.Enabled = hasCurrent;
            duplicateButton.Enabled = hasCurrent;
            moveUpButton.Enabled = bindingSource.Current != null && bindingSource.Position > 0;
            moveDownButton.Enabled = bindingSource.Current != null && bindingSource.Position < bindingSource.Count - 1;
        }

        private void AddConnection()
        {
            UIConnectionInfo uiConnectionInfo = null;
            // The connection is added only when the prompt returns true; the ref argument carries
            // back the chosen connection info.
            if (ConnectionsUtils.PromptConnection(ref uiConnectionInfo))
            {
                // Add returns the new item's index, and setting Position to it makes the new entry
                // current.
                bindingSource.Position = bindingSource.Add(new ConnectionEditModel { ConnectionInfo = uiConnectionInfo });
            }
        }

        private void CloneCurrent()
        {
            var currentItem = (ConnectionEditModel) bindingSource.Current;

            if (currentItem != null)
            {
                // The new model is built from a clone of the current item's settings rather than
                // the same instance.
                var newbie = new ConnectionEditModel((ConnectionSetting) currentItem.ConnectionSettings.Clone());

                // The copy is appended at the end of the list, not placed next to the source item.
                bindingSource.Add(newbie);

                // The grid row bound to the new model becomes the current cell, which moves
                // bindingSource to it. First throws if no row is bound to that model.
                // ClearSelection then removes the highlight but leaves the current cell in place.
                connectionsGrid.CurrentCell = connectionsGrid.Rows.Cast<DataGridViewRow>().First(it => it.DataBoundItem == newbie).Cells[0];
                connectionsGrid.ClearSelection();
            }
        }

        private void CopyToClipboard()
        {
            var currentItem = (ConnectionEditModel) bindingSource.Current;

            if (currentItem != null)
            {
                // Writes the settings as XML, the same form PasteFromClipboard reads back.
                Clipboard.SetText(XmlUtils.Serialize(currentItem.ConnectionSettings));

                TipsController.Instance.PlaceTip(Constants.ConnectionCopiedText, TipKind.Info, Tip.ShowForFiveSeconds);
            }
        }

        private void PasteFromClipboard()
        {
            // Pasting needs an existing current item, so with an empty list this does nothing.
            if (bindingSource.Current == null)
            {
                return;
            }

            ConnectionEditModel newbie = null;
            // Any failure to read or deserialize the clipboard text shows an error tip and leaves
            // newbie null, so nothing is added.
            try
            {
                newbie = new ConnectionEditModel(XmlUtils.Deserialize<ConnectionSetting>(Clipboard.GetText()));
            }
            catch
            {
                TipsController.Instance.PlaceTip(Constants.ClipboardCouldNotBeReadText, TipKind.Error, Tip.ShowForFiveSeconds);
            }

            if (newbie != null)
            {
                // As in CloneCurrent, the pasted entry is appended at the end and then selected
                // through the grid.
                bindingSource.Add(newbie);

                connectionsGrid.CurrentCell = connectionsGrid.Rows.Cast<DataGridViewRow>().First(it => it.DataBoundItem == newbie).Cells[0];
                connectionsGrid.ClearSelection();
            }
        }

        private void MoveUp()
        {
            // Same condition that enables moveUpButton. Example: at position 2, items 1 and 2 swap
            // through the indexer and the position moves to 1, so the moved item stays selected.
            if (bindingSource.Current != null && bindingSource.Position > 0)
            {
                var currentPosition = bindingSource.Position;
                var currentItem = bindingSource[currentPosition];
                var upItem = bindingSource[currentPosition - 1];

                bindingSource[currentPosition] = upItem;
                bindingSource[currentPosition - 1] = currentItem;
                bindingSource.Position = currentPosition - 1;
            }
        }
    }
}
