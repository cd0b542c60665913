/*
 * Displays an AlertTip as a bordered, auto-sizing panel around one label, copying the tip's text,
 * colors and minimum width in once at construction.
 */
using SolroFen.Data.Tips;
using SolroFen.Resources;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolroFen.UI.Tips
{
	public class AlertTipControl : UserControl
	{
		#region Designer fields
		
		private IContainer components = null;
		private Panel panel;
		private Label labelText;
		
		#endregion Designer fields
		
		public AlertTipControl(AlertTip alertTip)
		{
			// Must run first: panel and labelText are null until it creates them.
			InitializeComponent();

			AlertTip = alertTip;
			
			labelText.Text = alertTip.Text;
			labelText.ForeColor = alertTip.Color;
			panel.BackColor = alertTip.BackgroundColor;
			// Height 0 leaves height free, so wrapped text grows the control downward.
			labelText.MinimumSize = new Size(alertTip.Width, 0);
		}
		
		#region Designer methods
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
				
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.panel = new Panel();
			this.labelText = new Label();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.AutoSize = true;
			this.panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.panel.BorderStyle = BorderStyle.FixedSingle;
			this.panel.Controls.Add(this.labelText);
			this.panel.Location = new Point(0, 0);
			this.panel.Margin = new Padding(0);
			this.panel.Name = Res.uiAlertTipPanelName;
			this.panel.Size = new Size(205, 25);
			this.panel.TabIndex = 1;
			// 
			// labelText
			// 
			this.labelText.AutoSize = true;
			this.labelText.Location = new Point(0, 0);
			this.labelText.MaximumSize = new Size(200, 0);
			this.labelText.MinimumSize = new Size(200, 0);
			this.labelText.Name = Res.uiAlertTipLabelName;
			this.labelText.Padding = new Padding(5);
			this.labelText.Size = new Size(200, 23);
			this.labelText.TabIndex = 0;
			this.labelText.Text = Res.uiAlertTipLabelText;
			this.labelText.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// AlertTipControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.Controls.Add(panel);
			this.Name = Res.uiAlertTipControlName;
			this.Size = new Size(205, 25);
			this.panel.ResumeLayout(false);
			this.panel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		#endregion Designer methods
		
		#region Properties
		
		public AlertTip AlertTip { get; private set; }
		
		#endregion Properties
	}
} // namespace SolroFen.UI.Tips
