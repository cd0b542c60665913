using System.Drawing;
using System.Windows.Forms;

namespace SolroFen.Ssms.Editor.Regions
{
    /// <summary>
    /// Asks the name of a new region: OK takes the name in the box (an empty one gives bare
    /// markers), Cancel or closing the dialog creates no region.
    /// </summary>
    public class NewRegionNameForm : Form
    {
        private readonly TextBox _nameTextBox;

        public NewRegionNameForm()
        {
            Text = "New Region";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 84);

            var nameLabel = new Label { Text = "Region name:", AutoSize = true, Location = new Point(12, 12) };
            _nameTextBox = new TextBox { Location = new Point(12, 30), Width = 296 };
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(152, 56) };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(233, 56) };

            Controls.AddRange(new Control[] { nameLabel, _nameTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        public string RegionName
        {
            get { return _nameTextBox.Text; }
            set { _nameTextBox.Text = value; }
        }
    }
}
