using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolroFen.Features.GridScripting
{
    public partial class LauncherControl : UserControl
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LauncherControl));
            this.additionalOptionsCheckBox = new System.Windows.Forms.CheckBox();
            this.templateButton = new System.Windows.Forms.Button();
            this.optionsButton = new System.Windows.Forms.Button();
            this.filesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.deleteColumn = new System.Windows.Forms.DataGridViewButtonColumn();
            this.filePathColumn = new System.Windows.Forms.DataGridViewLinkColumn();
            this.templatesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.debugPanel = new System.Windows.Forms.Panel();
            this.infoLabel = new System.Windows.Forms.Label();
            this.optionComboBox = new System.Windows.Forms.ComboBox();
            this.debugHandlingCheckBox = new System.Windows.Forms.CheckBox();
            this.codePanel = new System.Windows.Forms.Panel();
            this.codeLabel = new System.Windows.Forms.Label();
            this.codeTextBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.copyButton = new System.Windows.Forms.Button();
            this.localeLabel = new System.Windows.Forms.Label();
            this.excludeNullCheckBox = new System.Windows.Forms.CheckBox();
            this.copyToClipboardCheckBox = new System.Windows.Forms.CheckBox();
            this.modeFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.alterScriptsRadioButton = new System.Windows.Forms.RadioButton();
            this.dropRadioButton = new System.Windows.Forms.RadioButton();
            this.actionFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.createRadioButton = new System.Windows.Forms.RadioButton();
            this.modifyRadioButton = new System.Windows.Forms.RadioButton();
            this.addRadioButton = new System.Windows.Forms.RadioButton();
            this.templatesGrid = new System.Windows.Forms.DataGridView();
            this.mainGroupBox = new System.Windows.Forms.GroupBox();
            this.mainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.templateTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.templateLabel = new System.Windows.Forms.Label();
            this.templateComboBox = new System.Windows.Forms.ComboBox();
            this.settingsTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.optionsFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.filesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.templatesBindingSource)).BeginInit();
            this.debugPanel.SuspendLayout();
            this.codePanel.SuspendLayout();
            this.modeFlowPanel.SuspendLayout();
            this.actionFlowPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.templatesGrid)).BeginInit();
            this.mainGroupBox.SuspendLayout();
            this.mainTableLayout.SuspendLayout();
            this.templateTableLayout.SuspendLayout();
            this.settingsTableLayout.SuspendLayout();
            this.optionsFlowPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // additionalOptionsCheckBox
            // 
            this.additionalOptionsCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.additionalOptionsCheckBox.AutoSize = true;
            this.additionalOptionsCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.additionalOptionsCheckBox.Location = new System.Drawing.Point(132, 9);
            this.additionalOptionsCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.additionalOptionsCheckBox.Name = "additionalOptionsCheckBox";
            this.additionalOptionsCheckBox.Size = new System.Drawing.Size(199, 21);
            this.additionalOptionsCheckBox.TabIndex = 14;
            this.additionalOptionsCheckBox.Text = "Use additional Scripting options";
            this.additionalOptionsCheckBox.UseVisualStyleBackColor = true;
            // 
            // templateButton
            // 
            this.templateButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.templateButton.Image = global::SolroFen.Properties.Resources.TemplateImage;
            this.templateButton.Location = new System.Drawing.Point(631, 4);
            this.templateButton.Margin = new System.Windows.Forms.Padding(4);
            this.templateButton.Name = "templateButton";
            this.templateButton.Size = new System.Drawing.Size(33, 28);
            this.templateButton.TabIndex = 0;
            this.templateButton.UseVisualStyleBackColor = true;
            // 
            // optionsButton
            // 
            this.optionsButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.optionsButton.Image = ((System.Drawing.Image)(resources.GetObject("optionsButton.Image")));
            this.optionsButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.optionsButton.Location = new System.Drawing.Point(4, 4);
            this.optionsButton.Margin = new System.Windows.Forms.Padding(4);
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Size = new System.Drawing.Size(120, 31);
            this.optionsButton.TabIndex = 10;
            this.optionsButton.Text = "Options";
            this.optionsButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.optionsButton.UseVisualStyleBackColor = true;
            // 
            // deleteColumn
            // 
            this.deleteColumn.HeaderText = "Delete";
            this.deleteColumn.Name = "deleteColumn";
            this.deleteColumn.ReadOnly = true;
            this.deleteColumn.Text = "Delete";
            this.deleteColumn.UseColumnTextForButtonValue = true;
            // 
            // filePathColumn
            // 
            this.filePathColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.filePathColumn.DataPropertyName = "FilePath";
            this.filePathColumn.HeaderText = "Generated File";
            this.filePathColumn.Name = "filePathColumn";
            this.filePathColumn.ReadOnly = true;
            // 
            // debugPanel
            // 
            this.debugPanel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.debugPanel.AutoSize = true;
            this.debugPanel.Controls.Add(this.infoLabel);
            this.debugPanel.Controls.Add(this.optionComboBox);
            this.debugPanel.Controls.Add(this.debugHandlingCheckBox);
            this.debugPanel.Location = new System.Drawing.Point(4, 78);
            this.debugPanel.Margin = new System.Windows.Forms.Padding(4);
            this.debugPanel.Name = "debugPanel";
            this.debugPanel.Size = new System.Drawing.Size(668, 54);
            this.debugPanel.TabIndex = 3;
            // 
            // infoLabel
            // 
            this.infoLabel.AutoSize = true;
            this.infoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.infoLabel.Location = new System.Drawing.Point(7, 32);
            this.infoLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(155, 17);
            this.infoLabel.TabIndex = 11;
            this.infoLabel.Text = "";
            // 
            // optionComboBox
            // 
            this.optionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.optionComboBox.Location = new System.Drawing.Point(171, 26);
            this.optionComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.optionComboBox.Name = "optionComboBox";
            this.optionComboBox.Size = new System.Drawing.Size(144, 24);
            this.optionComboBox.TabIndex = 12;
            // 
            // debugHandlingCheckBox
            // 
            this.debugHandlingCheckBox.AutoSize = true;
            this.debugHandlingCheckBox.Location = new System.Drawing.Point(10, 4);
            this.debugHandlingCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.debugHandlingCheckBox.Name = "debugHandlingCheckBox";
            this.debugHandlingCheckBox.Size = new System.Drawing.Size(227, 21);
            this.debugHandlingCheckBox.TabIndex = 0;
            this.debugHandlingCheckBox.Text = "Include debug handling";
            this.debugHandlingCheckBox.UseVisualStyleBackColor = true;
            // 
            // codePanel
            // 
            this.codePanel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.codePanel.AutoSize = true;
            this.codePanel.Controls.Add(this.codeLabel);
            this.codePanel.Controls.Add(this.codeTextBox);
            this.codePanel.Controls.Add(this.browseButton);
            this.codePanel.Controls.Add(this.copyButton);
            this.codePanel.Controls.Add(this.localeLabel);
            this.codePanel.Controls.Add(this.excludeNullCheckBox);
            this.codePanel.Controls.Add(this.copyToClipboardCheckBox);
            this.codePanel.Location = new System.Drawing.Point(4, 140);
            this.codePanel.Margin = new System.Windows.Forms.Padding(4);
            this.codePanel.Name = "codePanel";
            this.codePanel.Size = new System.Drawing.Size(668, 62);
            this.codePanel.TabIndex = 2;
            // 
            // codeLabel
            // 
            this.codeLabel.AutoSize = true;
            this.codeLabel.Location = new System.Drawing.Point(4, 9);
            this.codeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.codeLabel.Name = "codeLabel";
            this.codeLabel.Size = new System.Drawing.Size(69, 17);
            this.codeLabel.TabIndex = 0;
            this.codeLabel.Text = "TSQL code";
            // 
            // codeTextBox
            // 
            this.codeTextBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.codeTextBox.Location = new System.Drawing.Point(72, 6);
            this.codeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.codeTextBox.Name = "codeTextBox";
            this.codeTextBox.Size = new System.Drawing.Size(479, 22);
            this.codeTextBox.TabIndex = 1;
            // 
            // browseButton
            // 
            this.browseButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.browseButton.Location = new System.Drawing.Point(559, 3);
            this.browseButton.Margin = new System.Windows.Forms.Padding(4);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(36, 28);
            this.browseButton.TabIndex = 2;
            this.browseButton.Text = "...";
            this.browseButton.UseVisualStyleBackColor = true;
            // 
            // copyButton
            // 
            this.copyButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.copyButton.Location = new System.Drawing.Point(603, 3);
            this.copyButton.Margin = new System.Windows.Forms.Padding(4);
            this.copyButton.Name = "copyButton";
            this.copyButton.Size = new System.Drawing.Size(61, 28);
            this.copyButton.TabIndex = 3;
            this.copyButton.Text = "Copy";
            this.copyButton.UseVisualStyleBackColor = true;
            // 
            // localeLabel
            // 
            this.localeLabel.AutoSize = true;
            this.localeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.localeLabel.Location = new System.Drawing.Point(4, 38);
            this.localeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.localeLabel.Name = "localeLabel";
            this.localeLabel.Size = new System.Drawing.Size(99, 17);
            this.localeLabel.TabIndex = 4;
            this.localeLabel.Text = "Set Alter locale";
            // 
            // excludeNullCheckBox
            // 
            this.excludeNullCheckBox.AutoSize = true;
            this.excludeNullCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.excludeNullCheckBox.Location = new System.Drawing.Point(111, 37);
            this.excludeNullCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.excludeNullCheckBox.Name = "excludeNullCheckBox";
            this.excludeNullCheckBox.Size = new System.Drawing.Size(219, 21);
            this.excludeNullCheckBox.TabIndex = 5;
            this.excludeNullCheckBox.Text = "Exclude sections with NULL data";
            this.excludeNullCheckBox.UseVisualStyleBackColor = true;
            // 
            // copyToClipboardCheckBox
            // 
            this.copyToClipboardCheckBox.AutoSize = true;
            this.copyToClipboardCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.copyToClipboardCheckBox.Location = new System.Drawing.Point(338, 37);
            this.copyToClipboardCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.copyToClipboardCheckBox.Name = "copyToClipboardCheckBox";
            this.copyToClipboardCheckBox.Size = new System.Drawing.Size(143, 21);
            this.copyToClipboardCheckBox.TabIndex = 6;
            this.copyToClipboardCheckBox.Text = "Copy to clipboard";
            this.copyToClipboardCheckBox.UseVisualStyleBackColor = true;
            // 
            // modeFlowPanel
            // 
            this.modeFlowPanel.AutoSize = true;
            this.modeFlowPanel.Controls.Add(this.alterScriptsRadioButton);
            this.modeFlowPanel.Controls.Add(this.dropRadioButton);
            this.modeFlowPanel.Location = new System.Drawing.Point(4, 41);
            this.modeFlowPanel.Margin = new System.Windows.Forms.Padding(4);
            this.modeFlowPanel.Name = "modeFlowPanel";
            this.modeFlowPanel.Size = new System.Drawing.Size(203, 29);
            this.modeFlowPanel.TabIndex = 1;
            // 
            // alterScriptsRadioButton
            // 
            this.alterScriptsRadioButton.AutoSize = true;
            this.alterScriptsRadioButton.Checked = true;
            this.alterScriptsRadioButton.Location = new System.Drawing.Point(4, 4);
            this.alterScriptsRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.alterScriptsRadioButton.Name = "alterScriptsRadioButton";
            this.alterScriptsRadioButton.Size = new System.Drawing.Size(110, 21);
            this.alterScriptsRadioButton.TabIndex = 0;
            this.alterScriptsRadioButton.TabStop = true;
            this.alterScriptsRadioButton.Text = "Alter Scripts";
            this.alterScriptsRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.alterScriptsRadioButton.UseVisualStyleBackColor = true;
            // 
            // dropRadioButton
            // 
            this.dropRadioButton.AutoSize = true;
            this.dropRadioButton.Location = new System.Drawing.Point(122, 4);
            this.dropRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.dropRadioButton.Name = "dropRadioButton";
            this.dropRadioButton.Size = new System.Drawing.Size(77, 21);
            this.dropRadioButton.TabIndex = 1;
            this.dropRadioButton.Text = "Drop";
            this.dropRadioButton.UseVisualStyleBackColor = true;
            // 
            // actionFlowPanel
            // 
            this.actionFlowPanel.AutoSize = true;
            this.actionFlowPanel.Controls.Add(this.createRadioButton);
            this.actionFlowPanel.Controls.Add(this.modifyRadioButton);
            this.actionFlowPanel.Controls.Add(this.addRadioButton);
            this.actionFlowPanel.Location = new System.Drawing.Point(4, 4);
            this.actionFlowPanel.Margin = new System.Windows.Forms.Padding(4);
            this.actionFlowPanel.Name = "actionFlowPanel";
            this.actionFlowPanel.Size = new System.Drawing.Size(300, 29);
            this.actionFlowPanel.TabIndex = 0;
            // 
            // createRadioButton
            // 
            this.createRadioButton.AutoSize = true;
            this.createRadioButton.Checked = true;
            this.createRadioButton.Location = new System.Drawing.Point(4, 4);
            this.createRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.createRadioButton.Name = "createRadioButton";
            this.createRadioButton.Size = new System.Drawing.Size(82, 21);
            this.createRadioButton.TabIndex = 0;
            this.createRadioButton.TabStop = true;
            this.createRadioButton.Text = "Create";
            this.createRadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.createRadioButton.UseVisualStyleBackColor = true;
            // 
            // modifyRadioButton
            // 
            this.modifyRadioButton.AutoSize = true;
            this.modifyRadioButton.Location = new System.Drawing.Point(94, 4);
            this.modifyRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.modifyRadioButton.Name = "modifyRadioButton";
            this.modifyRadioButton.Size = new System.Drawing.Size(107, 21);
            this.modifyRadioButton.TabIndex = 1;
            this.modifyRadioButton.Text = "Modify";
            this.modifyRadioButton.UseVisualStyleBackColor = true;
            // 
            // addRadioButton
            // 
            this.addRadioButton.AutoSize = true;
            this.addRadioButton.Location = new System.Drawing.Point(209, 4);
            this.addRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.addRadioButton.Name = "addRadioButton";
            this.addRadioButton.Size = new System.Drawing.Size(87, 21);
            this.addRadioButton.TabIndex = 2;
            this.addRadioButton.Text = "Add";
            this.addRadioButton.UseVisualStyleBackColor = true;
            // 
            // templatesGrid
            // 
            this.templatesGrid.AllowUserToAddRows = false;
            this.templatesGrid.AllowUserToDeleteRows = false;
            this.templatesGrid.AllowUserToResizeColumns = false;
            this.templatesGrid.AllowUserToResizeRows = false;
            this.templatesGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.templatesGrid.AutoGenerateColumns = false;
            this.templatesGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.templatesGrid.ColumnHeadersVisible = false;
            this.templatesGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.filePathColumn,
            this.deleteColumn});
            this.templatesGrid.DataSource = this.filesBindingSource;
            this.templatesGrid.Location = new System.Drawing.Point(11, 23);
            this.templatesGrid.Margin = new System.Windows.Forms.Padding(4);
            this.templatesGrid.MultiSelect = false;
            this.templatesGrid.Name = "templatesGrid";
            this.templatesGrid.ReadOnly = true;
            this.templatesGrid.RowHeadersVisible = false;
            this.templatesGrid.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Window;
            this.templatesGrid.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.templatesGrid.Size = new System.Drawing.Size(650, 210);
            this.templatesGrid.TabIndex = 0;
            // 
            // mainGroupBox
            // 
            this.mainGroupBox.Controls.Add(this.templatesGrid);
            this.mainGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainGroupBox.Location = new System.Drawing.Point(4, 307);
            this.mainGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.mainGroupBox.Name = "mainGroupBox";
            this.mainGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.mainGroupBox.Size = new System.Drawing.Size(668, 249);
            this.mainGroupBox.TabIndex = 11;
            this.mainGroupBox.TabStop = false;
            this.mainGroupBox.Text = "Mode";
            // 
            // mainTableLayout
            // 
            this.mainTableLayout.ColumnCount = 1;
            this.mainTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTableLayout.Controls.Add(this.templateTableLayout, 0, 0);
            this.mainTableLayout.Controls.Add(this.settingsTableLayout, 0, 1);
            this.mainTableLayout.Controls.Add(this.optionsFlowPanel, 0, 2);
            this.mainTableLayout.Controls.Add(this.mainGroupBox, 0, 3);
            this.mainTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTableLayout.Location = new System.Drawing.Point(0, 0);
            this.mainTableLayout.Margin = new System.Windows.Forms.Padding(4);
            this.mainTableLayout.Name = "mainTableLayout";
            this.mainTableLayout.RowCount = 4;
            this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTableLayout.Size = new System.Drawing.Size(676, 560);
            this.mainTableLayout.TabIndex = 1;
            // 
            // templateTableLayout
            // 
            this.templateTableLayout.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.templateTableLayout.AutoSize = true;
            this.templateTableLayout.ColumnCount = 3;
            this.templateTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.templateTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.templateTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.templateTableLayout.Controls.Add(this.templateLabel, 0, 0);
            this.templateTableLayout.Controls.Add(this.templateComboBox, 1, 0);
            this.templateTableLayout.Controls.Add(this.templateButton, 2, 0);
            this.templateTableLayout.Location = new System.Drawing.Point(4, 4);
            this.templateTableLayout.Margin = new System.Windows.Forms.Padding(4);
            this.templateTableLayout.Name = "templateTableLayout";
            this.templateTableLayout.RowCount = 1;
            this.templateTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.templateTableLayout.Size = new System.Drawing.Size(668, 36);
            this.templateTableLayout.TabIndex = 0;
            // 
            // templateLabel
            // 
            this.templateLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.templateLabel.AutoSize = true;
            this.templateLabel.Location = new System.Drawing.Point(4, 9);
            this.templateLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.templateLabel.Name = "templateLabel";
            this.templateLabel.Size = new System.Drawing.Size(71, 17);
            this.templateLabel.TabIndex = 0;
            this.templateLabel.Text = "Template:";
            // 
            // templateComboBox
            // 
            this.templateComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.templateComboBox.DataSource = this.templatesBindingSource;
            this.templateComboBox.DisplayMember = "Name";
            this.templateComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.templateComboBox.FormattingEnabled = true;
            this.templateComboBox.Location = new System.Drawing.Point(83, 5);
            this.templateComboBox.Margin = new System.Windows.Forms.Padding(4);
            this.templateComboBox.Name = "templateComboBox";
            this.templateComboBox.Size = new System.Drawing.Size(540, 24);
            this.templateComboBox.TabIndex = 1;
            // 
            // settingsTableLayout
            // 
            this.settingsTableLayout.AutoSize = true;
            this.settingsTableLayout.ColumnCount = 1;
            this.settingsTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.settingsTableLayout.Controls.Add(this.modeFlowPanel, 0, 1);
            this.settingsTableLayout.Controls.Add(this.actionFlowPanel, 0, 0);
            this.settingsTableLayout.Controls.Add(this.codePanel, 0, 3);
            this.settingsTableLayout.Controls.Add(this.debugPanel, 0, 2);
            this.settingsTableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsTableLayout.Location = new System.Drawing.Point(0, 44);
            this.settingsTableLayout.Margin = new System.Windows.Forms.Padding(0);
            this.settingsTableLayout.Name = "settingsTableLayout";
            this.settingsTableLayout.RowCount = 5;
            this.settingsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.settingsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.settingsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.settingsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.settingsTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.settingsTableLayout.Size = new System.Drawing.Size(676, 212);
            this.settingsTableLayout.TabIndex = 14;
            // 
            // optionsFlowPanel
            // 
            this.optionsFlowPanel.AutoSize = true;
            this.optionsFlowPanel.Controls.Add(this.optionsButton);
            this.optionsFlowPanel.Controls.Add(this.additionalOptionsCheckBox);
            this.optionsFlowPanel.Location = new System.Drawing.Point(4, 260);
            this.optionsFlowPanel.Margin = new System.Windows.Forms.Padding(4);
            this.optionsFlowPanel.Name = "optionsFlowPanel";
            this.optionsFlowPanel.Size = new System.Drawing.Size(335, 39);
            this.optionsFlowPanel.TabIndex = 15;
            // 
            // LauncherControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainTableLayout);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "LauncherControl";
            this.Size = new System.Drawing.Size(676, 560);
            ((System.ComponentModel.ISupportInitialize)(this.filesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.templatesBindingSource)).EndInit();
            this.debugPanel.ResumeLayout(false);
            this.debugPanel.PerformLayout();
            this.codePanel.ResumeLayout(false);
            this.codePanel.PerformLayout();
            this.modeFlowPanel.ResumeLayout(false);
            this.modeFlowPanel.PerformLayout();
            this.actionFlowPanel.ResumeLayout(false);
            this.actionFlowPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.templatesGrid)).EndInit();
            this.mainGroupBox.ResumeLayout(false);
            this.mainTableLayout.ResumeLayout(false);
            this.mainTableLayout.PerformLayout();
            this.templateTableLayout.ResumeLayout(false);
            this.templateTableLayout.PerformLayout();
            this.settingsTableLayout.ResumeLayout(false);
            this.settingsTableLayout.PerformLayout();
            this.optionsFlowPanel.ResumeLayout(false);
            this.optionsFlowPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
