namespace SolroFen.Features.GridAggregates
{
    partial class GridAggregatesSettingsControl
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.cbxEnabled = new System.Windows.Forms.CheckBox();
            this.cbxAutoShow = new System.Windows.Forms.CheckBox();
            this.rbAutoHideNever = new System.Windows.Forms.RadioButton();
            this.rbAutoHideWhenFloating = new System.Windows.Forms.RadioButton();
            this.rbAutoHideAlways = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.nudMaxCells = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.nudMaxValueSize = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxCells)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxValueSize)).BeginInit();
            this.SuspendLayout();
            // 
            // cbxEnabled
            // 
            this.cbxEnabled.AutoSize = true;
            this.cbxEnabled.Location = new System.Drawing.Point(4, 4);
            this.cbxEnabled.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbxEnabled.Name = "";
            this.cbxEnabled.Size = new System.Drawing.Size(82, 21);
            this.cbxEnabled.TabIndex = 0;
            this.cbxEnabled.Text = "";
            this.cbxEnabled.UseVisualStyleBackColor = true;
            // 
            // cbxAutoShow
            // 
            this.cbxAutoShow.AutoSize = true;
            this.cbxAutoShow.Location = new System.Drawing.Point(4, 32);
            this.cbxAutoShow.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbxAutoShow.Name = "";
            this.cbxAutoShow.Size = new System.Drawing.Size(390, 21);
            this.cbxAutoShow.TabIndex = 1;
            this.cbxAutoShow.Text = "";
            this.cbxAutoShow.UseVisualStyleBackColor = true;
            // 
            // rbAutoHideNever
            // 
            this.rbAutoHideNever.AutoSize = true;
            this.rbAutoHideNever.Location = new System.Drawing.Point(81, 60);
            this.rbAutoHideNever.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbAutoHideNever.Name = "";
            this.rbAutoHideNever.Size = new System.Drawing.Size(67, 21);
            this.rbAutoHideNever.TabIndex = 3;
            this.rbAutoHideNever.TabStop = true;
            this.rbAutoHideNever.Text = "";
            this.rbAutoHideNever.UseVisualStyleBackColor = true;
            // 
            // rbAutoHideWhenFloating
            // 
            this.rbAutoHideWhenFloating.AutoSize = true;
            this.rbAutoHideWhenFloating.Location = new System.Drawing.Point(244, 60);
            this.rbAutoHideWhenFloating.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbAutoHideWhenFloating.Name = "";
            this.rbAutoHideWhenFloating.Size = new System.Drawing.Size(145, 21);
            this.rbAutoHideWhenFloating.TabIndex = 5;
            this.rbAutoHideWhenFloating.TabStop = true;
            this.rbAutoHideWhenFloating.Text = "";
            this.rbAutoHideWhenFloating.UseVisualStyleBackColor = true;
            // 
            // rbAutoHideAlways
            // 
            this.rbAutoHideAlways.AutoSize = true;
            this.rbAutoHideAlways.Location = new System.Drawing.Point(161, 60);
            this.rbAutoHideAlways.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.rbAutoHideAlways.Name = "";
            this.rbAutoHideAlways.Size = new System.Drawing.Size(72, 21);
            this.rbAutoHideAlways.TabIndex = 4;
            this.rbAutoHideAlways.TabStop = true;
            this.rbAutoHideAlways.Text = "";
            this.rbAutoHideAlways.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 63);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "";
            this.label3.Size = new System.Drawing.Size(69, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 107);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "";
            this.label4.Size = new System.Drawing.Size(304, 17);
            this.label4.TabIndex = 6;
            this.label4.Text = "";
            // 
            // nudMaxCells
            // 
            this.nudMaxCells.Location = new System.Drawing.Point(316, 105);
            this.nudMaxCells.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.nudMaxCells.Maximum = new decimal(new int[] { 10000000, 0, 0, 0 });
            this.nudMaxCells.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMaxCells.Name = "";
            this.nudMaxCells.Size = new System.Drawing.Size(103, 22);
            this.nudMaxCells.TabIndex = 7;
            this.nudMaxCells.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMaxCells.Value = new decimal(new int[] { 100000, 0, 0, 0 });
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(427, 107);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "";
            this.label1.Size = new System.Drawing.Size(40, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = "";
            // 
            // nudMaxValueSize
            // 
            this.nudMaxValueSize.Location = new System.Drawing.Point(316, 137);
            this.nudMaxValueSize.Margin = new System.Windows.Forms.Padding(4);
            this.nudMaxValueSize.Maximum = new decimal(new int[] { 10240000, 0, 0, 0 });
            this.nudMaxValueSize.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudMaxValueSize.Name = "";
            this.nudMaxValueSize.Size = new System.Drawing.Size(103, 22);
            this.nudMaxValueSize.TabIndex = 10;
            this.nudMaxValueSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudMaxValueSize.Value = new decimal(new int[] { 1024, 0, 0, 0 });
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(4, 139);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "";
            this.label6.Size = new System.Drawing.Size(219, 17);
            this.label6.TabIndex = 9;
            this.label6.Text = "";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(427, 139);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "";
            this.label5.Size = new System.Drawing.Size(42, 17);
            this.label5.TabIndex = 11;
            this.label5.Text = "";
            // 
            // GridAggregatesSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbxEnabled);
            this.Controls.Add(this.cbxAutoShow);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.rbAutoHideNever);
            this.Controls.Add(this.rbAutoHideAlways);
            this.Controls.Add(this.rbAutoHideWhenFloating);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.nudMaxCells);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.nudMaxValueSize);
            this.Controls.Add(this.label5);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "";
            this.Size = new System.Drawing.Size(673, 225);
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxCells)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxValueSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.CheckBox cbxEnabled;
        private System.Windows.Forms.CheckBox cbxAutoShow;
        private System.Windows.Forms.RadioButton rbAutoHideNever;
        private System.Windows.Forms.RadioButton rbAutoHideWhenFloating;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rbAutoHideAlways;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown nudMaxCells;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudMaxValueSize;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
    }
}
