/*
 * Shows a read-only dialog of a text with each regex capture highlighted yellow and the gaps on
 * white. After InitializeComponent builds the controls, the constructor appends the pieces in
 * order.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SolroFen.Properties;

namespace SolroFen.Ssms.Editor.History;

public class ScriptHistorySearchCapturesForm : Form
{
    private System.ComponentModel.IContainer components;
    private RichTextBox textBox;
    private FlowLayoutPanel panel;
    private Button closeButton;
    private Button copyButton;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ScriptHistorySearchCapturesForm(string text, IEnumerable<Capture> captures)
    {
        InitializeComponent();
        Icon = Properties.Resources.Book;
        copyButton.Visible = false;
        copyButton.Click += delegate
        {
        };
        // i is where the unwritten text starts, so captures must come in ascending,
        // non-overlapping order, or Substring throws.
        int i = 0;
        foreach (Capture capture in captures)
        {
            string text2 = text.Substring(i, capture.Index - i);
            if (text2.Length > 0)
            {
                // An empty selection at the end makes the colour apply to the text inserted next.
                textBox.Select(textBox.TextLength, 0);
                textBox.SelectionBackColor = Color.White;
                textBox.SelectedText = text2;
            }

            if (capture.Value.Length > 0)
            {
                textBox.Select(textBox.TextLength, 0);
                textBox.SelectionBackColor = Color.Yellow;
                textBox.SelectedText = capture.Value;
            }

            // Example: for "abcdef" with a capture at 2 of length 2, "ab" is white, "cd" yellow,
            // and i becomes 4.
            i = capture.Index + capture.Length;
        }

        // Text after the last capture, or all of it if none.
        string text3 = text.Substring(i);
        if (text3.Length > 0)
        {
            textBox.Select(textBox.TextLength, 0);
            textBox.SelectionBackColor = Color.White;
            textBox.SelectedText = text3;
        }

        // Returns the caret to the start.
        textBox.Select(0, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void InitializeComponent()
    {
        textBox = new RichTextBox();
        panel = new FlowLayoutPanel();
        closeButton = new Button();
        copyButton = new Button();
        panel.SuspendLayout();
        SuspendLayout();
        copyButton.AutoSize = true;
        copyButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        copyButton.Location = new Point(267, 3);
        copyButton.Name = "copyButton";
        copyButton.Size = new Size(108, 23);
        copyButton.TabIndex = 1;
        copyButton.Text = "Copy to Clipboard";
        copyButton.UseVisualStyleBackColor = true;
        closeButton.DialogResult = DialogResult.Cancel;
        closeButton.Location = new Point(381, 3);
        closeButton.Name = "closeButton";
        closeButton.Size = new Size(50, 23);
        closeButton.TabIndex = 0;
        closeButton.Text = "Close";
        closeButton.UseVisualStyleBackColor = true;
        panel.AutoSize = true;
        panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        panel.Controls.Add(closeButton);
        panel.Controls.Add(copyButton);
        panel.Dock = DockStyle.Bottom;
        panel.FlowDirection = FlowDirection.RightToLeft;
        panel.Location = new Point(0, 237);
        panel.Name = "panel";
        panel.Size = new Size(434, 29);
        panel.TabIndex = 1;
        textBox.BackColor = SystemColors.Window;
        textBox.Dock = DockStyle.Fill;
        textBox.Font = new Font("Consolas", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
        textBox.Location = new Point(0, 0);
        textBox.Name = "textBox";
        textBox.ReadOnly = true;
        textBox.Size = new Size(434, 237);
        textBox.TabIndex = 0;
        textBox.Text = "";
        base.AutoScaleDimensions = new SizeF(6F, 13F);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(434, 266);
        base.Controls.Add(textBox);
        base.Controls.Add(panel);
        base.Name = "ScriptHistorySearchCapturesForm";
        base.CancelButton = closeButton;
        base.MaximizeBox = false;
        base.MinimizeBox = false;
        base.ShowInTaskbar = false;
        base.StartPosition = FormStartPosition.CenterParent;
        Text = "View Captures";
        panel.ResumeLayout(performLayout: false);
        panel.PerformLayout();
        ResumeLayout(performLayout: false);
        PerformLayout();
    }
}
