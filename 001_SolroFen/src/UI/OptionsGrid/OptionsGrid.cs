using System.ComponentModel;
using System.Windows.Forms;

namespace SolroFen.UI.OptionsGrid
{
    /// <summary>
    /// A property grid of a set of options: the object it shows and edits is SourceObject, which a
    /// data binding can set.
    /// </summary>
    [ToolboxItem(false)]
    public class OptionsGrid : PropertyGrid
    {
        public OptionsGrid()
        {
            ToolbarVisible = false;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SourceObject
        {
            get { return SelectedObject; }
            set { SelectedObject = value; }
        }
    }
}
