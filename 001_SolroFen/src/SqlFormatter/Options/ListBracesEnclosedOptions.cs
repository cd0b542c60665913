using System.ComponentModel;

namespace SolroFen.SqlFormatter.Options
{
    /// <summary>
    /// Options of a list in braces. The descriptor (ListBracesEnclosedTypeConverter.cs) lets Spaces be NoSpace.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [TypeDescriptionProvider(typeof(ListBracesEnclosedOptionsTypeProvider))]
    public class ListBracesEnclosedOptions
    {
        /// <summary>
        /// The space inside the braces, after the opening one and before the closing one; Unspecified keeps what
        /// is written.
        /// </summary>
        public SpaceStyle Spaces { get; set; }
    }

    public partial class ListBracesEnclosedOptionsTypeDescriptor
    {
        public ListBracesEnclosedOptionsTypeDescriptor(ICustomTypeDescriptor parent)
            : base(parent)
        {
        }
    }
}
