/*
 * Presents the source-highlighting settings as a WinForms user control that implements
 * ISettingsEditor. The constructor builds the controls, then LoadSettings copies each value from
 * the shared SolroFenSettings.Instance.Highlighting object into them and hooks four checkboxes to
 * SetEnabling. SetEnabling greys out controls whose master or section checkbox is cleared. Save
 * copies every control back onto that same settings object. The size limit is shown divided by
 * 1024 and stored multiplied back by 1024.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SolroFen.Settings;



namespace SolroFen.Features.Highlighting
{
	[SettingsEditor("Source Highlighting", new string[] { "highlight", "editor", "source", "editor", "text", "format", "color", "font" })]
	public class HighlightingSettingsEditor : UserControl, ISettingsEditor
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox chkEnabled;
		private System.Windows.Forms.NumericUpDown numMaxDocumentSize;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox chkEnableBeginEnd;
		private System.Windows.Forms.CheckBox chkSelectionCaseSensitive;
		private System.Windows.Forms.CheckBox chkEnableSelection;
		private System.Windows.Forms.CheckBox chkInsertCells;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtSelectionRegEx;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtSelectionFormat;
		private System.Windows.Forms.TextBox txtInsertCellFormat;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtBeginEndFormat;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label lblRestart;
		public HighlightingSettingsEditor()
		{
			InitializeComponent();

			// Must follow InitializeComponent, because LoadSettings writes into the controls it
			// creates.
			LoadSettings();
		}

		private void LoadSettings()
		{
			HighlightingSettings settings = SolroFenSettings.Instance.Highlighting;

			chkEnabled.Checked = settings.Enabled;

			try
			{
				// The shown value is the stored size divided by 1024, so 51200 shows as 50.
				// Assigning a value outside the box's range throws: Minimum is left at its default
				// of 0 and Maximum is 10000. So 20480000, which becomes 20000 after division, ends
				// in the catch.
				numMaxDocumentSize.Value = Convert.ToDecimal(settings.MaxDocumentSize / 1024);
			}
			catch
			{
				// Any failure, including an out-of-range size, resets the box to its lowest value
				// instead of aborting the rest of the load.
				numMaxDocumentSize.Value = numMaxDocumentSize.Minimum;
			}

			chkEnableBeginEnd.Checked = settings.EnableBeginEnd;
			txtBeginEndFormat.Text = settings.BeginEndFormatName;


			chkInsertCells.Checked = settings.EnableInsertCells;
			txtInsertCellFormat.Text = settings.InsertCellsFormatName;


			chkEnableSelection.Checked = settings.EnableSelection;
			chkSelectionCaseSensitive.Checked = settings.SelectionCaseSensitive;
			txtSelectionRegEx.Text = settings.SelectionRegex;
			txtSelectionFormat.Text = settings.SelectionFormatName;

			// Handlers are attached only after the checkboxes are set, so loading does not fire
			// SetEnabling once per checkbox. The direct call below then applies the initial state
			// once.
			chkEnabled.CheckedChanged +=new EventHandler(SetEnabling);
			chkEnableBeginEnd.CheckedChanged +=new EventHandler(SetEnabling);
			chkInsertCells.CheckedChanged +=new EventHandler(SetEnabling);
			chkEnableSelection.CheckedChanged +=new EventHandler(SetEnabling);
			// SetEnabling ignores its sender and arguments, so nulls are passed.
			SetEnabling(null, null);
		}

		// Gating has two levels. The master checkbox enables the size controls and the three
		// section checkboxes. Each section's fields are enabled only when both the master and that
		// section's checkbox are checked. Only Enabled is changed, never Checked, so clearing the
		// master keeps the section choices for later.
		private void SetEnabling(object sender, EventArgs e)
		{
			bool enabled = chkEnabled.Checked;

			label3.Enabled = enabled;
			numMaxDocumentSize.Enabled = enabled;
			label5.Enabled = enabled;
			chkEnableBeginEnd.Enabled = enabled;

			bool enableBeginEnd = enabled && chkEnableBeginEnd.Checked;

			label7.Enabled = enableBeginEnd;
			txtBeginEndFormat.Enabled = enableBeginEnd;

			chkInsertCells.Enabled = enabled;

			bool enableInsert = enabled && chkInsertCells.Checked;

			label8.Enabled = enableInsert;
			txtInsertCellFormat.Enabled = enableInsert;

			chkEnableSelection.Enabled = enabled;

			bool enableSelection = enabled && chkEnableSelection.Checked;

			chkSelectionCaseSensitive.Enabled = enableSelection;
			label9.Enabled = enableSelection;
			txtSelectionRegEx.Enabled = enableSelection;
			label6.Enabled = enableSelection;
			txtSelectionFormat.Enabled = enableSelection;
		}

		// Does nothing when the editor is shown; values are read once, in the constructor.
		public void Activate()
		{
		}

		// Writes every control onto the shared settings object, whether it is enabled or greyed
		// out. The size is multiplied back by 1024, so 50 becomes 51200. At most this is 10000 ×
		// 1024 = 10,240,000, which fits in an int. The regex and format names are copied as typed.
		public void Save()
		{
			object settings = SolroFenSettings.Instance.Highlighting;

			((HighlightingSettings)settings).Enabled = chkEnabled.Checked;
			((HighlightingSettings)settings).MaxDocumentSize = Convert.ToInt32(numMaxDocumentSize.Value * 1024);

			((HighlightingSettings)settings).EnableBeginEnd = chkEnableBeginEnd.Checked;
			((HighlightingSettings)settings).BeginEndFormatName = txtBeginEndFormat.Text;
			((HighlightingSettings)settings).EnableInsertCells = chkInsertCells.Checked;
			((HighlightingSettings)settings).InsertCellsFormatName = txtInsertCellFormat.Text;

			((HighlightingSettings)settings).EnableSelection = chkEnableSelection.Checked;
			((HighlightingSettings)settings).SelectionCaseSensitive = chkSelectionCaseSensitive.Checked;
			((HighlightingSettings)settings).SelectionRegex = txtSelectionRegEx.Text;
			((HighlightingSettings)settings).SelectionFormatName = txtSelectionFormat.Text;
		}

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null and only the base
			// disposal runs.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HighlightingSettingsEditor));
			this.label3 = new System.Windows.Forms.Label();
			this.chkSelectionCaseSensitive = new System.Windows.Forms.CheckBox();
			this.numMaxDocumentSize = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.chkEnabled = new System.Windows.Forms.CheckBox();
			this.chkEnableBeginEnd = new System.Windows.Forms.CheckBox();
			this.chkInsertCells = new System.Windows.Forms.CheckBox();
			this.chkEnableSelection = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtSelectionRegEx = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtBeginEndFormat = new System.Windows.Forms.TextBox();
			this.txtInsertCellFormat = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtSelectionFormat = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.lblRestart = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numMaxDocumentSize)).BeginInit();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(20, 26);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(168, 13);
			this.label3.TabIndex = 1;
			this.label3.Text = resources.GetString("label3.Text");
			// 
			// chkSelectionCaseSensitive
			// 
			this.chkSelectionCaseSensitive.AutoSize = true;
			this.chkSelectionCaseSensitive.Location = new System.Drawing.Point(40, 162);
			this.chkSelectionCaseSensitive.Name = "chkSelectionCaseSensitive";
			this.chkSelectionCaseSensitive.Size = new System.Drawing.Size(94, 17);
			this.chkSelectionCaseSensitive.TabIndex = 11;
			this.chkSelectionCaseSensitive.Text = resources.GetString("chkSelectionCaseSensitive.Text");
			this.chkSelectionCaseSensitive.UseVisualStyleBackColor = true;
			// 
			// numMaxDocumentSize
			// 
			this.numMaxDocumentSize.Increment = new decimal(new int[] { 10, 0, 0, 0 });
			this.numMaxDocumentSize.Location = new System.Drawing.Point(188, 24);
			this.numMaxDocumentSize.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numMaxDocumentSize.Name = "numMaxDocumentSize";
			this.numMaxDocumentSize.Size = new System.Drawing.Size(76, 20);
			this.numMaxDocumentSize.TabIndex = 2;
			this.numMaxDocumentSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(270, 26);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(21, 13);
			this.label5.TabIndex = 3;
			this.label5.Text = resources.GetString("label5.Text");
			// 
			// chkEnabled
			// 
			this.chkEnabled.AutoSize = true;
			this.chkEnabled.Location = new System.Drawing.Point(6, 3);
			this.chkEnabled.Name = "chkEnabled";
			this.chkEnabled.Size = new System.Drawing.Size(159, 17);
			this.chkEnabled.TabIndex = 0;
			this.chkEnabled.Text = resources.GetString("chkEnabled.Text");
			this.chkEnabled.UseVisualStyleBackColor = true;
			// 
			// chkEnableBeginEnd
			// 
			this.chkEnableBeginEnd.AutoSize = true;
			this.chkEnableBeginEnd.Location = new System.Drawing.Point(22, 50);
			this.chkEnableBeginEnd.Name = "chkEnableBeginEnd";
			this.chkEnableBeginEnd.Size = new System.Drawing.Size(307, 17);
			this.chkEnableBeginEnd.TabIndex = 4;
			this.chkEnableBeginEnd.Text = resources.GetString("chkEnableBeginEnd.Text");
			this.chkEnableBeginEnd.UseVisualStyleBackColor = true;
			// 
			// chkInsertCells
			// 
			this.chkInsertCells.AutoSize = true;
			this.chkInsertCells.Location = new System.Drawing.Point(22, 94);
			this.chkInsertCells.Name = "chkInsertCells";
			this.chkInsertCells.Size = new System.Drawing.Size(298, 17);
			this.chkInsertCells.TabIndex = 7;
			this.chkInsertCells.Text = resources.GetString("chkInsertCells.Text");
			this.chkInsertCells.UseVisualStyleBackColor = true;
			// 
			// chkEnableSelection
			// 
			this.chkEnableSelection.AutoSize = true;
			this.chkEnableSelection.Location = new System.Drawing.Point(22, 138);
			this.chkEnableSelection.Name = "chkEnableSelection";
			this.chkEnableSelection.Size = new System.Drawing.Size(211, 17);
			this.chkEnableSelection.TabIndex = 10;
			this.chkEnableSelection.Text = resources.GetString("chkEnableSelection.Text");
			this.chkEnableSelection.UseVisualStyleBackColor = true;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(40, 185);
			this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(74, 13);
			this.label9.TabIndex = 12;
			this.label9.Text = resources.GetString("label9.Text");
			// 
			// txtSelectionRegEx
			// 
			this.txtSelectionRegEx.Location = new System.Drawing.Point(117, 183);
			this.txtSelectionRegEx.Margin = new System.Windows.Forms.Padding(2);
			this.txtSelectionRegEx.Name = "txtSelectionRegEx";
			this.txtSelectionRegEx.Size = new System.Drawing.Size(148, 20);
			this.txtSelectionRegEx.TabIndex = 13;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(40, 73);
			this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 13);
			this.label7.TabIndex = 5;
			this.label7.Text = resources.GetString("label7.Text");
			// 
			// txtBeginEndFormat
			// 
			this.txtBeginEndFormat.Location = new System.Drawing.Point(117, 71);
			this.txtBeginEndFormat.Margin = new System.Windows.Forms.Padding(2);
			this.txtBeginEndFormat.Name = "txtBeginEndFormat";
			this.txtBeginEndFormat.Size = new System.Drawing.Size(250, 20);
			this.txtBeginEndFormat.TabIndex = 6;
			// 
			// txtInsertCellFormat
			// 
			this.txtInsertCellFormat.Location = new System.Drawing.Point(117, 115);
			this.txtInsertCellFormat.Margin = new System.Windows.Forms.Padding(2);
			this.txtInsertCellFormat.Name = "txtInsertCellFormat";
			this.txtInsertCellFormat.Size = new System.Drawing.Size(250, 20);
			this.txtInsertCellFormat.TabIndex = 9;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(40, 117);
			this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(72, 13);
			this.label8.TabIndex = 8;
			this.label8.Text = resources.GetString("label8.Text");
			// 
			// txtSelectionFormat
			// 
			this.txtSelectionFormat.Location = new System.Drawing.Point(117, 206);
			this.txtSelectionFormat.Margin = new System.Windows.Forms.Padding(2);
			this.txtSelectionFormat.Name = "txtSelectionFormat";
			this.txtSelectionFormat.Size = new System.Drawing.Size(250, 20);
			this.txtSelectionFormat.TabIndex = 15;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(40, 208);
			this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 13);
			this.label6.TabIndex = 14;
			this.label6.Text = resources.GetString("label6.Text");
			// 
			// lblRestart
			// 
			this.lblRestart.AutoSize = true;
			this.lblRestart.Location = new System.Drawing.Point(3, 244);
			this.lblRestart.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblRestart.Name = "lblRestart";
			this.lblRestart.Size = new System.Drawing.Size(431, 130);
			this.lblRestart.TabIndex = 16;
			this.lblRestart.Text = resources.GetString("lblRestart.Text");
			// 
			// HighlightingSettingsEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblRestart);
			this.Controls.Add(this.chkEnabled);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.numMaxDocumentSize);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.chkEnableBeginEnd);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.txtBeginEndFormat);
			this.Controls.Add(this.chkInsertCells);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.txtInsertCellFormat);
			this.Controls.Add(this.chkEnableSelection);
			this.Controls.Add(this.chkSelectionCaseSensitive);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.txtSelectionRegEx);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.txtSelectionFormat);
			this.Name = "HighlightingSettingsEditor";
			this.Size = new System.Drawing.Size(498, 390);
			((System.ComponentModel.ISupportInitialize)(this.numMaxDocumentSize)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        #endregion
    }
}
