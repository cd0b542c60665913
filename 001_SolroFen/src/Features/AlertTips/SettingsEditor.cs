/*
 * A WinForms user control lets the user choose how alert tips are shown (disabled, in the active
 * window only, or in all windows) and where they appear, from a 3x3 grid of positions. The
 * constructor builds the controls and then copies the current values from the shared
 * SolroFenSettings.Instance into the radio buttons. Save writes the checked buttons back to that
 * same instance. Buttons that share a group box uncheck one another, so at most one mode and one
 * position are checked at a time. The position group is enabled only while the mode is not
 * Disabled.
 */
namespace SolroFen.Features.AlertTips
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Settings;

    /// <summary>
    /// Settings editor for Alert Tips.
    /// </summary>
    [SettingsEditor("Important DB Alerts", new string[] { "alert", "tip", "warning", "protection", "position", "important" })]
    [ToolboxItem(false)]
    public class SettingsEditor : UserControl, ISettingsEditor
    {
        // Dispose releases this container only when it is non-null.
        private IContainer components;
        // The nine position buttons form a 3x3 grid in gbPosition. Left, Center and Right in the
        // name give the column, and Up, Center and Down give the row. For example, rbCenterLeft is
        // the middle row of the left column and maps to ContentAlignment.MiddleLeft.
        private RadioButton rbLeftUp;
        private RadioButton rbCenterLeft;
        private RadioButton rbLeftDown;
        private RadioButton rbCenterUp;
        private RadioButton rbCenterCenter;
        private RadioButton rbCenterDown;
        private RadioButton rbRightUp;
        private RadioButton rbCenterRight;
        private RadioButton rbRightDown;
        // The three mode buttons sit in gbMode and map one-to-one to the AlertTipsMode values used
        // in LoadSettings and Save.
        private RadioButton rbDisabled;
        private RadioButton rbActiveWnd;
        private RadioButton rbAllWnds;
        private GroupBox gbMode;
        private GroupBox gbPosition;

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsEditor"/> class.
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        public SettingsEditor(IServiceProvider serviceProvider)
        {
            // The controls must exist before LoadSettings sets their Checked state, so this order
            // cannot be reversed.
            InitializeComponent();
            LoadSettings();
        }

        /// <summary>
        /// Line up the UI to reflect the existing settings.
        /// </summary>
        private void LoadSettings()
        {
            // A mode value outside these three cases leaves every mode button unchecked. Save then
            // assigns no AlertTipsMode, so the stored value is kept.
            switch (SolroFenSettings.Instance.AlertTipsMode)
            {
                case AlertTipsMode.AllWindows:
                    this.rbAllWnds.Checked = true;
                    break;
                case AlertTipsMode.ActiveWindow:
                    this.rbActiveWnd.Checked = true;
                    break;
                case AlertTipsMode.None:
                    this.rbDisabled.Checked = true;
                    break;
                default:
                    break;
            }

            // Only nine ContentAlignment values are mapped. Any other value leaves no position
            // checked, and Save then keeps the stored alignment.
            switch (SolroFenSettings.Instance.AlertTipsAlign)
            {
                case ContentAlignment.TopLeft:
                    this.rbLeftUp.Checked = true;
                    break; 

                case ContentAlignment.TopRight:
                    this.rbRightUp.Checked = true;
                    break; 

                case ContentAlignment.BottomLeft:
                    this.rbLeftDown.Checked = true;
                    break; 

                case ContentAlignment.BottomRight:
                    this.rbRightDown.Checked = true;
                    break; 

                case ContentAlignment.TopCenter:
                    this.rbCenterUp.Checked = true;
                    break;

                case ContentAlignment.BottomCenter:
                    this.rbCenterDown.Checked = true;
                    break; 

                case ContentAlignment.MiddleCenter:
                    this.rbCenterCenter.Checked = true;
                    break; 

                case ContentAlignment.MiddleLeft:
                    this.rbCenterLeft.Checked = true;
                    break; 

                case ContentAlignment.MiddleRight:
                    this.rbCenterRight.Checked = true;
                    break;

                default:
                    break;
            }

            // The handler below is attached after the buttons are checked, so it never fires for
            // the loaded values. The initial enabled state therefore has to be set here.
            this.gbPosition.Enabled = !this.rbDisabled.Checked;
            // Only rbDisabled is watched. Checking either other mode unchecks it, which also
            // raises its CheckedChanged, so this one handler covers every mode change.
            this.rbDisabled.CheckedChanged += new EventHandler(this.RbDisabledCheckedChanged);
        }

        /// <summary>
        /// Enables the position choice only while alerts are not disabled.
        /// </summary>
        private void RbDisabledCheckedChanged(object sender, EventArgs e)
        {
            this.gbPosition.Enabled = !this.rbDisabled.Checked;
        }

        #region ISettingsEditor Members

        /// <summary>
        /// Called when user clicks "Okay" button, to save and apply settings.
        /// </summary>
        public void Save()
        {
            // Both chains below run even when gbPosition is disabled. With the mode set to None,
            // the last checked position is still stored.
            if (rbAllWnds.Checked)
            {
                SolroFenSettings.Instance.AlertTipsMode = AlertTipsMode.AllWindows;
            }
            else if (rbActiveWnd.Checked)
            {
                SolroFenSettings.Instance.AlertTipsMode = AlertTipsMode.ActiveWindow;
            }
            else if (rbDisabled.Checked)
            {
                SolroFenSettings.Instance.AlertTipsMode = AlertTipsMode.None;
            }

            // At most one button in the group can be checked, so the order of these tests does not
            // change the result. If no button is checked, AlertTipsAlign is left untouched.
            if (rbLeftUp.Checked)
            {
                SolroFenSettings.Instance.AlertTipsAlign = ContentAlignment.TopLeft;
            }
            else if (rbRightUp.Checked)
            {
                SolroFenSettings.Instance.AlertTipsAlign = ContentAlignment.TopRight;
            }
            else if (rbLeftDown.Checked)
            {
                SolroFenSettings.Instance.AlertTipsAlign = ContentAlignment.BottomLeft;
            }
            else if (rbRightDown.Checked)
            {
                SolroFenSettings.Instance.AlertTipsAlign = ContentAlignment.BottomRight;
            }
            else if (rbCenterUp.Checked)
            {
                SolroFenSettings.Instance.AlertTipsAlign = ContentAlignment.TopCenter;
            }
            else if (rbCenterDown.Checked)
            {
                SolroFenSettings.Instance.AlertTipsAlign = ContentAlignment.BottomCenter;
            }
            else if (rbCenterCenter.Checked)
            {
                SolroFenSettings.Instance.AlertTipsAlign = ContentAlignment.MiddleCenter;
            }
            else if (rbCenterLeft.Checked)
            {
                SolroFenSettings.Instance.AlertTipsAlign = ContentAlignment.MiddleLeft;
            }
            else if (rbCenterRight.Checked)
            {
                SolroFenSettings.Instance.AlertTipsAlign = ContentAlignment.MiddleRight;
            }
        }

        /// <summary>
        /// Called when settings window is activated.
        /// </summary>
        public void Activate()
        {
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is false when this is reached from a finalizer, where managed objects must
            // not be touched. The components container is therefore released only on an explicit
            // dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // The base call runs in both cases so the control's own resources are released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.rbLeftUp = new RadioButton();
            this.rbCenterLeft = new RadioButton();
            this.rbLeftDown = new RadioButton();
            this.rbCenterUp = new RadioButton();
            this.rbCenterCenter = new RadioButton();
            this.rbCenterDown = new RadioButton();
            this.rbRightUp = new RadioButton();
            this.rbCenterRight = new RadioButton();
            this.rbRightDown = new RadioButton();
            this.rbDisabled = new RadioButton();
            this.rbActiveWnd = new RadioButton();
            this.rbAllWnds = new RadioButton();
            this.gbMode = new GroupBox();
            this.gbPosition = new GroupBox();
            this.gbMode.SuspendLayout();
            this.gbPosition.SuspendLayout();
            this.SuspendLayout();
            // 
            // rbLeftUp
            // 
            this.rbLeftUp.AutoSize = true;
            this.rbLeftUp.Location = new Point(19, 19);
            this.rbLeftUp.Name = "rbLeftUp";
            this.rbLeftUp.Size = new Size(65, 17);
            this.rbLeftUp.TabIndex = 0;
            this.rbLeftUp.TabStop = true;
            this.rbLeftUp.Text = "Top left";
            this.rbLeftUp.UseVisualStyleBackColor = true;
            // 
            // rbCenterLeft
            // 
            this.rbCenterLeft.AutoSize = true;
            this.rbCenterLeft.Location = new Point(19, 42);
            this.rbCenterLeft.Name = "rbCenterLeft";
            this.rbCenterLeft.Size = new Size(77, 17);
            this.rbCenterLeft.TabIndex = 3;
            this.rbCenterLeft.TabStop = true;
            this.rbCenterLeft.Text = "Middle left";
            this.rbCenterLeft.UseVisualStyleBackColor = true;
            // 
            // rbLeftDown
            // 
            this.rbLeftDown.AutoSize = true;
            this.rbLeftDown.Location = new Point(19, 65);
            this.rbLeftDown.Name = "rbLeftDown";
            this.rbLeftDown.Size = new Size(79, 17);
            this.rbLeftDown.TabIndex = 6;
            this.rbLeftDown.TabStop = true;
            this.rbLeftDown.Text = "Bottom left";
            this.rbLeftDown.UseVisualStyleBackColor = true;
            // 
            // rbCenterUp
            // 
            this.rbCenterUp.AutoSize = true;
            this.rbCenterUp.Location = new Point(104, 19);
            this.rbCenterUp.Name = "rbCenterUp";
            this.rbCenterUp.Size = new Size(78, 17);
            this.rbCenterUp.TabIndex = 1;
            this.rbCenterUp.TabStop = true;
            this.rbCenterUp.Text = "Top center";
            this.rbCenterUp.UseVisualStyleBackColor = true;
            // 
            // rbCenterCenter
            // 
            this.rbCenterCenter.AutoSize = true;
            this.rbCenterCenter.Location = new Point(104, 42);
            this.rbCenterCenter.Name = "rbCenterCenter";
            this.rbCenterCenter.Size = new Size(90, 17);
            this.rbCenterCenter.TabIndex = 4;
            this.rbCenterCenter.TabStop = true;
            this.rbCenterCenter.Text = "Middle center";
            this.rbCenterCenter.UseVisualStyleBackColor = true;
            // 
            // rbCenterDown
            // 
            this.rbCenterDown.AutoSize = true;
            this.rbCenterDown.Location = new Point(104, 65);
            this.rbCenterDown.Name = "rbCenterDown";
            this.rbCenterDown.Size = new Size(92, 17);
            this.rbCenterDown.TabIndex = 7;
            this.rbCenterDown.TabStop = true;
            this.rbCenterDown.Text = "Bottom center";
            this.rbCenterDown.UseVisualStyleBackColor = true;
            // 
            // rbRightUp
            // 
            this.rbRightUp.AutoSize = true;
            this.rbRightUp.Location = new Point(202, 19);
            this.rbRightUp.Name = "rbRightUp";
            this.rbRightUp.Size = new Size(72, 17);
            this.rbRightUp.TabIndex = 2;
            this.rbRightUp.TabStop = true;
            this.rbRightUp.Text = "Top right";
            this.rbRightUp.UseVisualStyleBackColor = true;
            // 
            // rbCenterRight
            // 
            this.rbCenterRight.AutoSize = true;
            this.rbCenterRight.Location = new Point(202, 42);
            this.rbCenterRight.Name = "rbCenterRight";
            this.rbCenterRight.Size = new Size(84, 17);
            this.rbCenterRight.TabIndex = 5;
            this.rbCenterRight.TabStop = true;
            this.rbCenterRight.Text = "Middle right";
            this.rbCenterRight.UseVisualStyleBackColor = true;
            // 
            // rbRightDown
            // 
            this.rbRightDown.AutoSize = true;
            this.rbRightDown.Location = new Point(202, 65);
            this.rbRightDown.Name = "rbRightDown";
            this.rbRightDown.Size = new Size(86, 17);
            this.rbRightDown.TabIndex = 8;
            this.rbRightDown.TabStop = true;
            this.rbRightDown.Text = "Bottom right";
            this.rbRightDown.UseVisualStyleBackColor = true;
            // 
            // rbDisabled
            // 
            this.rbDisabled.AutoSize = true;
            this.rbDisabled.Location = new Point(6, 19);
            this.rbDisabled.Name = "rbDisabled";
            this.rbDisabled.Size = new Size(54, 17);
            this.rbDisabled.TabIndex = 0;
            this.rbDisabled.TabStop = true;
            this.rbDisabled.Text = "Disabled";
            this.rbDisabled.UseVisualStyleBackColor = true;
            // 
            // rbActiveWnd
            // 
            this.rbActiveWnd.AutoSize = true;
            this.rbActiveWnd.Location = new Point(6, 42);
            this.rbActiveWnd.Name = "rbActiveWnd";
            this.rbActiveWnd.Size = new Size(218, 17);
            this.rbActiveWnd.TabIndex = 1;
            this.rbActiveWnd.TabStop = true;
            this.rbActiveWnd.Text = "Show in active window only";
            this.rbActiveWnd.UseVisualStyleBackColor = true;
            // 
            // rbAllWnds
            // 
            this.rbAllWnds.AutoSize = true;
            this.rbAllWnds.Location = new Point(6, 65);
            this.rbAllWnds.Name = "rbAllWnds";
            this.rbAllWnds.Size = new Size(343, 17);
            this.rbAllWnds.TabIndex = 2;
            this.rbAllWnds.TabStop = true;
            this.rbAllWnds.Text = "Show in all windows";
            this.rbAllWnds.UseVisualStyleBackColor = true;
            // 
            // gbMode
            // 
            this.gbMode.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gbMode.Controls.Add(this.rbDisabled);
            this.gbMode.Controls.Add(this.rbActiveWnd);
            this.gbMode.Controls.Add(this.rbAllWnds);
            this.gbMode.Location = new Point(0, 0);
            this.gbMode.Name = "gbMode";
            this.gbMode.Size = new Size(408, 89);
            this.gbMode.TabIndex = 0;
            this.gbMode.TabStop = false;
            this.gbMode.Text = "Mode";
            // 
            // gbPosition
            // 
            this.gbPosition.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.gbPosition.Controls.Add(this.rbLeftUp);
            this.gbPosition.Controls.Add(this.rbCenterUp);
            this.gbPosition.Controls.Add(this.rbRightUp);
            this.gbPosition.Controls.Add(this.rbCenterLeft);
            this.gbPosition.Controls.Add(this.rbCenterCenter);
            this.gbPosition.Controls.Add(this.rbCenterRight);
            this.gbPosition.Controls.Add(this.rbLeftDown);
            this.gbPosition.Controls.Add(this.rbCenterDown);
            this.gbPosition.Controls.Add(this.rbRightDown);
            this.gbPosition.Location = new Point(0, 88);
            this.gbPosition.Name = "gbPosition";
            this.gbPosition.Size = new Size(408, 91);
            this.gbPosition.TabIndex = 1;
            this.gbPosition.TabStop = false;
            this.gbPosition.Text = "Position";
            // 
            // SettingsEditor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gbMode);
            this.Controls.Add(this.gbPosition);
            this.Name = "SettingsEditor";
            this.Size = new Size(408, 179);
            this.gbMode.ResumeLayout(false);
            this.gbMode.PerformLayout();
            this.gbPosition.ResumeLayout(false);
            this.gbPosition.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
