namespace SolroFen.Features.Locating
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
            this.chkAutoFocus = new System.Windows.Forms.CheckBox();
            this.chkAutoExpand = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkAutoFocus
            // 
            this.chkAutoFocus.AutoSize = true;
            this.chkAutoFocus.Location = new System.Drawing.Point(6, 3);
            this.chkAutoFocus.Name = "chkAutoFocus";
            this.chkAutoFocus.Size = new System.Drawing.Size(276, 17);
            this.chkAutoFocus.TabIndex = 3;
            this.chkAutoFocus.Text = "Focus Object Explorer after \'Locate in Object Explorer\' command";
            this.chkAutoFocus.UseVisualStyleBackColor = true;
            // 
            // chkAutoExpand
            // 
            this.chkAutoExpand.AutoSize = true;
            this.chkAutoExpand.Location = new System.Drawing.Point(6, 26);
            this.chkAutoExpand.Name = "chkAutoExpand";
            this.chkAutoExpand.Size = new System.Drawing.Size(310, 17);
            this.chkAutoExpand.TabIndex = 4;
            this.chkAutoExpand.Text = "Expand object in Object Explorer on \'Locate in Object Explorer\'";
            this.chkAutoExpand.UseVisualStyleBackColor = true;
            // 
            // SettingsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkAutoFocus);
            this.Controls.Add(this.chkAutoExpand);
            this.Name = "SettingsEditor";
            this.Size = new System.Drawing.Size(345, 142);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkAutoFocus;
        private System.Windows.Forms.CheckBox chkAutoExpand;
    }
}
