/*
 * Shows a cell value in a read-only rich text box, with each regex capture highlighted in yellow
 * and the text between captures on white. It also lets the user close the dialog or open the value
 * as a new SQL script on the grid's connection. The constructor walks the captures in order,
 * appending each gap and capture at the end of the box, then the tail.
 */
#pragma warning disable 1591
namespace SolroFen.Ssms.Editor.Search
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using System.Drawing;

    using Microsoft.SqlServer.Management.Smo.RegSvrEnum;

    using SolroFen.Controllers.Tips;
    using SolroFen.Data.Tips;
    using SolroFen.Utils;


    public class GridSearchCapturesForm : Form
    {
        private System.ComponentModel.IContainer components;
        private RichTextBox valueRichTextBox;
        private FlowLayoutPanel buttonsPanel;
        private Button closeButton;
        private Button openInEditorButton;

        public GridSearchCapturesForm(GridCell cell, string value, IEnumerable<Capture> captures)
        {
            // Offset in value just past the last appended capture; captures must be ascending and
            // non-overlapping, or the gap length goes negative and Substring throws.
            int pos = 0;
            this.InitializeComponent();
            this.Icon = SolroFen.Properties.Resources.SolroFenLogo;
            this.openInEditorButton.Click += (sender, e) =>
            {
                this.Close();
                // Errors while creating the script are caught and shown as an error tip instead of
                // propagating.
                SafeExecutor.DoAction(() => EditorService.CreateSqlScript((UIConnectionInfo)cell.Grid.EditorObject.Connection, value), exc => TipsController.Instance.PlaceTip(new Tip("Error when openning data in viewer", TipKind.Error),2000));
            };
            foreach(Capture capture in captures)
            {
                // For value "abc123" with one capture at index 3, length 3: "abc" goes in on
                // white, "123" on yellow, pos becomes 6 and the tail is empty.
                string s = value.Substring(pos, capture.Index - pos);
                if(s.Length > 0)
                {
                    // An empty selection at the end makes SelectedText append with the chosen back
                    // colour.
                    this.valueRichTextBox.Select(this.valueRichTextBox.TextLength, 0);
                    this.valueRichTextBox.SelectionBackColor = Color.White;
                    this.valueRichTextBox.SelectedText = s;
                }

                if(capture.Value.Length > 0)
                {
                    this.valueRichTextBox.Select(this.valueRichTextBox.TextLength, 0);
                    this.valueRichTextBox.SelectionBackColor = Color.Yellow;
                    this.valueRichTextBox.SelectedText = capture.Value;
                }
                pos = capture.Index + capture.Length;
            }
            string last = value.Substring(pos);
            if(last.Length > 0)
            {
                this.valueRichTextBox.Select(this.valueRichTextBox.TextLength, 0);
                this.valueRichTextBox.SelectionBackColor = Color.White;
                this.valueRichTextBox.SelectedText = last;
            }
            // Collapses the selection so the box opens at the start.
            this.valueRichTextBox.Select(0,0);
        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.valueRichTextBox = new RichTextBox();
            this.buttonsPanel = new FlowLayoutPanel();
            this.closeButton = new Button();
            this.openInEditorButton = new Button();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // valueRichTextBox
            // 
            this.valueRichTextBox.BackColor = SystemColors.Window;
            this.valueRichTextBox.Dock = DockStyle.Fill;
            this.valueRichTextBox.Font = new Font("Courier New", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.valueRichTextBox.Location = new Point(0, 0);
            this.valueRichTextBox.Name = "valueRichTextBox";
            this.valueRichTextBox.ReadOnly = true;
            this.valueRichTextBox.Size = new Size(434, 237);
            this.valueRichTextBox.TabIndex = 0;
            this.valueRichTextBox.Text = "";
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.AutoSize = true;
            this.buttonsPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.buttonsPanel.Controls.Add(this.closeButton);
            this.buttonsPanel.Controls.Add(this.openInEditorButton);
            this.buttonsPanel.Dock = DockStyle.Bottom;
            this.buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
            this.buttonsPanel.Location = new Point(0, 237);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new Size(434, 29);
            this.buttonsPanel.TabIndex = 1;
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new Point(381, 3);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(50, 23);
            this.closeButton.TabIndex = 0;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // openInEditorButton
            // 
            this.openInEditorButton.AutoSize = true;
            this.openInEditorButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.openInEditorButton.Location = new Point(267, 3);
            this.openInEditorButton.Name = "openInEditorButton";
            this.openInEditorButton.Size = new Size(108, 23);
            this.openInEditorButton.TabIndex = 1;
            this.openInEditorButton.Text = "Open in editor";
            this.openInEditorButton.UseVisualStyleBackColor = true;
            // 
            // GridSearchCapturesForm
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(434, 266);
            this.Controls.Add(this.valueRichTextBox);
            this.Controls.Add(this.buttonsPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GridSearchCapturesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Search matches";
            this.buttonsPanel.ResumeLayout(false);
            this.buttonsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
