/*
 * Edits parameter values in a grid bound to the caller's array, so changed values end up in those
 * same Parameter objects. OK and Cancel only set the dialog result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SolroFen.Features.GridScripting
{
    /// <summary>
    /// Lets the user set the values of a template's parameters; OK keeps them.
    /// </summary>
    public class SpecifyParameterValuesForm : Form
    {
        public SpecifyParameterValuesForm(Parameter[] parameters)
        {
            Text = "Specify Values for Template Parameters";
            Size = new Size(520, 300);
            StartPosition = FormStartPosition.CenterParent;
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, DataSource = parameters
            };
            // Columns are generated from Parameter's properties only when binding completes, so
            // Name and Type can be locked only then.
            grid.DataBindingComplete += (sender, e) =>
            {
                grid.Columns["Name"].ReadOnly = true;
                grid.Columns["Type"].ReadOnly = true;
            };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            // Right-to-left flow places Cancel, added first, at the far right.
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(grid);
            Controls.Add(buttons);
            // Enter and Esc close the dialog through the buttons' DialogResult.
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
