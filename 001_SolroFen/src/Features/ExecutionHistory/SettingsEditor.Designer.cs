namespace SolroFen.Features.ExecutionHistory
{
    partial class SettingsEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.CBEnabled = new System.Windows.Forms.CheckBox();
            this.HistoryPathLbl = new System.Windows.Forms.Label();
            this.PathTB = new System.Windows.Forms.TextBox();
            this.FileSizeNum = new System.Windows.Forms.NumericUpDown();
            this.StatLbl = new System.Windows.Forms.Label();
            this.CBLimitFileSize = new System.Windows.Forms.CheckBox();
            this.DetailedLoggingCB = new System.Windows.Forms.CheckBox();
            this.LinkLabelHistoryPath = new System.Windows.Forms.LinkLabel();
            this.FilePathLL = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.FileSizeNum)).BeginInit();
            this.SuspendLayout();
            // 
            // CBEnabled
            // 
            this.CBEnabled.AutoSize = true;
            this.CBEnabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.CBEnabled.Location = new System.Drawing.Point(0, 0);
            this.CBEnabled.Margin = new System.Windows.Forms.Padding(4);
            this.CBEnabled.Name = "CBEnabled";
            this.CBEnabled.Size = new System.Drawing.Size(548, 21);
            this.CBEnabled.TabIndex = 0;
            this.CBEnabled.Text = "Track current script execution history";
            this.CBEnabled.UseVisualStyleBackColor = true;
            // 
            // HistoryPathLbl
            // 
            this.HistoryPathLbl.AutoSize = true;
            this.HistoryPathLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.HistoryPathLbl.Location = new System.Drawing.Point(21, 36);
            this.HistoryPathLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.HistoryPathLbl.Name = "HistoryPathLbl";
            this.HistoryPathLbl.Size = new System.Drawing.Size(81, 17);
            this.HistoryPathLbl.TabIndex = 1;
            this.HistoryPathLbl.Text = "Directory path";
            // 
            // PathTB
            // 
            this.PathTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PathTB.Location = new System.Drawing.Point(25, 91);
            this.PathTB.Margin = new System.Windows.Forms.Padding(4);
            this.PathTB.Name = "PathTB";
            this.PathTB.Size = new System.Drawing.Size(785, 22);
            this.PathTB.TabIndex = 3;
            // 
            // FileSizeNum
            // 
            this.FileSizeNum.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.FileSizeNum.Location = new System.Drawing.Point(188, 148);
            this.FileSizeNum.Margin = new System.Windows.Forms.Padding(4);
            this.FileSizeNum.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.FileSizeNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.FileSizeNum.Name = "FileSizeNum";
            this.FileSizeNum.Size = new System.Drawing.Size(129, 22);
            this.FileSizeNum.TabIndex = 5;
            this.FileSizeNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.FileSizeNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // StatLbl
            // 
            this.StatLbl.AutoSize = true;
            this.StatLbl.Location = new System.Drawing.Point(325, 148);
            this.StatLbl.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.StatLbl.Name = "StatLbl";
            this.StatLbl.Size = new System.Drawing.Size(368, 17);
            this.StatLbl.TabIndex = 4;
            this.StatLbl.Text = "If the file grows beyond the specified size, it will be reset.";
            // 
            // CBLimitFileSize
            // 
            this.CBLimitFileSize.AutoSize = true;
            this.CBLimitFileSize.Location = new System.Drawing.Point(25, 149);
            this.CBLimitFileSize.Margin = new System.Windows.Forms.Padding(4);
            this.CBLimitFileSize.Name = "CBLimitFileSize";
            this.CBLimitFileSize.Size = new System.Drawing.Size(151, 21);
            this.CBLimitFileSize.TabIndex = 6;
            this.CBLimitFileSize.Text = "Limit log file size to";
            this.CBLimitFileSize.UseVisualStyleBackColor = true;
            // 
            // DetailedLoggingCB
            // 
            this.DetailedLoggingCB.AutoSize = true;
            this.DetailedLoggingCB.Location = new System.Drawing.Point(25, 180);
            this.DetailedLoggingCB.Margin = new System.Windows.Forms.Padding(4);
            this.DetailedLoggingCB.Name = "DetailedLoggingCB";
            this.DetailedLoggingCB.Size = new System.Drawing.Size(618, 21);
            this.DetailedLoggingCB.TabIndex = 7;
            this.DetailedLoggingCB.Text = "Include script content";
            this.DetailedLoggingCB.UseVisualStyleBackColor = true;
            // 
            // LinkLabelHistoryPath
            // 
            this.LinkLabelHistoryPath.AutoSize = true;
            this.LinkLabelHistoryPath.Location = new System.Drawing.Point(21, 120);
            this.LinkLabelHistoryPath.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LinkLabelHistoryPath.Name = "LinkLabelHistoryPath";
            this.LinkLabelHistoryPath.Size = new System.Drawing.Size(263, 17);
            this.LinkLabelHistoryPath.TabIndex = 17;
            this.LinkLabelHistoryPath.TabStop = true;
            this.LinkLabelHistoryPath.Text = "Open directory";
            // 
            // FilePathLL
            // 
            this.FilePathLL.AutoSize = true;
            this.FilePathLL.Location = new System.Drawing.Point(22, 53);
            this.FilePathLL.Name = "FilePathLL";
            this.FilePathLL.Size = new System.Drawing.Size(695, 34);
            this.FilePathLL.TabIndex = 18;
            this.FilePathLL.TabStop = true;
            this.FilePathLL.Text = "%APPDATA%\\Microsoft\\SQL Server Management Studio\\<%VERSION%>\\SolroFen\\query_his" +
    "tory.csv";
            // 
            // SettingsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FilePathLL);
            this.Controls.Add(this.CBEnabled);
            this.Controls.Add(this.HistoryPathLbl);
            this.Controls.Add(this.PathTB);
            this.Controls.Add(this.LinkLabelHistoryPath);
            this.Controls.Add(this.CBLimitFileSize);
            this.Controls.Add(this.FileSizeNum);
            this.Controls.Add(this.StatLbl);
            this.Controls.Add(this.DetailedLoggingCB);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "SettingsEditor";
            this.Size = new System.Drawing.Size(816, 350);
            ((System.ComponentModel.ISupportInitialize)(this.FileSizeNum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.CheckBox CBEnabled;
        private System.Windows.Forms.Label HistoryPathLbl;
        private System.Windows.Forms.TextBox PathTB;
        private System.Windows.Forms.NumericUpDown FileSizeNum;
        private System.Windows.Forms.Label StatLbl;
        private System.Windows.Forms.CheckBox CBLimitFileSize;
        private System.Windows.Forms.CheckBox DetailedLoggingCB;
        private System.Windows.Forms.LinkLabel LinkLabelHistoryPath;
        private System.Windows.Forms.LinkLabel FilePathLL;
    }
}
