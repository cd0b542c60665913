using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SolroFen.UI.Tips
{
	public partial class TipWindow : Form
	{
		private IContainer components;
		private Panel ButtonPanel;
		private System.Windows.Forms.Timer _timer;
		private Button Button;
		private LinkLabel LinkLabel;

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			components = new Container();
			ButtonPanel = new Panel();
			Button = new Button();
			LinkLabel = new LinkLabel();
			_timer = new System.Windows.Forms.Timer(components);
			ButtonPanel.SuspendLayout();
			SuspendLayout();
			// 
			// ButtonPanel
			// 
			ButtonPanel.AutoSize = true;
			ButtonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			ButtonPanel.BorderStyle = BorderStyle.FixedSingle;
			ButtonPanel.Controls.Add(Button);
			ButtonPanel.Controls.Add(LinkLabel);
			ButtonPanel.Location = new Point(0, 0);
			ButtonPanel.Margin = new Padding(0);
			ButtonPanel.Name = "ButtonPanel";
			ButtonPanel.Padding = new Padding(2);
			ButtonPanel.Size = new Size(309, 25);
			ButtonPanel.TabIndex = 0;
			// 
			// Button
			// 
			Button.BackColor = Color.White;
			Button.Dock = DockStyle.Right;
			Button.FlatAppearance.BorderColor = Color.Black;
			Button.FlatAppearance.MouseDownBackColor = Color.LightCyan;
			Button.FlatAppearance.MouseOverBackColor = Color.LightCyan;
			Button.FlatStyle = FlatStyle.Flat;
			Button.Image = global::SolroFen.Properties.Resources.Close;
			Button.Location = new Point(287, 2);
			Button.MaximumSize = new Size(18, 18);
			Button.Name = "Button";
			Button.Size = new Size(18, 18);
			Button.TabIndex = 1;
			Button.UseVisualStyleBackColor = false;
			// 
			// LinkLabel
			// 
			LinkLabel.AutoSize = true;
			LinkLabel.Location = new Point(2, 2);
			LinkLabel.MaximumSize = new Size(300, 0);
			LinkLabel.MinimumSize = new Size(300, 0);
			LinkLabel.Name = "Label";
			LinkLabel.Padding = new Padding(3);
			LinkLabel.Size = new Size(300, 19);
			LinkLabel.TabIndex = 2;
			LinkLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// _timer
			// 
			_timer.Interval = 50;
			_timer.Tick += new EventHandler(FadeAway);
			// 
			// TipWindow
			// 
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			ClientSize = new Size(351, 56);
			Controls.Add(ButtonPanel);
			FormBorderStyle = FormBorderStyle.None;
			Name = "TipWindow";
			ShowInTaskbar = false;
			Text = "TipWindow";
			ButtonPanel.ResumeLayout(false);
			ButtonPanel.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion
	}
}
