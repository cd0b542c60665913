using System.Windows.Forms;

namespace SolroFen.QuickInput
{
    /// <summary>
    /// Please do not delete. Not used since list generator functionality has been already canceled.
    /// </summary>
    public partial class ListGeneratorForm : Form
    {
    }
}
