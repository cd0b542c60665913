using System.Windows.Forms;

namespace SolroFen.UI
{
    /// <summary>
    /// A message to the user, with an OK button, over the owner window.
    /// </summary>
    public static class MessageForm
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption)
        {
            return MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
