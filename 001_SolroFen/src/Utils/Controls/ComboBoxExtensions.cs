using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SolroFen.Utils.Controls
{
    public static class ComboBoxExtensions
    {
        /// <summary>
        /// Binds the items: each shows its Text, and SelectedValue is its Value.
        /// </summary>
        public static void SetDataSource<T>(this ComboBox comboBox, IEnumerable<SelectItem<T>> items)
        {
            comboBox.DisplayMember = nameof(SelectItem<T>.Text);
            comboBox.ValueMember = nameof(SelectItem<T>.Value);
            comboBox.DataSource = items.ToArray();
        }
    }
}
