using System.Windows.Forms;

namespace SolroFen.Utils.UI
{
    public static class MessageBoxHelper
    {
        /// <summary>
        /// A message box captioned with the product's name, owned by the form that has the focus.
        /// </summary>
        public static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(Form.ActiveForm, text, "SolroFen", buttons, icon);
        }
    }
}
