using System.Drawing;
using System.Windows.Forms;

namespace SolroFen.Services.ListItems
{
    /// <summary>
    /// The look of the list editors' pages.
    /// </summary>
    public static class FormHelpers
    {
        /// <summary>
        /// Called before the controls are made, so they inherit the system's dialog font.
        /// </summary>
        public static void Prepare(Control control)
        {
            control.Font = SystemFonts.MessageBoxFont;
        }

        /// <summary>
        /// A hint under an option: grey text.
        /// </summary>
        public static void ApplyHintStyle(Label label)
        {
            label.ForeColor = SystemColors.GrayText;
        }
    }
}
