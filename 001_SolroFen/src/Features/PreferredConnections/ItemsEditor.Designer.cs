using System;
using System.Drawing;
using System.Windows.Forms;
using SolroFen.Connections;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Settings;
using SolroFen.Ssms.Editor;

namespace SolroFen.Features.PreferredConnections
{
    /// <summary>
    /// The list's layout and the handlers its controls raise: the entries in a grid with a tool
    /// bar on the left, the current entry's details on the right.
    /// </summary>
    public partial class ItemsEditor : UserControl, ISettingsEditor, ISupportPersistState
    {
        private ComboBox cmbQuickChoose;
        private Button testConnectionButton;

        private BindingSource _connectionBindingSource
        {
            get { return bindingSource; }
        }

        private System.Collections.Generic.IList<ConnectionEditModel> _connections
        {
            get { return settings; }
        }

        private ConnectionEditModel Current
        {
            get { return (ConnectionEditModel)bindingSource.Current; }
        }

        private void OnBindingSourceCurrentChanged(object sender, EventArgs e)
        {
            UpdateButtons();
            if (Current != null)
                InitQuickChooseButton();
        }

        private void OnAddButtonClick(object sender, EventArgs e)
        {
            AddConnection();
            UpdateButtons();
        }

        private void OnDuplicateButtonClick(object sender, EventArgs e)
        {
            CloneCurrent();
        }

        private void OnCopyButtonClick(object sender, EventArgs e)
        {
            CopyToClipboard();
        }

        private void OnPasteButtonClick(object sender, EventArgs e)
        {
            PasteFromClipboard();
        }

        private void OnMoveUpButtonClick(object sender, EventArgs e)
        {
            MoveUp();
        }

        private void OnMoveDownButtonClick(object sender, EventArgs e)
        {
            MoveCurrentDown();
        }

        private void OnColorButtonClick(object sender, EventArgs e)
        {
            PickConnectionColor();
        }

        private void OnResetColorButtonClick(object sender, EventArgs e)
        {
            Current.ConnectionColor = Color.Empty;
        }

        /// <summary>
        /// A database picked from the list is written to the entry at once.
        /// </summary>
        private void OnDatabaseSelectedIndexChanged(object sender, EventArgs e)
        {
            if (databaseComboBox.SelectedIndex >= 0)
                databaseComboBox.DataBindings["Text"].WriteValue();
        }

        /// <summary>
        /// Takes the connection of the active query window; without a connected window the
        /// connection dialog opens.
        /// </summary>
        private void OnChooseConnectionButtonClick(object sender, EventArgs e)
        {
            var editor = EditorObject.Create();
            if (editor != null && editor.SingleConnection)
                Current.SetFrom(editor.Connection.Copy());
            else
                PickConnection();
        }

        private void OnEditConnectionButtonClick(object sender, EventArgs e)
        {
            PickConnection();
        }

        /// <summary>
        /// Makes the entry server-level: it then matches every database of the server.
        /// </summary>
        private void OnResetConnectionButtonClick(object sender, EventArgs e)
        {
            Current.Database = string.Empty;
        }

        private void OnQuickColorChosen(object sender, EventArgs e)
        {
            if (cmbQuickChoose.SelectedItem != null)
                Current.ConnectionColor = ColorTranslator.FromHtml((string)cmbQuickChoose.SelectedItem);
        }

