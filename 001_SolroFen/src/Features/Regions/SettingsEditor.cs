using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SolroFen.Settings;

namespace SolroFen.Features.Regions
{
	[SettingsEditor("Regions", new string[] { "region", "parse" })]
	[ToolboxItem(false)]
	public class SettingsEditor : UserControl, ISettingsEditor
	{
		private IContainer components;
		private CheckBox chkAutoParseOnOpen;
		private CheckBox chkRegionsExpandOnOpen;
		private Label lblStartMarker;
		private TextBox txtStartMarker;
		private Label lblEndMarker;
		private TextBox txtEndMarker;

		public SettingsEditor(IServiceProvider serviceProvider)
		{
			InitializeComponent();
			// LoadSettings must run after InitializeComponent, because it writes into the controls
			// that call creates and they would still be null before it.
			LoadSettings();
		}

		private void LoadSettings()
		{
			// The shared settings object is cast to RegionsSettings, so an instance of any other
			// type makes this throw InvalidCastException.
			RegionsSettings regionsSettings = (RegionsSettings)SolroFenSettings.Instance.RegionsSettings;
			txtStartMarker.Text = regionsSettings.StartMarker;
			txtEndMarker.Text = regionsSettings.EndMarker;
			chkAutoParseOnOpen.Checked = regionsSettings.AutoRegionsOnDocumentOpened;
			chkRegionsExpandOnOpen.Checked = regionsSettings.ExpandRegionsOnDocumentOpened;
			// The expand option only matters when auto-parse is on, so it starts disabled unless
			// that box is checked.
			this.chkRegionsExpandOnOpen.Enabled = this.chkAutoParseOnOpen.Checked;
			// The handler is attached only after Checked is set, so loading the stored value does
			// not raise it.
			chkAutoParseOnOpen.CheckedChanged += new EventHandler(this.chkAutoParseOnOpen_CheckedChanged);
		}

		public void Activate()
		{
		}

		// The edits reach the shared settings object only when this runs; until then they live
		// only in the controls.
		public void Save()
		{
			object regionsSettings = SolroFenSettings.Instance.RegionsSettings;
			((RegionsSettings)regionsSettings).StartMarker = this.txtStartMarker.Text;
			((RegionsSettings)regionsSettings).EndMarker = this.txtEndMarker.Text;
			((RegionsSettings)regionsSettings).AutoRegionsOnDocumentOpened = this.chkAutoParseOnOpen.Checked;
			((RegionsSettings)regionsSettings).ExpandRegionsOnDocumentOpened = this.chkRegionsExpandOnOpen.Checked;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.chkAutoParseOnOpen = new System.Windows.Forms.CheckBox();
			this.chkRegionsExpandOnOpen = new System.Windows.Forms.CheckBox();
			this.lblStartMarker = new System.Windows.Forms.Label();
			this.txtStartMarker = new System.Windows.Forms.TextBox();
			this.lblEndMarker = new System.Windows.Forms.Label();
			this.txtEndMarker = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			//
			// chkAutoParseOnOpen
			//
			this.chkAutoParseOnOpen.AutoSize = true;
			this.chkAutoParseOnOpen.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.chkAutoParseOnOpen.Location = new System.Drawing.Point(12, 66);
			this.chkAutoParseOnOpen.Name = "chkAutoParseOnOpen";
			this.chkAutoParseOnOpen.Size = new System.Drawing.Size(329, 69);
			this.chkAutoParseOnOpen.TabIndex = 0;
			this.chkAutoParseOnOpen.Text = "When a new document is opened, parse the document and create the regions";
			this.chkAutoParseOnOpen.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.chkAutoParseOnOpen.UseVisualStyleBackColor = true;
			//
			// chkRegionsExpandOnOpen
			//
			this.chkRegionsExpandOnOpen.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.chkRegionsExpandOnOpen.Location = new System.Drawing.Point(12, 135);
			this.chkRegionsExpandOnOpen.Name = "chkRegionsExpandOnOpen";
			this.chkRegionsExpandOnOpen.Size = new System.Drawing.Size(445, 39);
			this.chkRegionsExpandOnOpen.TabIndex = 0;
			this.chkRegionsExpandOnOpen.Text = "When a new document is opened, expand regions when they are being parsed";
			this.chkRegionsExpandOnOpen.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.chkRegionsExpandOnOpen.UseVisualStyleBackColor = true;
			//
			// lblStartMarker
			//
			this.lblStartMarker.AutoSize = true;
			this.lblStartMarker.Location = new System.Drawing.Point(11, 7);
			this.lblStartMarker.Name = "lblEndMarker";
			this.lblStartMarker.Size = new System.Drawing.Size(65, 13);
			this.lblStartMarker.TabIndex = 1;
			this.lblStartMarker.Text = "Start marker:";
			//
			// txtStartMarker
			//
			this.txtStartMarker.Location = new System.Drawing.Point(121, 4);
			this.txtStartMarker.Name = "txtStartMarker";
			this.txtStartMarker.Size = new System.Drawing.Size(244, 20);
			this.txtStartMarker.TabIndex = 2;
			//
			// lblEndMarker
			//
			this.lblEndMarker.AutoSize = true;
			this.lblEndMarker.Location = new System.Drawing.Point(11, 33);
			this.lblEndMarker.Name = "lblSyntaxColouringSample";
			this.lblEndMarker.Size = new System.Drawing.Size(62, 13);
			this.lblEndMarker.TabIndex = 1;
			this.lblEndMarker.Text = "End marker:";
			//
			// txtEndMarker
			//
			this.txtEndMarker.Location = new System.Drawing.Point(121, 30);
			this.txtEndMarker.Name = "txtEndMarker";
			this.txtEndMarker.Size = new System.Drawing.Size(244, 20);
			this.txtEndMarker.TabIndex = 2;
			//
			// SettingsEditor
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblStartMarker);
			this.Controls.Add(this.txtStartMarker);
			this.Controls.Add(this.lblEndMarker);
			this.Controls.Add(this.txtEndMarker);
			this.Controls.Add(this.chkAutoParseOnOpen);
			this.Controls.Add(this.chkRegionsExpandOnOpen);
			this.Name = "SettingsEditor";
			this.Size = new System.Drawing.Size(530, 267);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void chkAutoParseOnOpen_CheckedChanged(object e, EventArgs i)
		{
			// Disabling does not clear the check, so a checked but disabled expand box is still
			// saved as true.
			this.chkRegionsExpandOnOpen.Enabled = this.chkAutoParseOnOpen.Checked;
		}
	}
}
