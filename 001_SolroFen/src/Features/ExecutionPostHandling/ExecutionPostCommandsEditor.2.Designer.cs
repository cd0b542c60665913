using SolroFen.Settings;

namespace SolroFen.Features.ExecutionPostHandling
{
    public partial class ExecutionPostCommandsEditor : System.Windows.Forms.UserControl, ISettingsEditor, ISupportPersistState
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ExecutionPostCommandsEditor));
            this.handlersGrid = new System.Windows.Forms.DataGridView();
            this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.handlersBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.listPanel = new System.Windows.Forms.Panel();
            this.handlersNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.deleteButton = new System.Windows.Forms.ToolStripButton();
            this.addButton = new System.Windows.Forms.ToolStripButton();
            this.navigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.moveToTopButton = new System.Windows.Forms.ToolStripButton();
            this.navigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.moveUpButton = new System.Windows.Forms.ToolStripButton();
            this.moveDownButton = new System.Windows.Forms.ToolStripButton();
            this.moveToBottomButton = new System.Windows.Forms.ToolStripButton();
            this.listLinksPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.argumentsLink = new System.Windows.Forms.LinkLabel();
            this.systemVariablesLink = new System.Windows.Forms.LinkLabel();
            this.nameLabel = new System.Windows.Forms.Label();
            this.m_Name = new System.Windows.Forms.TextBox();
            this.detailsPanel = new System.Windows.Forms.Panel();
            this.m_Enabled = new System.Windows.Forms.CheckBox();
            this.settingsPanel = new System.Windows.Forms.Panel();
            this.timeoutUpDown = new System.Windows.Forms.NumericUpDown();
            this.optionsLinksPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.optionsLabel = new System.Windows.Forms.Label();
            this.commandListLink = new System.Windows.Forms.LinkLabel();
            this.simpleRunLink = new System.Windows.Forms.LinkLabel();
            this.modeTabs = new System.Windows.Forms.TabControl();
            this.simpleRunPage = new System.Windows.Forms.TabPage();
            this.simpleRunCheckBox = new System.Windows.Forms.CheckBox();
            this.simpleRunLabel = new System.Windows.Forms.Label();
            this.simpleRunTextBox = new System.Windows.Forms.TextBox();
            this.simpleRunWarningLink = new System.Windows.Forms.LinkLabel();
            this.conditionLabel = new System.Windows.Forms.Label();
            this.conditionTextBox = new System.Windows.Forms.TextBox();
            this.conditionHelpLink = new System.Windows.Forms.LinkLabel();
            this.commandPage = new System.Windows.Forms.TabPage();
            this.intervalUpDown = new System.Windows.Forms.NumericUpDown();
            this.commandCheckerLabel = new System.Windows.Forms.Label();
            this.commandNoteLabel = new System.Windows.Forms.Label();
            this.commandCheckBox = new System.Windows.Forms.CheckBox();
            this.commandLabel = new System.Windows.Forms.Label();
            this.commandTextBox = new System.Windows.Forms.TextBox();
            this.commandWarningLink = new System.Windows.Forms.LinkLabel();
            this.advancedPage = new System.Windows.Forms.TabPage();
            this.advancedCheckBox = new System.Windows.Forms.CheckBox();
            this.advancedLabel = new System.Windows.Forms.Label();
            this.advancedTextBox = new System.Windows.Forms.TextBox();
            this.advancedWarningLink = new System.Windows.Forms.LinkLabel();
            this.profilesPage = new System.Windows.Forms.TabPage();
            this.profilesCheckBox = new System.Windows.Forms.CheckBox();
            this.profilesLabel = new System.Windows.Forms.Label();
            this.profilesComboBox = new System.Windows.Forms.ComboBox();
            this.argumentsLabel = new System.Windows.Forms.Label();
            this.templateLabel = new System.Windows.Forms.Label();
            this.templateTextBox = new System.Windows.Forms.TextBox();
            this.variablesLabel = new System.Windows.Forms.Label();
            this.outputLabel = new System.Windows.Forms.Label();
            this.outputTextBox = new System.Windows.Forms.TextBox();
            this.parametersLink = new System.Windows.Forms.LinkLabel();
            this.captureOutputCheckBox = new System.Windows.Forms.CheckBox();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.handlersGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.handlersBindingSource)).BeginInit();
            this.listPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.handlersNavigator)).BeginInit();
            this.handlersNavigator.SuspendLayout();
            this.listLinksPanel.SuspendLayout();
            this.detailsPanel.SuspendLayout();
            this.settingsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutUpDown)).BeginInit();
            this.optionsLinksPanel.SuspendLayout();
            this.modeTabs.SuspendLayout();
            this.simpleRunPage.SuspendLayout();
            this.commandPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intervalUpDown)).BeginInit();
            this.advancedPage.SuspendLayout();
            this.profilesPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            //
            // handlersGrid
            //
            this.handlersGrid.AllowUserToAddRows = false;
            this.handlersGrid.AllowUserToDeleteRows = false;
            this.handlersGrid.AllowUserToResizeColumns = false;
            this.handlersGrid.AllowUserToResizeRows = false;
            this.handlersGrid.CausesValidation = false;
            this.handlersGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.handlersGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.nameColumn });
            this.handlersGrid.DataSource = this.handlersBindingSource;
            this.handlersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.handlersGrid.Location = new System.Drawing.Point(0, 0);
            this.handlersGrid.Margin = new System.Windows.Forms.Padding(4);
            this.handlersGrid.Name = "handlersGrid";
            this.handlersGrid.ReadOnly = true;
            this.handlersGrid.Size = new System.Drawing.Size(307, 596);
            this.handlersGrid.TabIndex = 0;
            //
            // nameColumn
            //
            this.nameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nameColumn.HeaderText = "User profile name";
            this.nameColumn.Name = "UserProfileName";
            this.nameColumn.ReadOnly = true;
            //
            // listPanel
            //
            this.listPanel.Controls.Add(this.handlersGrid);
            this.listPanel.Controls.Add(this.handlersNavigator);
            this.listPanel.Controls.Add(this.listLinksPanel);
            this.listPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.listPanel.Location = new System.Drawing.Point(0, 0);
            this.listPanel.Margin = new System.Windows.Forms.Padding(4);
            this.listPanel.Name = "KB7pb3EMD";
            this.listPanel.Size = new System.Drawing.Size(307, 648);
            this.listPanel.TabIndex = 0;
            //
            // handlersNavigator
            //
            this.handlersNavigator.AddNewItem = null;
            this.handlersNavigator.BindingSource = this.handlersBindingSource;
            this.handlersNavigator.CountItem = null;
            this.handlersNavigator.DeleteItem = this.deleteButton;
            this.handlersNavigator.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.handlersNavigator.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.handlersNavigator.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.handlersNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.addButton, this.deleteButton, this.navigatorSeparator1, this.moveToTopButton, this.navigatorSeparator2, this.moveUpButton, this.moveDownButton, this.moveToBottomButton });
            this.handlersNavigator.Location = new System.Drawing.Point(0, 596);
            this.handlersNavigator.MoveFirstItem = null;
            this.handlersNavigator.MoveLastItem = null;
            this.handlersNavigator.MoveNextItem = null;
            this.handlersNavigator.MovePreviousItem = null;
            this.handlersNavigator.Name = "S74FYc0";
            this.handlersNavigator.PositionItem = null;
            this.handlersNavigator.Size = new System.Drawing.Size(307, 27);
            this.handlersNavigator.TabIndex = 1;
            //
            // deleteButton
            //
            this.deleteButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.deleteButton.Image = ((System.Drawing.Image)(resources.GetObject("BZFDFw0.Image")));
            this.deleteButton.Name = "Xo3uex0";
            this.deleteButton.RightToLeftAutoMirrorImage = true;
            this.deleteButton.Size = new System.Drawing.Size(24, 24);
            this.deleteButton.Text = "DeleteItem";
            //
            // addButton
            //
            this.addButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.addButton.Image = ((System.Drawing.Image)(resources.GetObject("Q8lGzC0.Image")));
            this.addButton.Name = "q9oGQF0";
            this.addButton.RightToLeftAutoMirrorImage = true;
            this.addButton.Size = new System.Drawing.Size(24, 24);
            this.addButton.Text = "AddNewItem";
            //
            // navigatorSeparator1
            //
            this.navigatorSeparator1.Name = "zqv9Iw0";
            this.navigatorSeparator1.Size = new System.Drawing.Size(6, 27);
            //
            // moveToTopButton
            //
            this.moveToTopButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveToTopButton.Name = "gXhGXW0";
            this.moveToTopButton.Size = new System.Drawing.Size(100, 24);
            this.moveToTopButton.Text = "Move To Top";
            //
            // navigatorSeparator2
            //
            this.navigatorSeparator2.Name = "V2QfUI0";
            this.navigatorSeparator2.Size = new System.Drawing.Size(6, 27);
            //
            // moveUpButton
            //
            this.moveUpButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveUpButton.Image = global::SolroFen.Properties.Resources.MoveUp;
            this.moveUpButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveUpButton.Name = "vg5Gdc0";
            this.moveUpButton.Size = new System.Drawing.Size(24, 24);
            this.moveUpButton.Text = "Move to top";
            //
            // moveDownButton
            //
            this.moveDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveDownButton.Image = global::SolroFen.Properties.Resources.MoveDown;
            this.moveDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveDownButton.Name = "pibGYn0";
            this.moveDownButton.Size = new System.Drawing.Size(24, 24);
            this.moveDownButton.Text = "Move to bottom";
            //
            // moveToBottomButton
            //
            this.moveToBottomButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.moveToBottomButton.Image = global::SolroFen.Properties.Resources.MoveToBottom;
            this.moveToBottomButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.moveToBottomButton.Name = "jjJFG20";
            this.moveToBottomButton.Size = new System.Drawing.Size(24, 24);
            this.moveToBottomButton.Text = "Move to bottom";
            //
            // listLinksPanel
            //
            this.listLinksPanel.AutoSize = true;
            this.listLinksPanel.Controls.Add(this.argumentsLink);
            this.listLinksPanel.Controls.Add(this.systemVariablesLink);
            this.listLinksPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.listLinksPanel.Location = new System.Drawing.Point(0, 623);
            this.listLinksPanel.Name = "UqdRONev";
            this.listLinksPanel.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.listLinksPanel.Size = new System.Drawing.Size(307, 25);
            this.listLinksPanel.TabIndex = 2;
            //
            // argumentsLink
            //
            this.argumentsLink.AutoSize = true;
            this.argumentsLink.Location = new System.Drawing.Point(3, 4);
            this.argumentsLink.Name = "Oc5FRm0";
            this.argumentsLink.Size = new System.Drawing.Size(120, 17);
            this.argumentsLink.TabIndex = 0;
            this.argumentsLink.TabStop = true;
            this.argumentsLink.Text = "cmd, arguments";
            //
            // systemVariablesLink
            //
            this.systemVariablesLink.AutoSize = true;
            this.systemVariablesLink.Location = new System.Drawing.Point(129, 4);
            this.systemVariablesLink.Name = "Z2cOq8scz";
            this.systemVariablesLink.Size = new System.Drawing.Size(149, 17);
            this.systemVariablesLink.TabIndex = 1;
            this.systemVariablesLink.TabStop = true;
            this.systemVariablesLink.Text = "View system variables";
            //
            // nameLabel
            //
            this.nameLabel.AutoSize = true;
            this.nameLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.nameLabel.Location = new System.Drawing.Point(5, 9);
            this.nameLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(54, 17);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "";
            //
            // m_Name
            //
            this.m_Name.Location = new System.Drawing.Point(67, 7);
            this.m_Name.Margin = new System.Windows.Forms.Padding(4);
            this.m_Name.Name = "YsjicMFL38";
            this.m_Name.Size = new System.Drawing.Size(405, 22);
            this.m_Name.TabIndex = 1;
            //
            // detailsPanel
            //
            this.detailsPanel.Controls.Add(this.m_Enabled);
            this.detailsPanel.Controls.Add(this.settingsPanel);
            this.detailsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailsPanel.Location = new System.Drawing.Point(307, 0);
            this.detailsPanel.Margin = new System.Windows.Forms.Padding(4);
            this.detailsPanel.Name = "i0tY3map3D";
            this.detailsPanel.Size = new System.Drawing.Size(794, 648);
            this.detailsPanel.TabIndex = 0;
            //
            // m_Enabled
            //
            this.m_Enabled.AutoSize = true;
            this.m_Enabled.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Enabled.Location = new System.Drawing.Point(6, 3);
            this.m_Enabled.Name = "Gdo8GIvJf";
            this.m_Enabled.Size = new System.Drawing.Size(89, 21);
            this.m_Enabled.TabIndex = 0;
            this.m_Enabled.Text = "Enabled";
            this.m_Enabled.UseVisualStyleBackColor = true;
            //
            // settingsPanel
            //
            this.settingsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsPanel.Controls.Add(this.timeoutUpDown);
            this.settingsPanel.Controls.Add(this.optionsLinksPanel);
            this.settingsPanel.Controls.Add(this.modeTabs);
            this.settingsPanel.Controls.Add(this.nameLabel);
            this.settingsPanel.Controls.Add(this.m_Name);
            this.settingsPanel.Controls.Add(this.argumentsLabel);
            this.settingsPanel.Controls.Add(this.templateLabel);
            this.settingsPanel.Controls.Add(this.templateTextBox);
            this.settingsPanel.Controls.Add(this.variablesLabel);
            this.settingsPanel.Controls.Add(this.outputLabel);
            this.settingsPanel.Controls.Add(this.outputTextBox);
            this.settingsPanel.Controls.Add(this.parametersLink);
            this.settingsPanel.Controls.Add(this.captureOutputCheckBox);
            this.settingsPanel.Location = new System.Drawing.Point(3, 30);
            this.settingsPanel.Name = "KB7pb3EMD";
            this.settingsPanel.Size = new System.Drawing.Size(785, 615);
            this.settingsPanel.TabIndex = 1;
            //
            // timeoutUpDown
            //
            this.timeoutUpDown.Location = new System.Drawing.Point(439, 66);
            this.timeoutUpDown.Maximum = new decimal(new int[] { 2592000, 0, 0, 0 });
            this.timeoutUpDown.Name = "timeoutUpDown";
            this.timeoutUpDown.Size = new System.Drawing.Size(85, 22);
            this.timeoutUpDown.TabIndex = 26;
            //
            // optionsLinksPanel
            //
            this.optionsLinksPanel.AutoSize = true;
            this.optionsLinksPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.optionsLinksPanel.Controls.Add(this.optionsLabel);
            this.optionsLinksPanel.Controls.Add(this.commandListLink);
            this.optionsLinksPanel.Controls.Add(this.simpleRunLink);
            this.optionsLinksPanel.Location = new System.Drawing.Point(4, 37);
            this.optionsLinksPanel.Margin = new System.Windows.Forms.Padding(4);
            this.optionsLinksPanel.Name = "zS4Ced0";
            this.optionsLinksPanel.Size = new System.Drawing.Size(280, 17);
            this.optionsLinksPanel.TabIndex = 25;
            //
            // optionsLabel
            //
            this.optionsLabel.AutoSize = true;
            this.optionsLabel.Location = new System.Drawing.Point(4, 0);
            this.optionsLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.optionsLabel.Name = "hxZGVbD1v7";
            this.optionsLabel.Size = new System.Drawing.Size(105, 17);
            this.optionsLabel.TabIndex = 11;
            this.optionsLabel.Text = "Options";
            //
            // commandListLink
            //
            this.commandListLink.AutoSize = true;
            this.commandListLink.Location = new System.Drawing.Point(117, 0);
            this.commandListLink.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.commandListLink.Name = "l4qNQq0";
            this.commandListLink.Size = new System.Drawing.Size(79, 17);
            this.commandListLink.TabIndex = 3;
            this.commandListLink.TabStop = true;
            this.commandListLink.Text = "Command lisk";
            //
            // simpleRunLink
            //
            this.simpleRunLink.AutoSize = true;
            this.simpleRunLink.Location = new System.Drawing.Point(204, 0);
            this.simpleRunLink.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.simpleRunLink.Name = "tol3pA0b3n";
            this.simpleRunLink.Size = new System.Drawing.Size(72, 17);
            this.simpleRunLink.TabIndex = 12;
            this.simpleRunLink.TabStop = true;
            this.simpleRunLink.Text = "Simple run";
            //
            // modeTabs
            //
            this.modeTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.modeTabs.Controls.Add(this.simpleRunPage);
            this.modeTabs.Controls.Add(this.commandPage);
            this.modeTabs.Controls.Add(this.advancedPage);
            this.modeTabs.Controls.Add(this.profilesPage);
            this.modeTabs.Location = new System.Drawing.Point(0, 300);
            this.modeTabs.Name = "uKagGTM50y";
            this.modeTabs.SelectedIndex = 0;
            this.modeTabs.Size = new System.Drawing.Size(781, 312);
            this.modeTabs.TabIndex = 24;
            //
            // simpleRunPage
            //
            this.simpleRunPage.BackColor = System.Drawing.SystemColors.Control;
            this.simpleRunPage.Controls.Add(this.simpleRunCheckBox);
            this.simpleRunPage.Controls.Add(this.simpleRunLabel);
            this.simpleRunPage.Controls.Add(this.simpleRunTextBox);
            this.simpleRunPage.Controls.Add(this.simpleRunWarningLink);
            this.simpleRunPage.Controls.Add(this.conditionLabel);
            this.simpleRunPage.Controls.Add(this.conditionTextBox);
            this.simpleRunPage.Controls.Add(this.conditionHelpLink);
            this.simpleRunPage.Location = new System.Drawing.Point(4, 25);
            this.simpleRunPage.Name = "E7JGLeK";
            this.simpleRunPage.Padding = new System.Windows.Forms.Padding(3);
            this.simpleRunPage.Size = new System.Drawing.Size(773, 283);
            this.simpleRunPage.TabIndex = 0;
            this.simpleRunPage.Text = "Run Simple";
            //
            // simpleRunCheckBox
            //
            this.simpleRunCheckBox.AutoSize = true;
            this.simpleRunCheckBox.Location = new System.Drawing.Point(10, 7);
            this.simpleRunCheckBox.Name = "Yae3YH";
            this.simpleRunCheckBox.Size = new System.Drawing.Size(100, 21);
            this.simpleRunCheckBox.TabIndex = 26;
            this.simpleRunCheckBox.Text = "Include file";
            this.simpleRunCheckBox.UseVisualStyleBackColor = true;
            //
            // simpleRunLabel
            //
            this.simpleRunLabel.AutoSize = true;
            this.simpleRunLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.simpleRunLabel.Location = new System.Drawing.Point(7, 31);
            this.simpleRunLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.simpleRunLabel.Name = "simpleRunLabel";
            this.simpleRunLabel.Size = new System.Drawing.Size(118, 17);
            this.simpleRunLabel.TabIndex = 19;
            this.simpleRunLabel.Text = "";
            //
            // simpleRunTextBox
            //
            this.simpleRunTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleRunTextBox.Location = new System.Drawing.Point(7, 52);
            this.simpleRunTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.simpleRunTextBox.Name = "vzGhXVRTSnw";
            this.simpleRunTextBox.Size = new System.Drawing.Size(759, 22);
            this.simpleRunTextBox.TabIndex = 20;
            //
            // simpleRunWarningLink
            //
            this.simpleRunWarningLink.AutoSize = true;
            this.simpleRunWarningLink.Location = new System.Drawing.Point(7, 78);
            this.simpleRunWarningLink.Name = "Et7XV5h";
            this.simpleRunWarningLink.Size = new System.Drawing.Size(547, 51);
            this.simpleRunWarningLink.TabIndex = 22;
            this.simpleRunWarningLink.TabStop = true;
            this.simpleRunWarningLink.Text = "Handler looks not like an executable.\r\nSet this setting with a path to an .exe or" +
    " another executable.\r\nClick on this message to see details about what\'s going w" +
    "rong";
            //
            // conditionLabel
            //
            this.conditionLabel.AutoSize = true;
            this.conditionLabel.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.conditionLabel.Location = new System.Drawing.Point(7, 135);
            this.conditionLabel.Name = "conditionLabel";
            this.conditionLabel.Size = new System.Drawing.Size(161, 17);
            this.conditionLabel.TabIndex = 23;
            this.conditionLabel.Text = "Condition";
            //
            // conditionTextBox
            //
            this.conditionTextBox.Location = new System.Drawing.Point(8, 154);
            this.conditionTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.conditionTextBox.Multiline = true;
            this.conditionTextBox.Name = "conditionTextBox";
            this.conditionTextBox.Size = new System.Drawing.Size(392, 119);
            this.conditionTextBox.TabIndex = 24;
            //
            // conditionHelpLink
            //
            this.conditionHelpLink.AutoSize = true;
            this.conditionHelpLink.Location = new System.Drawing.Point(406, 154);
            this.conditionHelpLink.Name = "conditionHelpLink";
            this.conditionHelpLink.Size = new System.Drawing.Size(269, 119);
            this.conditionHelpLink.TabIndex = 25;
            this.conditionHelpLink.TabStop = true;
            this.conditionHelpLink.Text = "";
            //
            // commandPage
            //
            this.commandPage.BackColor = System.Drawing.SystemColors.Control;
            this.commandPage.Controls.Add(this.intervalUpDown);
            this.commandPage.Controls.Add(this.commandCheckerLabel);
            this.commandPage.Controls.Add(this.commandNoteLabel);
            this.commandPage.Controls.Add(this.commandCheckBox);
            this.commandPage.Controls.Add(this.commandLabel);
            this.commandPage.Controls.Add(this.commandTextBox);
            this.commandPage.Controls.Add(this.commandWarningLink);
            this.commandPage.Location = new System.Drawing.Point(4, 25);
            this.commandPage.Name = "commandPage";
            this.commandPage.Padding = new System.Windows.Forms.Padding(3);
            this.commandPage.Size = new System.Drawing.Size(773, 283);
            this.commandPage.TabIndex = 1;
            this.commandPage.Text = "";
            //
            // intervalUpDown
            //
            this.intervalUpDown.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.intervalUpDown.Location = new System.Drawing.Point(137, 145);
            this.intervalUpDown.Margin = new System.Windows.Forms.Padding(4);
            this.intervalUpDown.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.intervalUpDown.Name = "intervalUpDown";
            this.intervalUpDown.Size = new System.Drawing.Size(129, 22);
            this.intervalUpDown.TabIndex = 29;
            this.intervalUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            //
            // commandCheckerLabel
            //
            this.commandCheckerLabel.AutoSize = true;
            this.commandCheckerLabel.Location = new System.Drawing.Point(7, 147);
            this.commandCheckerLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.commandCheckerLabel.Name = "rOFMIfbXRs";
            this.commandCheckerLabel.Size = new System.Drawing.Size(122, 17);
            this.commandCheckerLabel.TabIndex = 28;
            this.commandCheckerLabel.Text = "Command checker";
            //
            // commandNoteLabel
            //
            this.commandNoteLabel.AutoSize = true;
            this.commandNoteLabel.Location = new System.Drawing.Point(274, 147);
            this.commandNoteLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.commandNoteLabel.Name = "cMoI7IGdsi";
            this.commandNoteLabel.Size = new System.Drawing.Size(367, 17);
            this.commandNoteLabel.TabIndex = 28;
            this.commandNoteLabel.Text = "(specific to Simple Run feature)";
            //
            // commandCheckBox
            //
            this.commandCheckBox.AutoSize = true;
            this.commandCheckBox.Location = new System.Drawing.Point(10, 7);
            this.commandCheckBox.Name = "commandCheckBox";
            this.commandCheckBox.Size = new System.Drawing.Size(100, 21);
            this.commandCheckBox.TabIndex = 27;
            this.commandCheckBox.Text = "Include file";
            this.commandCheckBox.UseVisualStyleBackColor = true;
            //
            // commandLabel
            //
            this.commandLabel.AutoSize = true;
            this.commandLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.commandLabel.Location = new System.Drawing.Point(7, 31);
            this.commandLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.commandLabel.Name = "WtgzTh0";
            this.commandLabel.Size = new System.Drawing.Size(183, 17);
            this.commandLabel.TabIndex = 23;
            this.commandLabel.Text = "Extra command-line arguments";
            //
            // commandTextBox
            //
            this.commandTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.commandTextBox.Location = new System.Drawing.Point(7, 52);
            this.commandTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.commandTextBox.Name = "VDIzVh0";
            this.commandTextBox.Size = new System.Drawing.Size(759, 22);
            this.commandTextBox.TabIndex = 24;
            //
            // commandWarningLink
            //
            this.commandWarningLink.AutoSize = true;
            this.commandWarningLink.Location = new System.Drawing.Point(7, 78);
            this.commandWarningLink.Name = "NYKEG7lVx";
            this.commandWarningLink.Size = new System.Drawing.Size(547, 51);
            this.commandWarningLink.TabIndex = 25;
            this.commandWarningLink.TabStop = true;
            this.commandWarningLink.Text = "Handler looks not like an executable.\r\nSet this setting with a path to an .exe or" +
    " another executable.\r\nClick on this message to see details about what\'s going w" +
    "rong";
            //
            // advancedPage
            //
            this.advancedPage.BackColor = System.Drawing.SystemColors.Control;
            this.advancedPage.Controls.Add(this.advancedCheckBox);
            this.advancedPage.Controls.Add(this.advancedLabel);
            this.advancedPage.Controls.Add(this.advancedTextBox);
            this.advancedPage.Controls.Add(this.advancedWarningLink);
            this.advancedPage.Location = new System.Drawing.Point(4, 25);
            this.advancedPage.Name = "J44dxXgs5";
            this.advancedPage.Padding = new System.Windows.Forms.Padding(3);
            this.advancedPage.Size = new System.Drawing.Size(773, 283);
            this.advancedPage.TabIndex = 2;
            this.advancedPage.Text = "Advanced";
            //
            // advancedCheckBox
            //
            this.advancedCheckBox.AutoSize = true;
            this.advancedCheckBox.Location = new System.Drawing.Point(10, 7);
            this.advancedCheckBox.Name = "jjT1y20";
            this.advancedCheckBox.Size = new System.Drawing.Size(100, 21);
            this.advancedCheckBox.TabIndex = 29;
            this.advancedCheckBox.Text = "Include file";
            this.advancedCheckBox.UseVisualStyleBackColor = true;
            //
            // advancedLabel
            //
            this.advancedLabel.AutoSize = true;
            this.advancedLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.advancedLabel.Location = new System.Drawing.Point(7, 31);
            this.advancedLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.advancedLabel.Name = "advancedLabel";
            this.advancedLabel.Size = new System.Drawing.Size(219, 17);
            this.advancedLabel.TabIndex = 26;
            this.advancedLabel.Text = "";
            //
            // advancedTextBox
            //
            this.advancedTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.advancedTextBox.Location = new System.Drawing.Point(7, 52);
            this.advancedTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.advancedTextBox.Name = "YB9k6W0Du";
            this.advancedTextBox.Size = new System.Drawing.Size(759, 22);
            this.advancedTextBox.TabIndex = 27;
            //
            // advancedWarningLink
            //
            this.advancedWarningLink.AutoSize = true;
            this.advancedWarningLink.Location = new System.Drawing.Point(7, 78);
            this.advancedWarningLink.Name = "VRtzjVxqIj";
            this.advancedWarningLink.Size = new System.Drawing.Size(547, 51);
            this.advancedWarningLink.TabIndex = 28;
            this.advancedWarningLink.TabStop = true;
            this.advancedWarningLink.Text = "Handler looks not like an executable.\r\nSet this setting with a path to an .exe or" +
    " another executable.\r\nClick on this message to see details about what\'s going w" +
    "rong";
            //
            // profilesPage
            //
            this.profilesPage.BackColor = System.Drawing.SystemColors.Control;
            this.profilesPage.Controls.Add(this.profilesCheckBox);
            this.profilesPage.Controls.Add(this.profilesLabel);
            this.profilesPage.Controls.Add(this.profilesComboBox);
            this.profilesPage.Location = new System.Drawing.Point(4, 25);
            this.profilesPage.Name = "Kwxk1pgqE";
            this.profilesPage.Padding = new System.Windows.Forms.Padding(3);
            this.profilesPage.Size = new System.Drawing.Size(773, 283);
            this.profilesPage.TabIndex = 3;
            this.profilesPage.Text = "User profiles";
            //
            // profilesCheckBox
            //
            this.profilesCheckBox.AutoSize = true;
            this.profilesCheckBox.Location = new System.Drawing.Point(10, 7);
            this.profilesCheckBox.Name = "Ntrx8q1sia";
            this.profilesCheckBox.Size = new System.Drawing.Size(100, 21);
            this.profilesCheckBox.TabIndex = 33;
            this.profilesCheckBox.Text = "Include file";
            this.profilesCheckBox.UseVisualStyleBackColor = true;
            //
            // profilesLabel
            //
            this.profilesLabel.AutoSize = true;
            this.profilesLabel.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.profilesLabel.Location = new System.Drawing.Point(7, 31);
            this.profilesLabel.Name = "profilesLabel";
            this.profilesLabel.Size = new System.Drawing.Size(103, 17);
            this.profilesLabel.TabIndex = 32;
            this.profilesLabel.Text = "";
            //
            // profilesComboBox
            //
            this.profilesComboBox.FormattingEnabled = true;
            this.profilesComboBox.Location = new System.Drawing.Point(6, 51);
            this.profilesComboBox.Name = "COatmwiE9r8I";
            this.profilesComboBox.Size = new System.Drawing.Size(430, 24);
            this.profilesComboBox.TabIndex = 23;
            //
            // argumentsLabel
            //
            this.argumentsLabel.AutoSize = true;
            this.argumentsLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.argumentsLabel.Location = new System.Drawing.Point(5, 93);
            this.argumentsLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.argumentsLabel.Name = "Tvy4BbbCR";
            this.argumentsLabel.Size = new System.Drawing.Size(224, 17);
            this.argumentsLabel.TabIndex = 2;
            this.argumentsLabel.Text = "Extra command line arguments";
            //
            // templateLabel
            //
            this.templateLabel.AutoSize = true;
            this.templateLabel.Location = new System.Drawing.Point(5, 110);
            this.templateLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.templateLabel.Name = "templateLabel";
            this.templateLabel.Size = new System.Drawing.Size(468, 34);
            this.templateLabel.TabIndex = 3;
            this.templateLabel.Text = "";
            //
            // templateTextBox
            //
            this.templateTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.templateTextBox.Location = new System.Drawing.Point(8, 148);
            this.templateTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.templateTextBox.Name = "L3MeF1gV";
            this.templateTextBox.Size = new System.Drawing.Size(773, 22);
            this.templateTextBox.TabIndex = 4;
            //
            // variablesLabel
            //
            this.variablesLabel.AutoSize = true;
            this.variablesLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.variablesLabel.Location = new System.Drawing.Point(531, 67);
            this.variablesLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.variablesLabel.Name = "OaDWmG0";
            this.variablesLabel.Size = new System.Drawing.Size(68, 17);
            this.variablesLabel.TabIndex = 5;
            this.variablesLabel.Text = "variables";
            //
            // outputLabel
            //
            this.outputLabel.AutoSize = true;
            this.outputLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.outputLabel.Location = new System.Drawing.Point(5, 176);
            this.outputLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.outputLabel.Name = "outputLabel";
            this.outputLabel.Size = new System.Drawing.Size(190, 17);
            this.outputLabel.TabIndex = 5;
            this.outputLabel.Text = "";
            //
            // outputTextBox
            //
            this.outputTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.outputTextBox.Location = new System.Drawing.Point(8, 220);
            this.outputTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.outputTextBox.Multiline = true;
            this.outputTextBox.Name = "outputTextBox";
            this.outputTextBox.Size = new System.Drawing.Size(773, 74);
            this.outputTextBox.TabIndex = 6;
            //
            // parametersLink
            //
            this.parametersLink.AutoSize = true;
            this.parametersLink.Location = new System.Drawing.Point(5, 197);
            this.parametersLink.Name = "gVWehQNI7U9";
            this.parametersLink.Size = new System.Drawing.Size(626, 17);
            this.parametersLink.TabIndex = 7;
            this.parametersLink.TabStop = true;
            this.parametersLink.Text = "x, y, timeout, when, before...filters, before...q.master, after...filters, after..." +
    ".query.master";
            //
            // captureOutputCheckBox
            //
            this.captureOutputCheckBox.AutoSize = true;
            this.captureOutputCheckBox.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.captureOutputCheckBox.Location = new System.Drawing.Point(10, 67);
            this.captureOutputCheckBox.Name = "s2jvtNN1";
            this.captureOutputCheckBox.Size = new System.Drawing.Size(346, 21);
            this.captureOutputCheckBox.TabIndex = 0;
            this.captureOutputCheckBox.Text = "Capture the newly added windows with big output text";
            this.captureOutputCheckBox.UseVisualStyleBackColor = true;
            //
            // errorProvider
            //
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            //
            // ExecutionPostCommandsEditor
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.detailsPanel);
            this.Controls.Add(this.listPanel);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "S15t05mrU";
            this.Size = new System.Drawing.Size(1101, 648);
            ((System.ComponentModel.ISupportInitialize)(this.handlersGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.handlersBindingSource)).EndInit();
            this.listPanel.ResumeLayout(false);
            this.listPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.handlersNavigator)).EndInit();
            this.handlersNavigator.ResumeLayout(false);
            this.handlersNavigator.PerformLayout();
            this.listLinksPanel.ResumeLayout(false);
            this.listLinksPanel.PerformLayout();
            this.detailsPanel.ResumeLayout(false);
            this.detailsPanel.PerformLayout();
            this.settingsPanel.ResumeLayout(false);
            this.settingsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeoutUpDown)).EndInit();
            this.optionsLinksPanel.ResumeLayout(false);
            this.optionsLinksPanel.PerformLayout();
            this.modeTabs.ResumeLayout(false);
            this.simpleRunPage.ResumeLayout(false);
            this.simpleRunPage.PerformLayout();
            this.commandPage.ResumeLayout(false);
            this.commandPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intervalUpDown)).EndInit();
            this.advancedPage.ResumeLayout(false);
            this.advancedPage.PerformLayout();
            this.profilesPage.ResumeLayout(false);
            this.profilesPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
