using System.Drawing;
using System.Windows.Forms;

namespace SolroFen.Settings
{
    /// <summary>
    /// Asks whether an imported option replaces the current one. Both values are shown read-only;
    /// DialogResult.OK means the imported value is taken, Cancel keeps the current one.
    /// </summary>
    public class OverrideOptionForm : Form
    {
        private readonly TableLayoutPanel layoutPanel;
        private readonly Label currentLabel;
        private readonly TextBox currentTextBox;
        private readonly Label importedLabel;
        private readonly TextBox importedTextBox;
        private readonly FlowLayoutPanel buttonsPanel;
        private readonly Button overrideButton;
        private readonly Button keepButton;

        /// <param name="option">The option in question, shown as the dialog's title.</param>
        /// <param name="currentValue">The value the settings hold now.</param>
        /// <param name="importedValue">The value read from the imported file.</param>
        public OverrideOptionForm(string option, string currentValue, string importedValue)
        {
            layoutPanel = new TableLayoutPanel();
            currentLabel = new Label();
            currentTextBox = new TextBox();
            importedLabel = new Label();
            importedTextBox = new TextBox();
            buttonsPanel = new FlowLayoutPanel();
            overrideButton = new Button();
            keepButton = new Button();

            layoutPanel.SuspendLayout();
            buttonsPanel.SuspendLayout();
            SuspendLayout();

            layoutPanel.ColumnCount = 1;
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layoutPanel.RowCount = 5;
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layoutPanel.Dock = DockStyle.Fill;
            layoutPanel.Controls.Add(currentLabel, 0, 0);
            layoutPanel.Controls.Add(currentTextBox, 0, 1);
            layoutPanel.Controls.Add(importedLabel, 0, 2);
            layoutPanel.Controls.Add(importedTextBox, 0, 3);
            layoutPanel.Controls.Add(buttonsPanel, 0, 4);

            currentLabel.AutoSize = true;
            currentLabel.Text = "Current:";

            // Read-only multi-line boxes, so long values such as shortcut sequences or
            // replacement texts can be read and copied in full.
            currentTextBox.Dock = DockStyle.Fill;
            currentTextBox.Multiline = true;
            currentTextBox.ReadOnly = true;
            currentTextBox.ScrollBars = ScrollBars.Both;
            currentTextBox.Text = currentValue;

            importedLabel.AutoSize = true;
            importedLabel.Text = "Imported:";

            importedTextBox.Dock = DockStyle.Fill;
            importedTextBox.Multiline = true;
            importedTextBox.ReadOnly = true;
            importedTextBox.ScrollBars = ScrollBars.Both;
            importedTextBox.Text = importedValue;

            buttonsPanel.AutoSize = true;
            buttonsPanel.Dock = DockStyle.Fill;
            buttonsPanel.FlowDirection = FlowDirection.RightToLeft;
            buttonsPanel.Controls.Add(keepButton);
            buttonsPanel.Controls.Add(overrideButton);

            overrideButton.DialogResult = DialogResult.OK;
            overrideButton.Text = "Override";
            keepButton.DialogResult = DialogResult.Cancel;
            keepButton.Text = "Keep";

            // Enter and Escape both keep the current value; overriding takes a deliberate click.
            AcceptButton = keepButton;
            CancelButton = keepButton;
            ClientSize = new Size(480, 320);
            Controls.Add(layoutPanel);
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = option;

            buttonsPanel.ResumeLayout(false);
            layoutPanel.ResumeLayout(false);
            layoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