        /// <summary>
        /// Lists the databases of the entry's server; a failure (no server to reach) is shown as a
        /// tip and leaves the list empty.
        /// </summary>
        private void OnDatabasesDropDown(object sender, EventArgs e)
        {
            databaseComboBox.Items.Clear();
            try
            {
                using (var connection = Current.ToConnectionInfo().GetServerOnlyConnection().CreateDbConnection())
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandText = "SELECT name FROM sys.databases ORDER BY name";
                        using (var reader = command.ExecuteReader())
                        {
                            while (reader.Read())
                                databaseComboBox.Items.Add(reader.GetString(0));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TipsController.Instance.PlaceTip("The databases could not be listed: " + ex.Message, TipKind.Error, Tip.ShowForFiveSeconds);
            }
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            bindingSource = new BindingSource(components);
            connectionsGrid = new DataGridView
            {
                Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true, AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, MultiSelect = false, RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, DataSource = bindingSource
            };
            nameColumn = new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "Connection", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill };
            serverColumn = new DataGridViewTextBoxColumn { DataPropertyName = "Server", HeaderText = "Server", Width = 90 };
            descriptionColumn = new DataGridViewTextBoxColumn { DataPropertyName = "Description", HeaderText = "Description", Width = 120 };
            connectionsGrid.Columns.AddRange(nameColumn, serverColumn, descriptionColumn);

            addButton = new ToolStripButton("Add");
            deleteButton = new ToolStripButton("Delete");
            toolStripSeparator1 = new ToolStripSeparator();
            duplicateButton = new ToolStripButton("Duplicate");
            copyButton = new ToolStripButton("Copy");
            pasteButton = new ToolStripButton("Paste");
            toolStripSeparator2 = new ToolStripSeparator();
            moveUpButton = new ToolStripButton("Up");
            moveDownButton = new ToolStripButton("Down");
            bindingNavigator = new BindingNavigator(components)
            {
                BindingSource = bindingSource, AddNewItem = null, DeleteItem = deleteButton, Dock = DockStyle.Top
            };
            bindingNavigator.Items.Clear();
            bindingNavigator.Items.AddRange(new ToolStripItem[]
            {
                addButton, deleteButton, toolStripSeparator1, duplicateButton, copyButton, pasteButton, toolStripSeparator2, moveUpButton, moveDownButton
            });
            gridPanel = new Panel { Dock = DockStyle.Left, Width = 330 };
            gridPanel.Controls.Add(connectionsGrid);
            gridPanel.Controls.Add(bindingNavigator);

            connectionPictureBox = new PictureBox { Size = new Size(16, 16), Image = SystemIcons.Information.ToBitmap(), SizeMode = PictureBoxSizeMode.StretchImage };
            nameLabel = new Label { Text = "Connection:", AutoSize = true };
            nameTextBox = new TextBox { Width = 260 };
            editConnectionButton = new Button { Text = "Edit...", AutoSize = true };
            chooseConnectionButton = new Button { Text = "From window", AutoSize = true };
            testConnectionButton = new Button { Text = "Test", AutoSize = true };
            serverPictureBox = new PictureBox { Size = new Size(16, 16), Image = SystemIcons.Application.ToBitmap(), SizeMode = PictureBoxSizeMode.StretchImage };
            serverLabel = new Label { Text = "Server:", AutoSize = true };
            serverTextBox = new TextBox { Width = 200 };
            databaseLabel = new Label { Text = "Database:", AutoSize = true };
            databaseComboBox = new ComboBox { Width = 200 };
            resetConnectionButton = new Button { Text = "Server only", AutoSize = true };
            warningPictureBox = new PictureBox { Size = new Size(16, 16), Image = SystemIcons.Warning.ToBitmap(), SizeMode = PictureBoxSizeMode.StretchImage };
            warningLabel = new Label { Text = "A saved password that cannot be read here is not used: edit the connection.", AutoSize = true };
            aliasLabel = new Label { Text = "Alias:", AutoSize = true };
            aliasTextBox = new TextBox { Width = 200 };
            descriptionLabel = new Label { Text = "Description:", AutoSize = true };
            descriptionTextBox = new TextBox { Width = 260 };
            colorPanel = new Panel { Size = new Size(40, 20), BorderStyle = BorderStyle.FixedSingle };
            colorButton = new Button { Text = "Colour...", AutoSize = true };
            resetColorButton = new Button { Text = "No colour", AutoSize = true };
            cmbQuickChoose = new ComboBox { Width = 90, DropDownStyle = ComboBoxStyle.DropDownList };
            startupCheckBox = new CheckBox { Text = "Connect on start-up (open a query window)", AutoSize = true };
            infoLabel = new Label { Text = "Query windows connected to this server and database get the status bar colour.", AutoSize = true };

            showAlertCheckBox = new CheckBox { Text = "Show alert", AutoSize = true };
            alertLabel = new Label { Text = "Alert text:", AutoSize = true };
            alertTextBox = new TextBox { Width = 260 };
            alertGroupBox = new GroupBox { Text = "Important database alert", AutoSize = true, Dock = DockStyle.Top };
            alertGroupBox.Controls.Add(Flow(showAlertCheckBox, alertLabel, alertTextBox));

            importantCheckBox = new CheckBox { Text = "Important connection", AutoSize = true };
            importantDurationLabel = new Label { Text = "Highlight minutes:", AutoSize = true };
            numImportantDuration = new NumericUpDown { Maximum = 1440, Width = 60 };
            highlightNoneRadioButton = new RadioButton { Text = "None", AutoSize = true };
            highlightTabRadioButton = new RadioButton { Text = "Tab", AutoSize = true };
            highlightStatusBarRadioButton = new RadioButton { Text = "Status bar", AutoSize = true };
            highlightGroupBox = new GroupBox { Text = "Highlight", Size = new Size(260, 48) };
            highlightGroupBox.Controls.Add(Flow(highlightNoneRadioButton, highlightTabRadioButton, highlightStatusBarRadioButton));
            importantGroupBox = new GroupBox { Text = "Importance", AutoSize = true, Dock = DockStyle.Top };
            importantGroupBox.Controls.Add(Flow(importantDurationLabel, numImportantDuration, highlightGroupBox));

            hintLabel = new Label { Text = "Tips:", AutoSize = true };
            hintLinkLabel = new LinkLabel { Text = "An alert tip stays 5 seconds; Options > Important DB Alerts places it.", AutoSize = true };
            freeEditionLabel = new Label { AutoSize = true, ForeColor = Color.DarkRed };

            detailsPanel = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            detailsPanel.Controls.AddRange(new Control[]
            {
                Flow(hintLabel, hintLinkLabel, freeEditionLabel),
                importantGroupBox,
                importantCheckBox,
                alertGroupBox,
                Flow(startupCheckBox, infoLabel),
                Flow(descriptionLabel, descriptionTextBox, colorPanel, colorButton, resetColorButton, cmbQuickChoose),
                Flow(aliasLabel, aliasTextBox),
                Flow(warningPictureBox, warningLabel),
                Flow(serverPictureBox, serverLabel, serverTextBox, databaseLabel, databaseComboBox, resetConnectionButton),
                Flow(connectionPictureBox, nameLabel, nameTextBox, editConnectionButton, chooseConnectionButton, testConnectionButton)
            });
            importantCheckBox.Dock = DockStyle.Top;

            Controls.Add(detailsPanel);
            Controls.Add(gridPanel);
            Size = new Size(860, 480);

            databaseComboBox.DropDown += OnDatabasesDropDown;
            cmbQuickChoose.SelectionChangeCommitted += OnQuickColorChosen;
            warningLabel.DataBindings.Add("Visible", bindingSource, "ShowWarning", false, DataSourceUpdateMode.Never);
            testConnectionButton.Click += (sender, e) => TestSelectedConnection();
        }

        /// <summary>
        /// One row of controls, docked at the top of its container.
        /// </summary>
        private static FlowLayoutPanel Flow(params Control[] controls)
        {
            var row = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            row.Controls.AddRange(controls);
            return row;
        }
    }
}
