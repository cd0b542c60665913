namespace SolroFen.UI
{
    partial class AboutForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        // ReSharper disable once TooManyDeclarations
        private void InitializeComponent()
        {
            this.pageGroupBox = new System.Windows.Forms.GroupBox();
            this.pagePanel = new System.Windows.Forms.Panel();
            this.pageLayout = new System.Windows.Forms.TableLayoutPanel();
            this.optionCheckBox = new System.Windows.Forms.CheckBox();
            this.registrationLayout = new System.Windows.Forms.TableLayoutPanel();
            this.detailsLayout = new System.Windows.Forms.TableLayoutPanel();
            this.detailsLabel1 = new System.Windows.Forms.Label();
            this.detailsTextBox1 = new System.Windows.Forms.TextBox();
            this.detailsTextBox2 = new System.Windows.Forms.TextBox();
            this.detailsLabel2 = new System.Windows.Forms.Label();
            this.detailsTextBox3 = new System.Windows.Forms.TextBox();
            this.registerButton = new System.Windows.Forms.Button();
            this.modeLayout = new System.Windows.Forms.TableLayoutPanel();
            this.firstModeRadioButton = new System.Windows.Forms.RadioButton();
            this.secondModeRadioButton = new System.Windows.Forms.RadioButton();
            this.modeLabel = new System.Windows.Forms.Label();
            this.modeTextBox = new System.Windows.Forms.TextBox();
            this.actionPanel1 = new System.Windows.Forms.Panel();
            this.actionLabel1 = new System.Windows.Forms.Label();
            this.actionLinkLabel1 = new System.Windows.Forms.LinkLabel();
            this.actionButton1 = new System.Windows.Forms.Button();
            this.actionPanel2 = new System.Windows.Forms.Panel();
            this.actionButton2 = new System.Windows.Forms.Button();
            this.actionPanel3 = new System.Windows.Forms.Panel();
            this.actionLinkLabel3 = new System.Windows.Forms.LinkLabel();
            this.actionButton3 = new System.Windows.Forms.Button();
            this.actionPanel4 = new System.Windows.Forms.Panel();
            this.actionButton4 = new System.Windows.Forms.Button();
            this.actionPanel5 = new System.Windows.Forms.Panel();
            this.actionLabel5 = new System.Windows.Forms.Label();
            this.actionLinkLabel5 = new System.Windows.Forms.LinkLabel();
            this.actionButton5 = new System.Windows.Forms.Button();
            this.actionGroupBox = new System.Windows.Forms.GroupBox();
            this.actionLayout = new System.Windows.Forms.TableLayoutPanel();
            this.actionLabel6 = new System.Windows.Forms.Label();
            this.actionTextBox6 = new System.Windows.Forms.TextBox();
            this.actionButton6 = new System.Windows.Forms.Button();
            this.footerLabel = new System.Windows.Forms.Label();
            this.keyTextBox = new System.Windows.Forms.TextBox();
            this.keyButton = new System.Windows.Forms.Button();
            this.messageLabel = new System.Windows.Forms.Label();
            this.hintLabel = new System.Windows.Forms.Label();
            this.ButtonOK = new System.Windows.Forms.Button();
            this.statusDetailsLabel = new System.Windows.Forms.Label();
            this.footerLayout = new System.Windows.Forms.TableLayoutPanel();
            this.footerLinkLabel = new System.Windows.Forms.LinkLabel();
            this.footerButton = new System.Windows.Forms.Button();
            this.pagesFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.page1RadioButton = new System.Windows.Forms.RadioButton();
            this.page2RadioButton = new System.Windows.Forms.RadioButton();
            this.page3RadioButton = new System.Windows.Forms.RadioButton();
            this.navigationButton = new System.Windows.Forms.Button();
            this.mainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.headerLayout = new System.Windows.Forms.TableLayoutPanel();
            this.logoPictureBox = new System.Windows.Forms.PictureBox();
            this.titlePanel = new System.Windows.Forms.Panel();
            this.infoLabel = new System.Windows.Forms.Label();
            this.titleLabel = new System.Windows.Forms.Label();
            this.subtitleLabel = new System.Windows.Forms.Label();
            this.statusGroupBox = new System.Windows.Forms.GroupBox();
            this.statusLayout = new System.Windows.Forms.TableLayoutPanel();
            this.statusFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.statusCaptionLabel = new System.Windows.Forms.Label();
            this.statusValueLabel = new System.Windows.Forms.Label();
            this.keyLayout = new System.Windows.Forms.TableLayoutPanel();
            this.keyLabel = new System.Windows.Forms.Label();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.pageGroupBox.SuspendLayout();
            this.pagePanel.SuspendLayout();
            this.pageLayout.SuspendLayout();
            this.registrationLayout.SuspendLayout();
            this.detailsLayout.SuspendLayout();
            this.modeLayout.SuspendLayout();
            this.actionPanel1.SuspendLayout();
            this.actionPanel2.SuspendLayout();
            this.actionPanel3.SuspendLayout();
            this.actionPanel4.SuspendLayout();
            this.actionPanel5.SuspendLayout();
            this.actionGroupBox.SuspendLayout();
            this.actionLayout.SuspendLayout();
            this.footerLayout.SuspendLayout();
            this.pagesFlowPanel.SuspendLayout();
            this.mainLayout.SuspendLayout();
            this.headerLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
            this.titlePanel.SuspendLayout();
            this.statusGroupBox.SuspendLayout();
            this.statusLayout.SuspendLayout();
            this.statusFlowPanel.SuspendLayout();
            this.keyLayout.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pageGroupBox
            // 
            this.pageGroupBox.Controls.Add(this.pagePanel);
            this.pageGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageGroupBox.Location = new System.Drawing.Point(210, 2);
            this.pageGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.pageGroupBox.Name = "pageGroupBox";
            this.pageGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.pageGroupBox.Size = new System.Drawing.Size(1068, 411);
            this.pageGroupBox.TabIndex = 1;
            this.pageGroupBox.TabStop = false;
            this.pageGroupBox.Text = "pageGroupBox";
            // 
            // pagePanel
            // 
            this.pagePanel.AutoScroll = true;
            this.pagePanel.Controls.Add(this.pageLayout);
            this.pagePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pagePanel.Location = new System.Drawing.Point(4, 19);
            this.pagePanel.Margin = new System.Windows.Forms.Padding(4);
            this.pagePanel.Name = "pagePanel";
            this.pagePanel.Size = new System.Drawing.Size(1060, 388);
            this.pagePanel.TabIndex = 26;
            // 
            // pageLayout
            // 
            this.pageLayout.AutoSize = true;
            this.pageLayout.ColumnCount = 1;
            this.pageLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.pageLayout.Controls.Add(this.optionCheckBox, 0, 0);
            this.pageLayout.Controls.Add(this.registrationLayout, 0, 1);
            this.pageLayout.Controls.Add(this.actionPanel1, 0, 2);
            this.pageLayout.Controls.Add(this.actionPanel2, 0, 3);
            this.pageLayout.Controls.Add(this.actionPanel3, 0, 4);
            this.pageLayout.Controls.Add(this.actionPanel4, 0, 5);
            this.pageLayout.Controls.Add(this.actionPanel5, 0, 6);
            this.pageLayout.Controls.Add(this.actionGroupBox, 0, 9);
            this.pageLayout.Dock = System.Windows.Forms.DockStyle.Top;
            this.pageLayout.Location = new System.Drawing.Point(0, 0);
            this.pageLayout.Margin = new System.Windows.Forms.Padding(4);
            this.pageLayout.Name = "pageLayout";
            this.pageLayout.RowCount = 11;
            this.pageLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pageLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pageLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pageLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pageLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pageLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pageLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pageLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pageLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pageLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.pageLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.pageLayout.Size = new System.Drawing.Size(1039, 550);
            this.pageLayout.TabIndex = 0;
            // 
            // optionCheckBox
            // 
            this.optionCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.optionCheckBox.AutoSize = true;
            this.optionCheckBox.Location = new System.Drawing.Point(4, 4);
            this.optionCheckBox.Margin = new System.Windows.Forms.Padding(4);
            this.optionCheckBox.Name = "optionCheckBox";
            this.optionCheckBox.Size = new System.Drawing.Size(511, 21);
            this.optionCheckBox.TabIndex = 1;
            this.optionCheckBox.Text = "optionCheckBox";
            this.optionCheckBox.UseVisualStyleBackColor = true;
            // 
            // registrationLayout
            // 
            this.registrationLayout.ColumnCount = 1;
            this.registrationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.registrationLayout.Controls.Add(this.detailsLayout, 0, 1);
            this.registrationLayout.Controls.Add(this.registerButton, 0, 2);
            this.registrationLayout.Controls.Add(this.modeLayout, 0, 0);
            this.registrationLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.registrationLayout.Location = new System.Drawing.Point(4, 33);
            this.registrationLayout.Margin = new System.Windows.Forms.Padding(4);
            this.registrationLayout.Name = "registrationLayout";
            this.registrationLayout.RowCount = 3;
            this.registrationLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.registrationLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.registrationLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.registrationLayout.Size = new System.Drawing.Size(1031, 100);
            this.registrationLayout.TabIndex = 1;
            // 
            // detailsLayout
            // 
            this.detailsLayout.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.detailsLayout.ColumnCount = 5;
            this.detailsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.detailsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.detailsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.detailsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.detailsLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.detailsLayout.Controls.Add(this.detailsLabel1, 0, 0);
            this.detailsLayout.Controls.Add(this.detailsTextBox1, 1, 0);
            this.detailsLayout.Controls.Add(this.detailsTextBox2, 2, 0);
            this.detailsLayout.Controls.Add(this.detailsLabel2, 3, 0);
            this.detailsLayout.Controls.Add(this.detailsTextBox3, 4, 0);
            this.detailsLayout.Location = new System.Drawing.Point(0, 32);
            this.detailsLayout.Margin = new System.Windows.Forms.Padding(0);
            this.detailsLayout.Name = "detailsLayout";
            this.detailsLayout.RowCount = 1;
            this.detailsLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.detailsLayout.Size = new System.Drawing.Size(1031, 32);
            this.detailsLayout.TabIndex = 32;
            // 
            // detailsLabel1
            // 
            this.detailsLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.detailsLabel1.AutoSize = true;
            this.detailsLabel1.Location = new System.Drawing.Point(4, 7);
            this.detailsLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.detailsLabel1.Name = "detailsLabel1";
            this.detailsLabel1.Size = new System.Drawing.Size(107, 17);
            this.detailsLabel1.TabIndex = 2;
            this.detailsLabel1.Text = "detailsLabel1";
            // 
            // detailsTextBox1
            // 
            this.detailsTextBox1.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.detailsTextBox1.Location = new System.Drawing.Point(119, 5);
            this.detailsTextBox1.Margin = new System.Windows.Forms.Padding(4);
            this.detailsTextBox1.Name = "detailsTextBox1";
            this.detailsTextBox1.Size = new System.Drawing.Size(250, 22);
            this.detailsTextBox1.TabIndex = 3;
            // 
            // detailsTextBox2
            // 
            this.detailsTextBox2.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.detailsTextBox2.Location = new System.Drawing.Point(377, 5);
            this.detailsTextBox2.Margin = new System.Windows.Forms.Padding(4);
            this.detailsTextBox2.Name = "detailsTextBox2";
            this.detailsTextBox2.Size = new System.Drawing.Size(250, 22);
            this.detailsTextBox2.TabIndex = 5;
            // 
            // detailsLabel2
            // 
            this.detailsLabel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.detailsLabel2.AutoSize = true;
            this.detailsLabel2.Location = new System.Drawing.Point(635, 7);
            this.detailsLabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.detailsLabel2.Name = "detailsLabel2";
            this.detailsLabel2.Size = new System.Drawing.Size(47, 17);
            this.detailsLabel2.TabIndex = 6;
            this.detailsLabel2.Text = "detailsLabel2";
            // 
            // detailsTextBox3
            // 
            this.detailsTextBox3.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.detailsTextBox3.Location = new System.Drawing.Point(690, 5);
            this.detailsTextBox3.Margin = new System.Windows.Forms.Padding(4);
            this.detailsTextBox3.Name = "detailsTextBox3";
            this.detailsTextBox3.Size = new System.Drawing.Size(337, 22);
            this.detailsTextBox3.TabIndex = 7;
            // 
            // registerButton
            // 
            this.registerButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.registerButton.Location = new System.Drawing.Point(802, 68);
            this.registerButton.Margin = new System.Windows.Forms.Padding(4);
            this.registerButton.Name = "registerButton";
            this.registerButton.Size = new System.Drawing.Size(225, 28);
            this.registerButton.TabIndex = 13;
            this.registerButton.Text = "registerButton";
            this.registerButton.UseVisualStyleBackColor = true;
            // 
            // modeLayout
            // 
            this.modeLayout.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.modeLayout.ColumnCount = 4;
            this.modeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.modeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.modeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.modeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.modeLayout.Controls.Add(this.firstModeRadioButton, 0, 0);
            this.modeLayout.Controls.Add(this.secondModeRadioButton, 1, 0);
            this.modeLayout.Controls.Add(this.modeLabel, 2, 0);
            this.modeLayout.Controls.Add(this.modeTextBox, 3, 0);
            this.modeLayout.Location = new System.Drawing.Point(0, 0);
            this.modeLayout.Margin = new System.Windows.Forms.Padding(0);
            this.modeLayout.Name = "modeLayout";
            this.modeLayout.RowCount = 1;
            this.modeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.modeLayout.Size = new System.Drawing.Size(1031, 32);
            this.modeLayout.TabIndex = 31;
            // 
            // firstModeRadioButton
            // 
            this.firstModeRadioButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.firstModeRadioButton.AutoSize = true;
            this.firstModeRadioButton.Location = new System.Drawing.Point(4, 5);
            this.firstModeRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.firstModeRadioButton.Name = "firstModeRadioButton";
            this.firstModeRadioButton.Size = new System.Drawing.Size(107, 21);
            this.firstModeRadioButton.TabIndex = 0;
            this.firstModeRadioButton.Text = "firstModeRadioButton";
            this.firstModeRadioButton.UseVisualStyleBackColor = true;
            // 
            // secondModeRadioButton
            // 
            this.secondModeRadioButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.secondModeRadioButton.AutoSize = true;
            this.secondModeRadioButton.Checked = true;
            this.secondModeRadioButton.Location = new System.Drawing.Point(119, 5);
            this.secondModeRadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.secondModeRadioButton.Name = "secondModeRadioButton";
            this.secondModeRadioButton.Size = new System.Drawing.Size(98, 21);
            this.secondModeRadioButton.TabIndex = 1;
            this.secondModeRadioButton.TabStop = true;
            this.secondModeRadioButton.Text = "secondModeRadioButton";
            this.secondModeRadioButton.UseVisualStyleBackColor = true;
            // 
            // modeLabel
            // 
            this.modeLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.modeLabel.AutoSize = true;
            this.modeLabel.Location = new System.Drawing.Point(225, 7);
            this.modeLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.modeLabel.Name = "modeLabel";
            this.modeLabel.Size = new System.Drawing.Size(85, 17);
            this.modeLabel.TabIndex = 0;
            this.modeLabel.Text = "modeLabel";
            // 
            // modeTextBox
            // 
            this.modeTextBox.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.modeTextBox.Location = new System.Drawing.Point(318, 5);
            this.modeTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.modeTextBox.Name = "modeTextBox";
            this.modeTextBox.Size = new System.Drawing.Size(709, 22);
            this.modeTextBox.TabIndex = 1;
            // 
            // actionPanel1
            // 
            this.actionPanel1.Controls.Add(this.actionLabel1);
            this.actionPanel1.Controls.Add(this.actionLinkLabel1);
            this.actionPanel1.Controls.Add(this.actionButton1);
            this.actionPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionPanel1.Location = new System.Drawing.Point(4, 141);
            this.actionPanel1.Margin = new System.Windows.Forms.Padding(4);
            this.actionPanel1.Name = "actionPanel1";
            this.actionPanel1.Size = new System.Drawing.Size(1031, 62);
            this.actionPanel1.TabIndex = 2;
            // 
            // actionLabel1
            // 
            this.actionLabel1.AutoSize = true;
            this.actionLabel1.Location = new System.Drawing.Point(7, 12);
            this.actionLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.actionLabel1.Name = "actionLabel1";
            this.actionLabel1.Size = new System.Drawing.Size(397, 17);
            this.actionLabel1.TabIndex = 0;
            this.actionLabel1.Text = "actionLabel1";
            // 
            // actionLinkLabel1
            // 
            this.actionLinkLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.actionLinkLabel1.AutoSize = true;
            this.actionLinkLabel1.Location = new System.Drawing.Point(417, 11);
            this.actionLinkLabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.actionLinkLabel1.Name = "actionLinkLabel1";
            this.actionLinkLabel1.Size = new System.Drawing.Size(53, 17);
            this.actionLinkLabel1.TabIndex = 1;
            this.actionLinkLabel1.TabStop = true;
            this.actionLinkLabel1.Text = "actionLinkLabel";
            // 
            // actionButton1
            // 
            this.actionButton1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.actionButton1.AutoSize = true;
            this.actionButton1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.actionButton1.Location = new System.Drawing.Point(481, 5);
            this.actionButton1.Margin = new System.Windows.Forms.Padding(4);
            this.actionButton1.Name = "actionButton1";
            this.actionButton1.Size = new System.Drawing.Size(97, 27);
            this.actionButton1.TabIndex = 2;
            this.actionButton1.Text = "actionButton";
            this.actionButton1.UseVisualStyleBackColor = true;
            // 
            // actionPanel2
            // 
            this.actionPanel2.Controls.Add(this.actionButton2);
            this.actionPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionPanel2.Location = new System.Drawing.Point(4, 211);
            this.actionPanel2.Margin = new System.Windows.Forms.Padding(4);
            this.actionPanel2.Name = "actionPanel2";
            this.actionPanel2.Size = new System.Drawing.Size(1031, 52);
            this.actionPanel2.TabIndex = 3;
            // 
            // actionButton2
            // 
            this.actionButton2.Location = new System.Drawing.Point(4, 7);
            this.actionButton2.Margin = new System.Windows.Forms.Padding(4);
            this.actionButton2.Name = "actionButton2";
            this.actionButton2.Size = new System.Drawing.Size(113, 28);
            this.actionButton2.TabIndex = 0;
            this.actionButton2.Text = "actionButton2";
            this.actionButton2.UseVisualStyleBackColor = true;
            // 
            // actionPanel3
            // 
            this.actionPanel3.Controls.Add(this.actionLinkLabel3);
            this.actionPanel3.Controls.Add(this.actionButton3);
            this.actionPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionPanel3.Location = new System.Drawing.Point(4, 271);
            this.actionPanel3.Margin = new System.Windows.Forms.Padding(4);
            this.actionPanel3.Name = "actionPanel3";
            this.actionPanel3.Size = new System.Drawing.Size(1031, 53);
            this.actionPanel3.TabIndex = 4;
            // 
            // actionLinkLabel3
            // 
            this.actionLinkLabel3.AutoSize = true;
            this.actionLinkLabel3.Location = new System.Drawing.Point(4, 14);
            this.actionLinkLabel3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.actionLinkLabel3.Name = "actionLinkLabel3";
            this.actionLinkLabel3.Size = new System.Drawing.Size(234, 17);
            this.actionLinkLabel3.TabIndex = 0;
            this.actionLinkLabel3.TabStop = true;
            this.actionLinkLabel3.Text = "actionLinkLabel3";
            // 
            // actionButton3
            // 
            this.actionButton3.AutoSize = true;
            this.actionButton3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.actionButton3.Location = new System.Drawing.Point(257, 7);
            this.actionButton3.Margin = new System.Windows.Forms.Padding(4);
            this.actionButton3.Name = "actionButton3";
            this.actionButton3.Size = new System.Drawing.Size(97, 27);
            this.actionButton3.TabIndex = 1;
            this.actionButton3.Text = "actionButton";
            this.actionButton3.UseVisualStyleBackColor = true;
            // 
            // actionPanel4
            // 
            this.actionPanel4.Controls.Add(this.actionButton4);
            this.actionPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionPanel4.Location = new System.Drawing.Point(4, 332);
            this.actionPanel4.Margin = new System.Windows.Forms.Padding(4);
            this.actionPanel4.Name = "actionPanel4";
            this.actionPanel4.Size = new System.Drawing.Size(1031, 71);
            this.actionPanel4.TabIndex = 5;
            // 
            // actionButton4
            // 
            this.actionButton4.Location = new System.Drawing.Point(8, 7);
            this.actionButton4.Margin = new System.Windows.Forms.Padding(4);
            this.actionButton4.Name = "actionButton4";
            this.actionButton4.Size = new System.Drawing.Size(352, 28);
            this.actionButton4.TabIndex = 0;
            this.actionButton4.Text = "actionButton4";
            this.actionButton4.UseVisualStyleBackColor = true;
            // 
            // actionPanel5
            // 
            this.actionPanel5.Controls.Add(this.actionLabel5);
            this.actionPanel5.Controls.Add(this.actionLinkLabel5);
            this.actionPanel5.Controls.Add(this.actionButton5);
            this.actionPanel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionPanel5.Location = new System.Drawing.Point(4, 411);
            this.actionPanel5.Margin = new System.Windows.Forms.Padding(4);
            this.actionPanel5.Name = "actionPanel5";
            this.actionPanel5.Size = new System.Drawing.Size(1031, 62);
            this.actionPanel5.TabIndex = 6;
            // 
            // actionLabel5
            // 
            this.actionLabel5.AutoSize = true;
            this.actionLabel5.Location = new System.Drawing.Point(15, 17);
            this.actionLabel5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.actionLabel5.Name = "actionLabel5";
            this.actionLabel5.Size = new System.Drawing.Size(243, 17);
            this.actionLabel5.TabIndex = 0;
            this.actionLabel5.Text = "actionLabel5";
            // 
            // actionLinkLabel5
            // 
            this.actionLinkLabel5.AutoSize = true;
            this.actionLinkLabel5.Location = new System.Drawing.Point(265, 17);
            this.actionLinkLabel5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.actionLinkLabel5.Name = "actionLinkLabel5";
            this.actionLinkLabel5.Size = new System.Drawing.Size(53, 17);
            this.actionLinkLabel5.TabIndex = 1;
            this.actionLinkLabel5.TabStop = true;
            this.actionLinkLabel5.Text = "actionLinkLabel";
            // 
            // actionButton5
            // 
            this.actionButton5.AutoSize = true;
            this.actionButton5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.actionButton5.Location = new System.Drawing.Point(329, 11);
            this.actionButton5.Margin = new System.Windows.Forms.Padding(4);
            this.actionButton5.Name = "actionButton5";
            this.actionButton5.Size = new System.Drawing.Size(97, 27);
            this.actionButton5.TabIndex = 2;
            this.actionButton5.Text = "actionButton";
            this.actionButton5.UseVisualStyleBackColor = true;
            // 
            // actionGroupBox
            // 
            this.actionGroupBox.AutoSize = true;
            this.actionGroupBox.Controls.Add(this.actionLayout);
            this.actionGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionGroupBox.Location = new System.Drawing.Point(4, 481);
            this.actionGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.actionGroupBox.Name = "actionGroupBox";
            this.actionGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.actionGroupBox.Size = new System.Drawing.Size(1031, 59);
            this.actionGroupBox.TabIndex = 2;
            this.actionGroupBox.TabStop = false;
            this.actionGroupBox.Text = "actionGroupBox";
            // 
            // actionLayout
            // 
            this.actionLayout.AutoSize = true;
            this.actionLayout.ColumnCount = 3;
            this.actionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.actionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.actionLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.actionLayout.Controls.Add(this.actionLabel6, 0, 0);
            this.actionLayout.Controls.Add(this.actionTextBox6, 1, 0);
            this.actionLayout.Controls.Add(this.actionButton6, 2, 0);
            this.actionLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionLayout.Location = new System.Drawing.Point(4, 19);
            this.actionLayout.Margin = new System.Windows.Forms.Padding(4);
            this.actionLayout.Name = "actionLayout";
            this.actionLayout.RowCount = 1;
            this.actionLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.actionLayout.Size = new System.Drawing.Size(1023, 36);
            this.actionLayout.TabIndex = 0;
            // 
            // actionLabel6
            // 
            this.actionLabel6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.actionLabel6.AutoSize = true;
            this.actionLabel6.Location = new System.Drawing.Point(4, 9);
            this.actionLabel6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.actionLabel6.Name = "actionLabel6";
            this.actionLabel6.Size = new System.Drawing.Size(187, 17);
            this.actionLabel6.TabIndex = 1;
            this.actionLabel6.Text = "actionLabel6";
            // 
            // actionTextBox6
            // 
            this.actionTextBox6.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.actionTextBox6.Location = new System.Drawing.Point(199, 7);
            this.actionTextBox6.Margin = new System.Windows.Forms.Padding(4);
            this.actionTextBox6.Name = "actionTextBox6";
            this.actionTextBox6.Size = new System.Drawing.Size(687, 22);
            this.actionTextBox6.TabIndex = 0;
            // 
            // actionButton6
            // 
            this.actionButton6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.actionButton6.Location = new System.Drawing.Point(894, 4);
            this.actionButton6.Margin = new System.Windows.Forms.Padding(4);
            this.actionButton6.Name = "actionButton6";
            this.actionButton6.Size = new System.Drawing.Size(125, 28);
            this.actionButton6.TabIndex = 0;
            this.actionButton6.Text = "actionButton6";
            this.actionButton6.UseVisualStyleBackColor = true;
            // 
            // footerLabel
            // 
            this.footerLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.footerLabel.AutoSize = true;
            this.footerLayout.SetColumnSpan(this.footerLabel, 3);
            this.footerLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.footerLabel.Location = new System.Drawing.Point(1198, 13);
            this.footerLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.footerLabel.Name = "footerLabel";
            this.footerLabel.Size = new System.Drawing.Size(79, 17);
            this.footerLabel.TabIndex = 0;
            this.footerLabel.Text = "footerLabel";
            // 
            // keyTextBox
            // 
            this.keyTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyTextBox.Location = new System.Drawing.Point(113, 4);
            this.keyTextBox.Margin = new System.Windows.Forms.Padding(4);
            this.keyTextBox.Multiline = true;
            this.keyTextBox.Name = "keyTextBox";
            this.keyTextBox.ReadOnly = true;
            this.keyTextBox.Size = new System.Drawing.Size(628, 39);
            this.keyTextBox.TabIndex = 1;
            // 
            // keyButton
            // 
            this.keyButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.keyButton.Location = new System.Drawing.Point(749, 15);
            this.keyButton.Margin = new System.Windows.Forms.Padding(4);
            this.keyButton.Name = "keyButton";
            this.keyButton.Size = new System.Drawing.Size(151, 28);
            this.keyButton.TabIndex = 2;
            this.keyButton.Text = "keyButton";
            this.keyButton.UseVisualStyleBackColor = true;
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(4, 169);
            this.messageLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(52, 17);
            this.messageLabel.TabIndex = 1;
            this.messageLabel.Text = "messageLabel";
            // 
            // hintLabel
            // 
            this.hintLabel.AutoSize = true;
            this.hintLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.hintLabel.Location = new System.Drawing.Point(4, 105);
            this.hintLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.hintLabel.Name = "hintLabel";
            this.hintLabel.Padding = new System.Windows.Forms.Padding(4);
            this.hintLabel.Size = new System.Drawing.Size(120, 25);
            this.hintLabel.TabIndex = 2;
            this.hintLabel.Text = "hintLabel";
            // 
            // ButtonOK
            // 
            this.ButtonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.ButtonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonOK.Location = new System.Drawing.Point(1169, 48);
            this.ButtonOK.Margin = new System.Windows.Forms.Padding(4);
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.Size = new System.Drawing.Size(108, 28);
            this.ButtonOK.TabIndex = 1;
            this.ButtonOK.Text = "OK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            // 
            // statusDetailsLabel
            // 
            this.statusDetailsLabel.AutoSize = true;
            this.statusDetailsLabel.Location = new System.Drawing.Point(4, 25);
            this.statusDetailsLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.statusDetailsLabel.Name = "statusDetailsLabel";
            this.statusDetailsLabel.Padding = new System.Windows.Forms.Padding(4);
            this.statusDetailsLabel.Size = new System.Drawing.Size(375, 25);
            this.statusDetailsLabel.TabIndex = 0;
            this.statusDetailsLabel.Text = "statusDetailsLabel";
            // 
            // footerLayout
            // 
            this.footerLayout.ColumnCount = 3;
            this.footerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.footerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.footerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.footerLayout.Controls.Add(this.footerLabel, 0, 0);
            this.footerLayout.Controls.Add(this.footerLinkLabel, 0, 1);
            this.footerLayout.Controls.Add(this.footerButton, 1, 1);
            this.footerLayout.Controls.Add(this.ButtonOK, 2, 1);
            this.footerLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.footerLayout.Location = new System.Drawing.Point(4, 613);
            this.footerLayout.Margin = new System.Windows.Forms.Padding(4);
            this.footerLayout.Name = "footerLayout";
            this.footerLayout.RowCount = 2;
            this.footerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.footerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.footerLayout.Size = new System.Drawing.Size(1281, 80);
            this.footerLayout.TabIndex = 2;
            // 
            // footerLinkLabel
            // 
            this.footerLinkLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.footerLinkLabel.AutoSize = true;
            this.footerLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(42, 17);
            this.footerLinkLabel.Location = new System.Drawing.Point(186, 52);
            this.footerLinkLabel.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.footerLinkLabel.Name = "footerLinkLabel";
            this.footerLinkLabel.Size = new System.Drawing.Size(567, 20);
            this.footerLinkLabel.TabIndex = 2;
            this.footerLinkLabel.TabStop = true;
            this.footerLinkLabel.Text = "footerLinkLabel";
            this.footerLinkLabel.UseCompatibleTextRendering = true;
            // 
            // footerButton
            // 
            this.footerButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.footerButton.Location = new System.Drawing.Point(941, 48);
            this.footerButton.Margin = new System.Windows.Forms.Padding(4);
            this.footerButton.Name = "footerButton";
            this.footerButton.Size = new System.Drawing.Size(220, 28);
            this.footerButton.TabIndex = 1;
            this.footerButton.Text = "footerButton";
            this.footerButton.UseVisualStyleBackColor = true;
            // 
            // pagesFlowPanel
            // 
            this.pagesFlowPanel.AutoSize = true;
            this.pagesFlowPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pagesFlowPanel.Controls.Add(this.page1RadioButton);
            this.pagesFlowPanel.Controls.Add(this.page2RadioButton);
            this.pagesFlowPanel.Controls.Add(this.page3RadioButton);
            this.pagesFlowPanel.Controls.Add(this.navigationButton);
            this.pagesFlowPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pagesFlowPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.pagesFlowPanel.Location = new System.Drawing.Point(3, 2);
            this.pagesFlowPanel.Margin = new System.Windows.Forms.Padding(4);
            this.pagesFlowPanel.Name = "pagesFlowPanel";
            this.pagesFlowPanel.Size = new System.Drawing.Size(207, 411);
            this.pagesFlowPanel.TabIndex = 0;
            // 
            // page1RadioButton
            // 
            this.page1RadioButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.page1RadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.page1RadioButton.AutoSize = true;
            this.page1RadioButton.Location = new System.Drawing.Point(4, 4);
            this.page1RadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.page1RadioButton.Name = "page1RadioButton";
            this.page1RadioButton.Size = new System.Drawing.Size(197, 27);
            this.page1RadioButton.TabIndex = 0;
            this.page1RadioButton.TabStop = true;
            this.page1RadioButton.Text = "page1RadioButton";
            this.page1RadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.page1RadioButton.UseVisualStyleBackColor = true;
            // 
            // page2RadioButton
            // 
            this.page2RadioButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.page2RadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.page2RadioButton.AutoSize = true;
            this.page2RadioButton.Location = new System.Drawing.Point(4, 39);
            this.page2RadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.page2RadioButton.Name = "page2RadioButton";
            this.page2RadioButton.Size = new System.Drawing.Size(197, 44);
            this.page2RadioButton.TabIndex = 1;
            this.page2RadioButton.TabStop = true;
            this.page2RadioButton.Text = "page2RadioButton";
            this.page2RadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.page2RadioButton.UseVisualStyleBackColor = true;
            // 
            // page3RadioButton
            // 
            this.page3RadioButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.page3RadioButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.page3RadioButton.AutoSize = true;
            this.page3RadioButton.Location = new System.Drawing.Point(4, 91);
            this.page3RadioButton.Margin = new System.Windows.Forms.Padding(4);
            this.page3RadioButton.Name = "page3RadioButton";
            this.page3RadioButton.Size = new System.Drawing.Size(197, 44);
            this.page3RadioButton.TabIndex = 2;
            this.page3RadioButton.TabStop = true;
            this.page3RadioButton.Text = "page3RadioButton";
            this.page3RadioButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.page3RadioButton.UseVisualStyleBackColor = true;
            // 
            // navigationButton
            // 
            this.navigationButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.navigationButton.AutoSize = true;
            this.navigationButton.Location = new System.Drawing.Point(4, 143);
            this.navigationButton.Margin = new System.Windows.Forms.Padding(4);
            this.navigationButton.Name = "navigationButton";
            this.navigationButton.Size = new System.Drawing.Size(197, 54);
            this.navigationButton.TabIndex = 3;
            this.navigationButton.Text = "navigationButton";
            this.navigationButton.UseVisualStyleBackColor = true;
            // 
            // mainLayout
            // 
            this.mainLayout.ColumnCount = 1;
            this.mainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayout.Controls.Add(this.headerLayout, 0, 0);
            this.mainLayout.Controls.Add(this.messageLabel, 0, 1);
            this.mainLayout.Controls.Add(this.contentPanel, 0, 2);
            this.mainLayout.Controls.Add(this.footerLayout, 0, 3);
            this.mainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayout.Location = new System.Drawing.Point(0, 0);
            this.mainLayout.Margin = new System.Windows.Forms.Padding(4);
            this.mainLayout.Name = "mainLayout";
            this.mainLayout.RowCount = 4;
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainLayout.Size = new System.Drawing.Size(1289, 697);
            this.mainLayout.TabIndex = 1;
            // 
            // headerLayout
            // 
            this.headerLayout.AutoSize = true;
            this.headerLayout.ColumnCount = 3;
            this.headerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.headerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.headerLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.headerLayout.Controls.Add(this.logoPictureBox, 0, 0);
            this.headerLayout.Controls.Add(this.titlePanel, 1, 0);
            this.headerLayout.Controls.Add(this.statusGroupBox, 2, 0);
            this.headerLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.headerLayout.Location = new System.Drawing.Point(4, 4);
            this.headerLayout.Margin = new System.Windows.Forms.Padding(4);
            this.headerLayout.Name = "headerLayout";
            this.headerLayout.RowCount = 1;
            this.headerLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.headerLayout.Size = new System.Drawing.Size(1281, 161);
            this.headerLayout.TabIndex = 0;
            // 
            // logoPictureBox
            // 
            this.logoPictureBox.ErrorImage = null;
            this.logoPictureBox.Image = global::SolroFen.Properties.Resources.SolroFen_Logo2;
            this.logoPictureBox.InitialImage = null;
            this.logoPictureBox.Location = new System.Drawing.Point(0, 0);
            this.logoPictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.logoPictureBox.Name = "logoPictureBox";
            this.logoPictureBox.Size = new System.Drawing.Size(147, 160);
            this.logoPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoPictureBox.TabIndex = 2;
            this.logoPictureBox.TabStop = false;
            // 
            // titlePanel
            // 
            this.titlePanel.AutoSize = true;
            this.titlePanel.Controls.Add(this.infoLabel);
            this.titlePanel.Controls.Add(this.titleLabel);
            this.titlePanel.Controls.Add(this.subtitleLabel);
            this.titlePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.titlePanel.Location = new System.Drawing.Point(151, 4);
            this.titlePanel.Margin = new System.Windows.Forms.Padding(4);
            this.titlePanel.Name = "titlePanel";
            this.titlePanel.Size = new System.Drawing.Size(198, 153);
            this.titlePanel.TabIndex = 0;
            // 
            // infoLabel
            // 
            this.infoLabel.AutoSize = true;
            this.infoLabel.Location = new System.Drawing.Point(4, 42);
            this.infoLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(154, 17);
            this.infoLabel.TabIndex = 2;
            this.infoLabel.Text = "infoLabel";
            // 
            // titleLabel
            // 
            this.titleLabel.AutoSize = true;
            this.titleLabel.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.titleLabel.Location = new System.Drawing.Point(4, 0);
            this.titleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(109, 20);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "titleLabel";
            // 
            // subtitleLabel
            // 
            this.subtitleLabel.AutoSize = true;
            this.subtitleLabel.Location = new System.Drawing.Point(4, 23);
            this.subtitleLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.subtitleLabel.Name = "subtitleLabel";
            this.subtitleLabel.Size = new System.Drawing.Size(190, 17);
            this.subtitleLabel.TabIndex = 1;
            this.subtitleLabel.Text = "subtitleLabel";
            // 
            // statusGroupBox
            // 
            this.statusGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.statusGroupBox.AutoSize = true;
            this.statusGroupBox.Controls.Add(this.statusLayout);
            this.statusGroupBox.Location = new System.Drawing.Point(357, 4);
            this.statusGroupBox.Margin = new System.Windows.Forms.Padding(4);
            this.statusGroupBox.Name = "statusGroupBox";
            this.statusGroupBox.Padding = new System.Windows.Forms.Padding(4);
            this.statusGroupBox.Size = new System.Drawing.Size(920, 153);
            this.statusGroupBox.TabIndex = 1;
            this.statusGroupBox.TabStop = false;
            this.statusGroupBox.Text = "statusGroupBox";
            // 
            // statusLayout
            // 
            this.statusLayout.AutoSize = true;
            this.statusLayout.ColumnCount = 1;
            this.statusLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.statusLayout.Controls.Add(this.statusDetailsLabel, 0, 1);
            this.statusLayout.Controls.Add(this.statusFlowPanel, 0, 0);
            this.statusLayout.Controls.Add(this.keyLayout, 0, 2);
            this.statusLayout.Controls.Add(this.hintLabel, 0, 3);
            this.statusLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statusLayout.Location = new System.Drawing.Point(4, 19);
            this.statusLayout.Margin = new System.Windows.Forms.Padding(4);
            this.statusLayout.Name = "statusLayout";
            this.statusLayout.RowCount = 4;
            this.statusLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.statusLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.statusLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.statusLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.statusLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.statusLayout.Size = new System.Drawing.Size(912, 130);
            this.statusLayout.TabIndex = 0;
            // 
            // statusFlowPanel
            // 
            this.statusFlowPanel.AutoSize = true;
            this.statusFlowPanel.Controls.Add(this.statusCaptionLabel);
            this.statusFlowPanel.Controls.Add(this.statusValueLabel);
            this.statusFlowPanel.Location = new System.Drawing.Point(4, 4);
            this.statusFlowPanel.Margin = new System.Windows.Forms.Padding(4);
            this.statusFlowPanel.Name = "statusFlowPanel";
            this.statusFlowPanel.Size = new System.Drawing.Size(211, 17);
            this.statusFlowPanel.TabIndex = 26;
            // 
            // statusCaptionLabel
            // 
            this.statusCaptionLabel.AutoSize = true;
            this.statusCaptionLabel.Location = new System.Drawing.Point(4, 0);
            this.statusCaptionLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.statusCaptionLabel.Name = "statusCaptionLabel";
            this.statusCaptionLabel.Size = new System.Drawing.Size(92, 17);
            this.statusCaptionLabel.TabIndex = 0;
            this.statusCaptionLabel.Text = "statusCaptionLabel";
            // 
            // statusValueLabel
            // 
            this.statusValueLabel.AutoSize = true;
            this.statusValueLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.statusValueLabel.Location = new System.Drawing.Point(104, 0);
            this.statusValueLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.statusValueLabel.Name = "statusValueLabel";
            this.statusValueLabel.Size = new System.Drawing.Size(103, 17);
            this.statusValueLabel.TabIndex = 1;
            this.statusValueLabel.Text = "statusValueLabel";
            // 
            // keyLayout
            // 
            this.keyLayout.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.keyLayout.ColumnCount = 3;
            this.keyLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.keyLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.keyLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.keyLayout.Controls.Add(this.keyLabel, 0, 0);
            this.keyLayout.Controls.Add(this.keyTextBox, 1, 0);
            this.keyLayout.Controls.Add(this.keyButton, 2, 0);
            this.keyLayout.Location = new System.Drawing.Point(4, 54);
            this.keyLayout.Margin = new System.Windows.Forms.Padding(4);
            this.keyLayout.Name = "keyLayout";
            this.keyLayout.RowCount = 1;
            this.keyLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.keyLayout.Size = new System.Drawing.Size(904, 47);
            this.keyLayout.TabIndex = 1;
            // 
            // keyLabel
            // 
            this.keyLabel.AutoSize = true;
            this.keyLabel.Location = new System.Drawing.Point(4, 0);
            this.keyLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.keyLabel.Name = "keyLabel";
            this.keyLabel.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.keyLabel.Size = new System.Drawing.Size(101, 25);
            this.keyLabel.TabIndex = 0;
            this.keyLabel.Text = "keyLabel";
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.pageGroupBox);
            this.contentPanel.Controls.Add(this.pagesFlowPanel);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(4, 190);
            this.contentPanel.Margin = new System.Windows.Forms.Padding(4);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.contentPanel.Size = new System.Drawing.Size(1281, 415);
            this.contentPanel.TabIndex = 15;
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonOK;
            this.ClientSize = new System.Drawing.Size(1289, 697);
            this.Controls.Add(this.mainLayout);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1194, 726);
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About SolroFen";
            this.pageGroupBox.ResumeLayout(false);
            this.pagePanel.ResumeLayout(false);
            this.pagePanel.PerformLayout();
            this.pageLayout.ResumeLayout(false);
            this.pageLayout.PerformLayout();
            this.registrationLayout.ResumeLayout(false);
            this.detailsLayout.ResumeLayout(false);
            this.detailsLayout.PerformLayout();
            this.modeLayout.ResumeLayout(false);
            this.modeLayout.PerformLayout();
            this.actionPanel1.ResumeLayout(false);
            this.actionPanel1.PerformLayout();
            this.actionPanel2.ResumeLayout(false);
            this.actionPanel3.ResumeLayout(false);
            this.actionPanel3.PerformLayout();
            this.actionPanel4.ResumeLayout(false);
            this.actionPanel5.ResumeLayout(false);
            this.actionPanel5.PerformLayout();
            this.actionGroupBox.ResumeLayout(false);
            this.actionGroupBox.PerformLayout();
            this.actionLayout.ResumeLayout(false);
            this.actionLayout.PerformLayout();
            this.footerLayout.ResumeLayout(false);
            this.footerLayout.PerformLayout();
            this.pagesFlowPanel.ResumeLayout(false);
            this.pagesFlowPanel.PerformLayout();
            this.mainLayout.ResumeLayout(false);
            this.mainLayout.PerformLayout();
            this.headerLayout.ResumeLayout(false);
            this.headerLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
            this.titlePanel.ResumeLayout(false);
            this.titlePanel.PerformLayout();
            this.statusGroupBox.ResumeLayout(false);
            this.statusGroupBox.PerformLayout();
            this.statusLayout.ResumeLayout(false);
            this.statusLayout.PerformLayout();
            this.statusFlowPanel.ResumeLayout(false);
            this.statusFlowPanel.PerformLayout();
            this.keyLayout.ResumeLayout(false);
            this.keyLayout.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
