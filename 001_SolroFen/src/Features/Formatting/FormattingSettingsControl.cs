/*
 * Settings page that edits two lists of expressions, one per line, which are kept in the shared
 * SolroFenSettings formatting settings. The constructor builds the controls and then fills both
 * text boxes from those settings. Save splits each box back into lines, trims them and drops blank
 * ones before storing the lists as arrays.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Settings;
using SolroFen.Utils;

namespace SolroFen.Features.Formatting
{
    [SettingsEditor("Formatting", "format")]
    [ToolboxItem(false)]
    public class FormattingSettingsControl : UserControl, ISettingsEditor
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label noFormattingEnds_label;
        private System.Windows.Forms.TextBox noFormattingBegins_textBox;
        private System.Windows.Forms.Label noFormattingBegins_label;
        private System.Windows.Forms.TextBox noFormattingEnds_textBox;
        private System.Windows.Forms.TableLayoutPanel layoutPanel;
        private System.Windows.Forms.Label _noFormattingBeginToolTip;

        public FormattingSettingsControl(IServiceProvider serviceProvider)
        {
            InitializeComponent();
            // LoadSettings writes into the text boxes that InitializeComponent creates, so it must
            // run after it.
            LoadSettings();
        }

        private void InitializeComponent()
        {
            this.noFormattingBegins_label = new System.Windows.Forms.Label();
            this.noFormattingBegins_textBox = new System.Windows.Forms.TextBox();
            this.noFormattingEnds_label = new System.Windows.Forms.Label();
            this.noFormattingEnds_textBox = new System.Windows.Forms.TextBox();
            this.layoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this._noFormattingBeginToolTip = new System.Windows.Forms.Label();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // noFormattingBegins_label
            // 
            this.noFormattingBegins_label.AutoSize = true;
            this.noFormattingBegins_label.Location = new System.Drawing.Point(304, 86);
            this.noFormattingBegins_label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.noFormattingBegins_label.Name = "noFormattingBegins_label";
            this.noFormattingBegins_label.Size = new System.Drawing.Size(163, 34);
            this.noFormattingBegins_label.TabIndex = 3;
            this.noFormattingBegins_label.Text = "No Formatting &Begins With:";
            // 
            // noFormattingBegins_textBox
            // 
            this.noFormattingBegins_textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noFormattingBegins_textBox.Location = new System.Drawing.Point(304, 124);
            this.noFormattingBegins_textBox.Margin = new System.Windows.Forms.Padding(4);
            this.noFormattingBegins_textBox.Multiline = true;
            this.noFormattingBegins_textBox.Name = "noFormattingBegins_textBox";
            this.noFormattingBegins_textBox.Size = new System.Drawing.Size(292, 134);
            this.noFormattingBegins_textBox.TabIndex = 4;
            // 
            // noFormattingEnds_label
            // 
            this.noFormattingEnds_label.AutoSize = true;
            this.noFormattingEnds_label.Location = new System.Drawing.Point(4, 86);
            this.noFormattingEnds_label.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.noFormattingEnds_label.Name = "noFormattingEnds_label";
            this.noFormattingEnds_label.Size = new System.Drawing.Size(178, 34);
            this.noFormattingEnds_label.TabIndex = 1;
            this.noFormattingEnds_label.Text = "No Formatting &Ends With:";
            // 
            // noFormattingEnds_textBox
            // 
            this.noFormattingEnds_textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noFormattingEnds_textBox.Location = new System.Drawing.Point(4, 124);
            this.noFormattingEnds_textBox.Margin = new System.Windows.Forms.Padding(4);
            this.noFormattingEnds_textBox.Multiline = true;
            this.noFormattingEnds_textBox.Name = "noFormattingEnds_textBox";
            this.noFormattingEnds_textBox.Size = new System.Drawing.Size(292, 134);
            this.noFormattingEnds_textBox.TabIndex = 2;
            // 
            // layoutPanel
            // 
            this.layoutPanel.ColumnCount = 2;
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutPanel.Controls.Add(this._noFormattingBeginToolTip, 0, 0);
            this.layoutPanel.Controls.Add(this.noFormattingEnds_textBox, 0, 2);
            this.layoutPanel.Controls.Add(this.noFormattingBegins_textBox, 1, 2);
            this.layoutPanel.Controls.Add(this.noFormattingEnds_label, 0, 1);
            this.layoutPanel.Controls.Add(this.noFormattingBegins_label, 1, 1);
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutPanel.Location = new System.Drawing.Point(0, 0);
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.RowCount = 3;
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.layoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.layoutPanel.Size = new System.Drawing.Size(600, 262);
            this.layoutPanel.TabIndex = 0;
            this.layoutPanel.SetColumnSpan(this._noFormattingBeginToolTip, 2);
            // 
            // _noFormattingBeginToolTip
            // 
            this._noFormattingBeginToolTip.AutoSize = true;
            this._noFormattingBeginToolTip.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this._noFormattingBeginToolTip.Location = new System.Drawing.Point(3, 0);
            this._noFormattingBeginToolTip.Padding = new System.Windows.Forms.Padding(0, 0, 0, 18);
            this._noFormattingBeginToolTip.Name = "_noFormattingBeginToolTip";
            this._noFormattingBeginToolTip.Size = new System.Drawing.Size(550, 86);
            this._noFormattingBeginToolTip.TabIndex = 0;
            this._noFormattingBeginToolTip.Text = "Lines in this section will not be uppercased by SSMS Boost SQL Formatting;\r\none e" +
    "xpression per line:";
            // 
            // FormattingSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutPanel);
            this.Name = "FormattingSettingsControl";
            this.Size = new System.Drawing.Size(600, 504);
            this.layoutPanel.ResumeLayout(false);
            this.layoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Nothing is refreshed when the page is shown; the boxes are filled only once, at
        /// construction.
        /// </summary>
        public void Activate()
        {
        }

        public void Save()
        {
            var settings = SolroFenSettings.Instance.FormattingSettings;
            // For example, "  foo \r\n   \r\nbar" yields ["foo", "bar"], because the
            // whitespace-only line is empty after trimming and is filtered out.
            settings.NoFormattingBegins = noFormattingBegins_textBox.Text.SplitLines()
                .Select(it => it.Trim())
                .Where(it => !string.IsNullOrEmpty(it)).ToArray();
            settings.NoFormattingEnds = noFormattingEnds_textBox.Text.SplitLines()
                .Select(it => it.Trim())
                .Where(it => !string.IsNullOrEmpty(it)).ToArray();
        }

        private void LoadSettings()
        {
            var settings = SolroFenSettings.Instance.FormattingSettings;
            // An empty list leaves the box as it was created instead of assigning it joined text.
            if (settings.NoFormattingBegins.Any())
            {
                noFormattingBegins_textBox.Text = string.Join("\r\n", settings.NoFormattingBegins);
            }
            if (settings.NoFormattingEnds.Any())
            {
                noFormattingEnds_textBox.Text = string.Join("\r\n", settings.NoFormattingEnds);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
