using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace SolroFen.Settings
{
    /// <summary>
    /// Shows an array or list property of a property grid as one line: its items' texts, comma
    /// separated. Only the display is converted; the items are edited in the collection editor.
    /// </summary>
    public class ArrayToStringConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            var items = value as IEnumerable;
            if (destinationType == typeof(string) && items != null && !(value is string))
            {
                // Null items show as empty texts, so the count of separators still matches the
                // count of items.
                return string.Join(", ", items.Cast<object>().Select(it => it != null ? it.ToString() : string.Empty));
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
