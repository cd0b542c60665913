namespace SolroFen.Features.ObjectSearch
{
    public partial class ObjectSearchControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjectSearchControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.bottomToolStrip = new System.Windows.Forms.ToolStrip();
            this.bottomButton1 = new System.Windows.Forms.ToolStripButton();
            this.bottomButton2 = new System.Windows.Forms.ToolStripButton();
            this.bottomButton3 = new System.Windows.Forms.ToolStripButton();
            this.bottomLabel = new System.Windows.Forms.ToolStripLabel();
            this.bottomRightLabel = new System.Windows.Forms.ToolStripLabel();
            this.topToolStrip = new System.Windows.Forms.ToolStrip();
            this.topButton1 = new System.Windows.Forms.ToolStripButton();
            this.topDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.topButton2 = new System.Windows.Forms.ToolStripButton();
            this.topButton3 = new System.Windows.Forms.ToolStripButton();
            this.topButton4 = new System.Windows.Forms.ToolStripButton();
            this.topButton5 = new System.Windows.Forms.ToolStripButton();
            this.topButton6 = new System.Windows.Forms.ToolStripButton();
            this.topButton7 = new System.Windows.Forms.ToolStripButton();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.gridColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.gridMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.gridMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.treeView = new System.Windows.Forms.TreeView();
            this.splitter = new System.Windows.Forms.Splitter();
            this.tableLabel = new System.Windows.Forms.Label();
            this.tableButton1 = new System.Windows.Forms.Button();
            this.tableButton2 = new System.Windows.Forms.Button();
            this.bottomTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.topPanel = new System.Windows.Forms.Panel();
            this.panelLabel = new System.Windows.Forms.Label();
            this.panelTextBox = new System.Windows.Forms.TextBox();
            this.panelButton = new System.Windows.Forms.Button();
            this.gridMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.bottomToolStrip.SuspendLayout();
            this.topToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.gridContextMenu.SuspendLayout();
            this.bottomTableLayoutPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bottomToolStrip
            // 
            this.bottomToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bottomToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.bottomToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bottomButton1,
            this.bottomButton2,
            this.bottomButton3,
            this.bottomLabel,
            this.bottomRightLabel});
            this.bottomToolStrip.Location = new System.Drawing.Point(0, 435);
            this.bottomToolStrip.Name = GetString(62614);
            this.bottomToolStrip.Size = new System.Drawing.Size(567, 27);
            this.bottomToolStrip.TabIndex = 1;
            this.bottomToolStrip.Text = GetString(62644);
            // 
            // bottomButton1
            // 
            this.bottomButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bottomButton1.Image = GetBottomButton1Image();
            this.bottomButton1.ImageTransparentColor = GetImageTransparentColor();
            this.bottomButton1.Name = GetString(62674);
            this.bottomButton1.Size = new System.Drawing.Size(24, 24);
            this.bottomButton1.Text = GetString(62708);
            // 
            // bottomButton2
            // 
            this.bottomButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bottomButton2.Image = GetBottomButton2Image();
            this.bottomButton2.ImageTransparentColor = GetImageTransparentColor();
            this.bottomButton2.Name = GetString(62762);
            this.bottomButton2.Size = new System.Drawing.Size(24, 24);
            this.bottomButton2.Text = GetString(62794);
            // 
            // bottomButton3
            // 
            this.bottomButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bottomButton3.Image = GetBottomButton3Image();
            this.bottomButton3.ImageTransparentColor = GetImageTransparentColor();
            this.bottomButton3.Name = GetString(62824);
            this.bottomButton3.Size = new System.Drawing.Size(24, 24);
            this.bottomButton3.Text = GetString(62876);
            // 
            // bottomLabel
            // 
            this.bottomLabel.Name = GetString(62978);
            this.bottomLabel.Size = new System.Drawing.Size(58, 24);
            this.bottomLabel.Text = GetString(62996);
            // 
            // bottomRightLabel
            // 
            this.bottomRightLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bottomRightLabel.Name = GetString(63014);
            this.bottomRightLabel.Size = new System.Drawing.Size(262, 24);
            this.bottomRightLabel.Text = GetString(63030);
            // 
            // topToolStrip
            // 
            this.topToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.topToolStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.topToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.topButton1,
            this.topDropDownButton,
            this.topButton2,
            this.topButton3,
            this.topButton4,
            this.topButton5,
            this.topButton6,
            this.topButton7});
            this.topToolStrip.Location = new System.Drawing.Point(0, 0);
            this.topToolStrip.Name = GetString(63108);
            this.topToolStrip.Size = new System.Drawing.Size(567, 27);
            this.topToolStrip.TabIndex = 2;
            this.topToolStrip.Text = GetString(63132);
            // 
            // topButton1
            // 
            this.topButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.topButton1.Image = GetTopButton1Image();
            this.topButton1.ImageTransparentColor = GetImageTransparentColor();
            this.topButton1.Name = GetString(63154);
            this.topButton1.Size = new System.Drawing.Size(24, 24);
            this.topButton1.Text = GetString(63208);
            // 
            // topDropDownButton
            // 
            this.topDropDownButton.BackColor = GetButtonBackColor();
            this.topDropDownButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.topDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject(GetString(63286))));
            this.topDropDownButton.ImageTransparentColor = GetImageTransparentColor();
            this.topDropDownButton.Name = GetString(63338);
            this.topDropDownButton.Size = new System.Drawing.Size(156, 24);
            this.topDropDownButton.Text = GetString(63378);
            // 
            // topButton2
            // 
            this.topButton2.Image = GetTopButton2Image();
            this.topButton2.ImageTransparentColor = GetImageTransparentColor();
            this.topButton2.Name = GetString(63420);
            this.topButton2.Size = new System.Drawing.Size(64, 24);
            this.topButton2.Text = GetString(63450);
            // 
            // topButton3
            // 
            this.topButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.topButton3.Image = GetTopButton3Image();
            this.topButton3.ImageTransparentColor = GetImageTransparentColor();
            this.topButton3.Name = GetString(63462);
            this.topButton3.Size = new System.Drawing.Size(24, 24);
            this.topButton3.Text = GetString(7126);
            // 
            // topButton4
            // 
            this.topButton4.Checked = true;
            this.topButton4.CheckOnClick = true;
            this.topButton4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.topButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.topButton4.Image = GetTopButton4Image();
            this.topButton4.ImageTransparentColor = GetImageTransparentColor();
            this.topButton4.Name = GetString(63484);
            this.topButton4.Size = new System.Drawing.Size(24, 24);
            this.topButton4.Text = GetString(63530);
            // 
            // topButton5
            // 
            this.topButton5.CheckOnClick = true;
            this.topButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.topButton5.Image = GetTopButton5Image();
            this.topButton5.ImageTransparentColor = GetImageTransparentColor();
            this.topButton5.Name = GetString(63594);
            this.topButton5.Size = new System.Drawing.Size(24, 24);
            this.topButton5.Text = GetString(63636);
            // 
            // topButton6
            // 
            this.topButton6.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.topButton6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.topButton6.Image = GetTopButton6Image();
            this.topButton6.ImageTransparentColor = GetImageTransparentColor();
            this.topButton6.Name = GetString(63678);
            this.topButton6.Size = new System.Drawing.Size(24, 24);
            this.topButton6.Text = GetString(63710);
            // 
            // topButton7
            // 
            this.topButton7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.topButton7.Checked = true;
            this.topButton7.CheckOnClick = true;
            this.topButton7.CheckState = System.Windows.Forms.CheckState.Checked;
            this.topButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.topButton7.Image = GetTopButton7Image();
            this.topButton7.ImageTransparentColor = GetImageTransparentColor();
            this.topButton7.Name = GetString(63742);
            this.topButton7.Size = new System.Drawing.Size(24, 24);
            this.topButton7.Text = GetString(63768);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6});
            this.dataGridView.ContextMenuStrip = this.gridContextMenu;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = GetTextBackColor();
            dataGridViewCellStyle4.Font = new System.Drawing.Font(GetString(5040), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = GetCellForeColor();
            dataGridViewCellStyle4.SelectionBackColor = GetCellSelectionBackColor();
            dataGridViewCellStyle4.SelectionForeColor = GetCellForeColor();
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.Location = new System.Drawing.Point(0, 201);
            this.dataGridView.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.dataGridView.Name = GetString(6178);
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 24;
            this.dataGridView.Size = new System.Drawing.Size(567, 208);
            this.dataGridView.TabIndex = 3;
            // 
            // gridColumn1
            // 
            this.gridColumn1.DataPropertyName = GetString(39562);
            this.gridColumn1.HeaderText = GetString(39562);
            this.gridColumn1.Name = GetString(63814);
            this.gridColumn1.Width = 150;
            // 
            // gridColumn2
            // 
            this.gridColumn2.DataPropertyName = GetString(39578);
            this.gridColumn2.HeaderText = GetString(39578);
            this.gridColumn2.Name = GetString(63846);
            // 
            // gridColumn3
            // 
            this.gridColumn3.DataPropertyName = GetString(6264);
            this.gridColumn3.HeaderText = GetString(6264);
            this.gridColumn3.Name = GetString(6280);
            this.gridColumn3.Width = 80;
            // 
            // gridColumn4
            // 
            this.gridColumn4.DataPropertyName = GetString(6324);
            this.gridColumn4.HeaderText = GetString(6324);
            this.gridColumn4.Name = GetString(6340);
            this.gridColumn4.Width = 300;
            // 
            // gridColumn5
            // 
            this.gridColumn5.DataPropertyName = GetString(62224);
            this.gridColumn5.HeaderText = GetString(63882);
            this.gridColumn5.Name = GetString(63894);
            this.gridColumn5.Width = 50;
            // 
            // gridColumn6
            // 
            this.gridColumn6.DataPropertyName = GetString(6372);
            this.gridColumn6.HeaderText = GetString(6372);
            this.gridColumn6.Name = GetString(6384);
            this.gridColumn6.Width = 150;
            // 
            // gridContextMenu
            // 
            this.gridContextMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.gridMenuItem1,
            this.gridMenuItem2,
            this.gridMenuItem3,
            this.gridMenuItem4,
            this.gridMenuItem5,
            this.gridMenuItem6,
            this.gridMenuItem7});
            this.gridContextMenu.Name = GetString(63938);
            this.gridContextMenu.Size = new System.Drawing.Size(327, 200);
            // 
            // gridMenuItem1
            // 
            this.gridMenuItem1.Name = GetString(63982);
            this.gridMenuItem1.Size = new System.Drawing.Size(326, 24);
            this.gridMenuItem1.Text = GetString(64034);
            // 
            // gridMenuItem2
            // 
            this.gridMenuItem2.Name = GetString(64074);
            this.gridMenuItem2.Size = new System.Drawing.Size(326, 24);
            this.gridMenuItem2.Text = GetString(64124);
            // 
            // gridMenuItem3
            // 
            this.gridMenuItem3.Name = GetString(64162);
            this.gridMenuItem3.Size = new System.Drawing.Size(326, 24);
            this.gridMenuItem3.Text = GetString(64196);
            // 
            // gridMenuItem4
            // 
            this.gridMenuItem4.Name = GetString(64250);
            this.gridMenuItem4.Size = new System.Drawing.Size(326, 24);
            this.gridMenuItem4.Text = GetString(64330);
            // 
            // gridMenuItem5
            // 
            this.gridMenuItem5.Name = GetString(64390);
            this.gridMenuItem5.Size = new System.Drawing.Size(326, 24);
            this.gridMenuItem5.Text = GetString(64484);
            // 
            // gridMenuItem7
            // 
            this.gridMenuItem7.Name = GetString(64560);
            this.gridMenuItem7.Size = new System.Drawing.Size(326, 24);
            this.gridMenuItem7.Text = GetString(64618);
            // 
            // treeView
            // 
            this.treeView.Dock = System.Windows.Forms.DockStyle.Top;
            this.treeView.Location = new System.Drawing.Point(0, 27);
            this.treeView.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.treeView.Name = GetString(64664);
            this.treeView.Size = new System.Drawing.Size(567, 143);
            this.treeView.TabIndex = 4;
            // 
            // splitter
            // 
            this.splitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter.Location = new System.Drawing.Point(0, 170);
            this.splitter.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.splitter.Name = GetString(64698);
            this.splitter.Size = new System.Drawing.Size(567, 2);
            this.splitter.TabIndex = 5;
            this.splitter.TabStop = false;
            // 
            // tableLabel
            // 
            this.tableLabel.AutoSize = true;
            this.tableLabel.Location = new System.Drawing.Point(3, 4);
            this.tableLabel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tableLabel.Name = GetString(64744);
            this.tableLabel.Size = new System.Drawing.Size(50, 17);
            this.tableLabel.TabIndex = 6;
            this.tableLabel.Text = GetString(64762);
            // 
            // tableButton1
            // 
            this.tableButton1.BackColor = GetButtonBackColor();
            this.tableButton1.FlatAppearance.BorderColor = GetButtonBorderColor();
            this.tableButton1.FlatAppearance.MouseDownBackColor = GetButtonHighlightColor();
            this.tableButton1.FlatAppearance.MouseOverBackColor = GetButtonHighlightColor();
            this.tableButton1.Image = GetTableButton1Image();
            this.tableButton1.Location = new System.Drawing.Point(516, 2);
            this.tableButton1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tableButton1.Name = GetString(64780);
            this.tableButton1.Size = new System.Drawing.Size(21, 22);
            this.tableButton1.TabIndex = 8;
            this.tableButton1.TabStop = false;
            this.tableButton1.UseVisualStyleBackColor = false;
            // 
            // tableButton2
            // 
            this.tableButton2.BackColor = GetButtonBackColor();
            this.tableButton2.FlatAppearance.BorderColor = GetButtonBorderColor();
            this.tableButton2.FlatAppearance.MouseDownBackColor = GetButtonHighlightColor();
            this.tableButton2.FlatAppearance.MouseOverBackColor = GetButtonHighlightColor();
            this.tableButton2.Image = GetSmallButtonImage();
            this.tableButton2.Location = new System.Drawing.Point(543, 2);
            this.tableButton2.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.tableButton2.Name = GetString(64828);
            this.tableButton2.Size = new System.Drawing.Size(21, 22);
            this.tableButton2.TabIndex = 7;
            this.tableButton2.TabStop = false;
            this.tableButton2.UseVisualStyleBackColor = false;
            // 
            // bottomTableLayoutPanel
            // 
            this.bottomTableLayoutPanel.AutoSize = true;
            this.bottomTableLayoutPanel.BackColor = GetTableBackColor();
            this.bottomTableLayoutPanel.ColumnCount = 3;
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomTableLayoutPanel.Controls.Add(this.tableLabel, 0, 0);
            this.bottomTableLayoutPanel.Controls.Add(this.tableButton1, 1, 0);
            this.bottomTableLayoutPanel.Controls.Add(this.tableButton2, 2, 0);
            this.bottomTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomTableLayoutPanel.Location = new System.Drawing.Point(0, 409);
            this.bottomTableLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.bottomTableLayoutPanel.Name = GetString(64856);
            this.bottomTableLayoutPanel.RowCount = 1;
            this.bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.bottomTableLayoutPanel.Size = new System.Drawing.Size(567, 26);
            this.bottomTableLayoutPanel.TabIndex = 8;
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.panelLabel);
            this.topPanel.Controls.Add(this.panelTextBox);
            this.topPanel.Controls.Add(this.panelButton);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 172);
            this.topPanel.Name = GetString(64884);
            this.topPanel.Size = new System.Drawing.Size(567, 29);
            this.topPanel.TabIndex = 9;
            // 
            // panelLabel
            // 
            this.panelLabel.AutoSize = true;
            this.panelLabel.Location = new System.Drawing.Point(3, 5);
            this.panelLabel.Name = GetString(64928);
            this.panelLabel.Size = new System.Drawing.Size(108, 17);
            this.panelLabel.TabIndex = 0;
            this.panelLabel.Text = GetString(64972);
            // 
            // panelTextBox
            // 
            this.panelTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTextBox.BackColor = GetTextBackColor();
            this.panelTextBox.Location = new System.Drawing.Point(117, 2);
            this.panelTextBox.Name = GetString(65006);
            this.panelTextBox.ReadOnly = true;
            this.panelTextBox.Size = new System.Drawing.Size(418, 22);
            this.panelTextBox.TabIndex = 1;
            // 
            // panelButton
            // 
            this.panelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelButton.BackColor = GetButtonBackColor();
            this.panelButton.FlatAppearance.BorderColor = GetButtonBorderColor();
            this.panelButton.FlatAppearance.MouseDownBackColor = GetButtonHighlightColor();
            this.panelButton.FlatAppearance.MouseOverBackColor = GetButtonHighlightColor();
            this.panelButton.Image = GetSmallButtonImage();
            this.panelButton.Location = new System.Drawing.Point(541, 3);
            this.panelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.panelButton.Name = GetString(65054);
            this.panelButton.Size = new System.Drawing.Size(21, 22);
            this.panelButton.TabIndex = 8;
            this.panelButton.TabStop = false;
            this.panelButton.UseVisualStyleBackColor = false;
            // 
            // gridMenuItem6
            // 
            this.gridMenuItem6.Name = GetString(65100);
            this.gridMenuItem6.Size = new System.Drawing.Size(326, 24);
            this.gridMenuItem6.Text = GetString(65144);
            // 
            // ObjectSearchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.bottomTableLayoutPanel);
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.topToolStrip);
            this.Controls.Add(this.bottomToolStrip);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = GetString(65218);
            this.Size = new System.Drawing.Size(567, 462);
            this.bottomToolStrip.ResumeLayout(false);
            this.bottomToolStrip.PerformLayout();
            this.topToolStrip.ResumeLayout(false);
            this.topToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.gridContextMenu.ResumeLayout(false);
            this.bottomTableLayoutPanel.ResumeLayout(false);
            this.bottomTableLayoutPanel.PerformLayout();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem gridMenuItem1;
        private System.Windows.Forms.TextBox panelTextBox;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn1;
        private System.Windows.Forms.TableLayoutPanel bottomTableLayoutPanel;
        private System.Windows.Forms.Button panelButton;
        private System.Windows.Forms.Button tableButton2;
        private System.Windows.Forms.Button tableButton1;
        private System.Windows.Forms.Label tableLabel;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumn6;
        private System.Windows.Forms.ContextMenuStrip gridContextMenu;
        private System.Windows.Forms.ToolStrip bottomToolStrip;
        private System.Windows.Forms.ToolStripButton bottomButton1;
        private System.Windows.Forms.ToolStripButton bottomButton2;
        private System.Windows.Forms.ToolStripButton bottomButton3;
        private System.Windows.Forms.ToolStripLabel bottomLabel;
        private System.Windows.Forms.ToolStripMenuItem gridMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem gridMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem gridMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem gridMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem gridMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem gridMenuItem7;
        private System.Windows.Forms.ToolStripLabel bottomRightLabel;
        private System.Windows.Forms.ToolStrip topToolStrip;
        private System.Windows.Forms.ToolStripButton topButton1;
        private System.Windows.Forms.ToolStripDropDownButton topDropDownButton;
        private System.Windows.Forms.ToolStripButton topButton2;
        private System.Windows.Forms.ToolStripButton topButton3;
        private System.Windows.Forms.ToolStripButton topButton4;
        private System.Windows.Forms.ToolStripButton topButton5;
        private System.Windows.Forms.ToolStripButton topButton6;
        private System.Windows.Forms.ToolStripButton topButton7;
        private System.Windows.Forms.Label panelLabel;
        private System.Windows.Forms.Splitter splitter;
        private System.Windows.Forms.Panel topPanel;
    }
}
