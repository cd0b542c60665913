namespace SolroFen.Features.EditorContentHistory
{
    partial class SettingsEditor
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsEditor));
			this.label1 = new System.Windows.Forms.Label();
			this.saveContentsOnOpened = new System.Windows.Forms.CheckBox();
			this.saveContentsOnClosed = new System.Windows.Forms.CheckBox();
			this.saveContentsOnSaved = new System.Windows.Forms.CheckBox();
			this.saveContentsOnExecuteQuery = new System.Windows.Forms.CheckBox();
			this.archiveDirectoryLabel = new System.Windows.Forms.LinkLabel();
			this.archiveDirectoryTextBox = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.saveContentsByTimer = new System.Windows.Forms.CheckBox();
			this.maxByteSize = new System.Windows.Forms.NumericUpDown();
			this.timerInterval = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.linkLabel1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.maxByteSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timerInterval)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(57, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Path to save";
			// 
			// saveContentsOnOpened
			// 
			this.saveContentsOnOpened.AutoSize = true;
			this.saveContentsOnOpened.Location = new System.Drawing.Point(6, 49);
			this.saveContentsOnOpened.Name = "saveContentsOnOpened";
			this.saveContentsOnOpened.Size = new System.Drawing.Size(262, 17);
			this.saveContentsOnOpened.TabIndex = 3;
			this.saveContentsOnOpened.Text = "Save contents of file when it\'s loaded in SSMS";
			this.saveContentsOnOpened.UseVisualStyleBackColor = true;
			// 
			// saveContentsOnClosed
			// 
			this.saveContentsOnClosed.AutoSize = true;
			this.saveContentsOnClosed.Location = new System.Drawing.Point(6, 72);
			this.saveContentsOnClosed.Name = "saveContentsOnClosed";
			this.saveContentsOnClosed.Size = new System.Drawing.Size(266, 17);
			this.saveContentsOnClosed.TabIndex = 4;
			this.saveContentsOnClosed.Text = "Save contents of file when it\'s closed in SSMS";
			this.saveContentsOnClosed.UseVisualStyleBackColor = true;
			// 
			// saveContentsOnSaved
			// 
			this.saveContentsOnSaved.AutoSize = true;
			this.saveContentsOnSaved.Location = new System.Drawing.Point(6, 95);
			this.saveContentsOnSaved.Name = "saveContentsOnSaved";
			this.saveContentsOnSaved.Size = new System.Drawing.Size(318, 17);
			this.saveContentsOnSaved.TabIndex = 5;
			this.saveContentsOnSaved.Text = "Save contents of file when it\'s saved into the file";
			this.saveContentsOnSaved.UseVisualStyleBackColor = true;
			// 
			// saveContentsOnExecuteQuery
			// 
			this.saveContentsOnExecuteQuery.AutoSize = true;
			this.saveContentsOnExecuteQuery.Location = new System.Drawing.Point(6, 118);
			this.saveContentsOnExecuteQuery.Name = "saveContentsOnExecuteQuery";
			this.saveContentsOnExecuteQuery.Size = new System.Drawing.Size(219, 17);
			this.saveContentsOnExecuteQuery.TabIndex = 17;
			this.saveContentsOnExecuteQuery.Text = "Save contents of file before execute query";
			this.saveContentsOnExecuteQuery.UseVisualStyleBackColor = true;
			// 
			// archiveDirectoryLabel
			// 
			this.archiveDirectoryLabel.AutoSize = true;
			this.archiveDirectoryLabel.Location = new System.Drawing.Point(63, 25);
			this.archiveDirectoryLabel.Name = "archiveDirectoryLabel";
			this.archiveDirectoryLabel.Size = new System.Drawing.Size(175, 13);
			this.archiveDirectoryLabel.TabIndex = 16;
			this.archiveDirectoryLabel.TabStop = true;
			this.archiveDirectoryLabel.Text = "%APPDATA%\\SolroFen directory";
			// 
			// archiveDirectoryTextBox
			// 
			this.archiveDirectoryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.archiveDirectoryTextBox.Location = new System.Drawing.Point(66, 2);
			this.archiveDirectoryTextBox.Name = "archiveDirectoryTextBox";
			this.archiveDirectoryTextBox.Size = new System.Drawing.Size(628, 20);
			this.archiveDirectoryTextBox.TabIndex = 1;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowse.Location = new System.Drawing.Point(700, 0);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(33, 23);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "...";
			this.btnBrowse.UseVisualStyleBackColor = true;
			// 
			// saveContentsByTimer
			// 
			this.saveContentsByTimer.AutoSize = true;
			this.saveContentsByTimer.Location = new System.Drawing.Point(6, 141);
			this.saveContentsByTimer.Name = "saveContentsByTimer";
			this.saveContentsByTimer.Size = new System.Drawing.Size(408, 17);
			this.saveContentsByTimer.TabIndex = 6;
			this.saveContentsByTimer.Text = "Save contents of file in timer i.e. auto save contents of file every N miliseconds" +
    "";
			this.saveContentsByTimer.UseVisualStyleBackColor = true;
			// 
			// maxByteSize
			// 
			this.maxByteSize.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.maxByteSize.Location = new System.Drawing.Point(156, 201);
			this.maxByteSize.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.maxByteSize.Name = "maxByteSize";
			this.maxByteSize.Size = new System.Drawing.Size(100, 20);
			this.maxByteSize.TabIndex = 13;
			this.maxByteSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// timerInterval
			// 
			this.timerInterval.Location = new System.Drawing.Point(156, 164);
			this.timerInterval.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this.timerInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.timerInterval.Name = "timerInterval";
			this.timerInterval.Size = new System.Drawing.Size(73, 20);
			this.timerInterval.TabIndex = 12;
			this.timerInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(3, 224);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(408, 65);
			this.label2.TabIndex = 14;
			this.label2.Text = resources.GetString("label2.Text");
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(20, 203);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(130, 13);
			this.label3.TabIndex = 9;
			this.label3.Text = "Max history file size in KB";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(20, 166);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(130, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "Timer interval in ms";
			// 
			// linkLabel1
			// 
			this.linkLabel1.AutoSize = true;
			this.linkLabel1.Location = new System.Drawing.Point(262, 203);
			this.linkLabel1.Name = "linkLabel1";
			this.linkLabel1.Size = new System.Drawing.Size(21, 13);
			this.linkLabel1.TabIndex = 15;
			this.linkLabel1.Text = "ssss";
			// 
			// SettingsEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.linkLabel1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.timerInterval);
			this.Controls.Add(this.maxByteSize);
			this.Controls.Add(this.saveContentsByTimer);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.archiveDirectoryTextBox);
			this.Controls.Add(this.archiveDirectoryLabel);
			this.Controls.Add(this.saveContentsOnExecuteQuery);
			this.Controls.Add(this.saveContentsOnSaved);
			this.Controls.Add(this.saveContentsOnClosed);
			this.Controls.Add(this.saveContentsOnOpened);
			this.Controls.Add(this.label1);
			this.Name = "SettingsEditor";
			this.Size = new System.Drawing.Size(733, 578);
			((System.ComponentModel.ISupportInitialize)(this.maxByteSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timerInterval)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox saveContentsOnOpened;
        private System.Windows.Forms.CheckBox saveContentsOnClosed;
        private System.Windows.Forms.CheckBox saveContentsOnSaved;
        private System.Windows.Forms.CheckBox saveContentsOnExecuteQuery;
        private System.Windows.Forms.LinkLabel archiveDirectoryLabel;
        private System.Windows.Forms.TextBox archiveDirectoryTextBox;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.CheckBox saveContentsByTimer;
        private System.Windows.Forms.NumericUpDown maxByteSize;
        private System.Windows.Forms.NumericUpDown timerInterval;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label linkLabel1;
    }
}
