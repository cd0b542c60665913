using System;
using System.Windows.Forms;

namespace SolroFen.Ssms.Editor
{
    /// <summary>
    /// A column of a results grid: its name, the type of the values the grid holds for it and
    /// its SQL type, which the grid keeps in the column's Tag.
    /// </summary>
    public class GridColumn
    {
        internal GridColumn(int index, DataGridViewColumn column)
        {
            Index = index;
            Name = column.HeaderText;
            Type = column.ValueType;
            NativeTypeDisplayName = column.Tag as string ?? string.Empty;
        }

        public int Index { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// The type of the values, a System.Data.SqlTypes type such as SqlInt32.
        /// </summary>
        public Type Type { get; private set; }

        /// <summary>
        /// The SQL type as shown, with its length: "nvarchar(50)".
        /// </summary>
        public string NativeTypeDisplayName { get; private set; }

        /// <summary>
        /// The SQL type's name: "nvarchar".
        /// </summary>
        public string NativeTypeName
        {
            get { return NativeTypeDisplayName.Split('(')[0]; }
        }
    }
}
