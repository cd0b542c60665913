namespace SolroFen.Ssms.Editor.History
{
    partial class ScriptHistorySearchResultsControl
    {
        /// <summary>
        /// Required designer variable
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.MenuStrip toolBar;
        private System.Windows.Forms.ToolStripMenuItem openCapturesToolBarButton;
        private System.Windows.Forms.ToolStripMenuItem openSourceToolBarButton;
        private System.Windows.Forms.ToolStripMenuItem closeToolBarButton;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem openCapturesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openSourceMenuItem;
        private System.Windows.Forms.DataGridView resultsGrid;
        private System.Windows.Forms.DataGridViewTextBoxColumn resultColumn;
        private System.Windows.Forms.CheckBox fullPathCheckBox;
        private System.Windows.Forms.ToolStripMenuItem compareSelectedCasesToolBarButton;
        private System.Windows.Forms.ToolStripMenuItem compareCasesToolBarButton;
        private System.Windows.Forms.ToolStripMenuItem compareCasesMenuItem;

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolBar = new System.Windows.Forms.MenuStrip();
            this.openCapturesToolBarButton = new System.Windows.Forms.ToolStripMenuItem();
            this.openSourceToolBarButton = new System.Windows.Forms.ToolStripMenuItem();
            this.closeToolBarButton = new System.Windows.Forms.ToolStripMenuItem();
            this.compareCasesToolBarButton = new System.Windows.Forms.ToolStripMenuItem();
            this.compareSelectedCasesToolBarButton = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openCapturesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openSourceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compareCasesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resultsGrid = new System.Windows.Forms.DataGridView();
            this.resultColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fullPathCheckBox = new System.Windows.Forms.CheckBox();
            this.toolBar.SuspendLayout();
            this.contextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resultsGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // toolBar
            // 
            this.toolBar.BackColor = System.Drawing.Color.Transparent;
            this.toolBar.GripMargin = new System.Windows.Forms.Padding(1);
            this.toolBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openCapturesToolBarButton,
            this.openSourceToolBarButton,
            this.closeToolBarButton,
            this.compareCasesToolBarButton,
            this.compareSelectedCasesToolBarButton});
            this.toolBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolBar.Location = new System.Drawing.Point(0, 0);
            this.toolBar.Name = "toolBar";
            this.toolBar.Padding = new System.Windows.Forms.Padding(1);
            this.toolBar.ShowItemToolTips = true;
            this.toolBar.Size = new System.Drawing.Size(404, 24);
            this.toolBar.TabIndex = 4;
            // 
            // openCapturesToolBarButton
            // 
            this.openCapturesToolBarButton.AutoToolTip = true;
            this.openCapturesToolBarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openCapturesToolBarButton.Image = global::SolroFen.Properties.Resources.ShowCaptures;
            this.openCapturesToolBarButton.Name = "openCapturesToolBarButton";
            this.openCapturesToolBarButton.Size = new System.Drawing.Size(28, 22);
            this.openCapturesToolBarButton.Text = "Show matches";
            this.openCapturesToolBarButton.ToolTipText = "Show all matches in the script";
            // 
            // openSourceToolBarButton
            // 
            this.openSourceToolBarButton.AutoToolTip = true;
            this.openSourceToolBarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openSourceToolBarButton.Image = global::SolroFen.Properties.Resources.OpenScript;
            this.openSourceToolBarButton.Name = "openSourceToolBarButton";
            this.openSourceToolBarButton.Size = new System.Drawing.Size(28, 22);
            this.openSourceToolBarButton.Text = "Open script";
            // 
            // closeToolBarButton
            // 
            this.closeToolBarButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.closeToolBarButton.AutoToolTip = true;
            this.closeToolBarButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.closeToolBarButton.Name = "closeToolBarButton";
            this.closeToolBarButton.Size = new System.Drawing.Size(64, 22);
            this.closeToolBarButton.Text = "Close";
            // 
            // compareCasesToolBarButton
            // 
            this.compareCasesToolBarButton.Name = "compareCasesToolBarButton";
            this.compareCasesToolBarButton.Size = new System.Drawing.Size(125, 22);
            this.compareCasesToolBarButton.Text = "Compare with current";
            // 
            // compareSelectedCasesToolBarButton
            // 
            this.compareSelectedCasesToolBarButton.Name = "compareSelectedCasesToolBarButton";
            this.compareSelectedCasesToolBarButton.Size = new System.Drawing.Size(85, 22);
            this.compareSelectedCasesToolBarButton.Text = "Compare selected";
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openCapturesMenuItem,
            this.openSourceMenuItem,
            this.compareCasesMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(192, 70);
            // 
            // openCapturesMenuItem
            // 
            this.openCapturesMenuItem.AutoToolTip = true;
            this.openCapturesMenuItem.Image = global::SolroFen.Properties.Resources.ShowCaptures;
            this.openCapturesMenuItem.Name = "openCapturesMenuItem";
            this.openCapturesMenuItem.Size = new System.Drawing.Size(191, 22);
            this.openCapturesMenuItem.Text = "Show matches";
            this.openCapturesMenuItem.ToolTipText = "Show all matches of the selected script";
            // 
            // openSourceMenuItem
            // 
            this.openSourceMenuItem.AutoToolTip = true;
            this.openSourceMenuItem.Image = global::SolroFen.Properties.Resources.OpenScript;
            this.openSourceMenuItem.Name = "openSourceMenuItem";
            this.openSourceMenuItem.Size = new System.Drawing.Size(191, 22);
            this.openSourceMenuItem.Text = "Open script";
            // 
            // compareCasesMenuItem
            // 
            this.compareCasesMenuItem.Name = "compareCasesMenuItem";
            this.compareCasesMenuItem.Size = new System.Drawing.Size(191, 22);
            this.compareCasesMenuItem.Text = "Compare with current";
            // 
            // resultsGrid
            // 
            this.resultsGrid.AllowUserToResizeRows = false;
            this.resultsGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.resultsGrid.ColumnHeadersVisible = false;
            this.resultsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.resultColumn});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SkyBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.resultsGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this.resultsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultsGrid.Location = new System.Drawing.Point(0, 24);
            this.resultsGrid.Name = "resultsGrid";
            this.resultsGrid.ReadOnly = true;
            this.resultsGrid.RowHeadersVisible = false;
            this.resultsGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.resultsGrid.Size = new System.Drawing.Size(404, 213);
            this.resultsGrid.TabIndex = 6;
            // 
            // resultColumn
            // 
            this.resultColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.resultColumn.HeaderText = "Result";
            this.resultColumn.Name = "resultColumn";
            this.resultColumn.ReadOnly = true;
            // 
            // fullPathCheckBox
            // 
            this.fullPathCheckBox.AutoSize = true;
            this.fullPathCheckBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.fullPathCheckBox.Location = new System.Drawing.Point(0, 237);
            this.fullPathCheckBox.Name = "fullPathCheckBox";
            this.fullPathCheckBox.Padding = new System.Windows.Forms.Padding(3);
            this.fullPathCheckBox.Size = new System.Drawing.Size(404, 23);
            this.fullPathCheckBox.TabIndex = 7;
            this.fullPathCheckBox.Text = "Show full paths";
            this.fullPathCheckBox.UseVisualStyleBackColor = true;
            // 
            // ScriptHistorySearchResultsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.resultsGrid);
            this.Controls.Add(this.fullPathCheckBox);
            this.Controls.Add(this.toolBar);
            this.Name = "ScriptHistorySearchResultsControl";
            this.Size = new System.Drawing.Size(404, 260);
            this.toolBar.ResumeLayout(false);
            this.toolBar.PerformLayout();
            this.contextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resultsGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
