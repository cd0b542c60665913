using SolroFen.SqlFormatter.Options;
using SolroFen.Utils;

namespace SolroFen.Features.Formatting
{
    /// <summary>
    /// A formatting profile: a name and the options that formatting with it follows.
    /// </summary>
    public class FormatStyle
    {
        public FormatStyle()
        {
            Name = "Default";
            Formatting = FormatOptions.Default;
        }

        /// <summary>
        /// A copy with options of its own, so changing one style leaves the other as it was.
        /// </summary>
        public FormatStyle(FormatStyle style)
        {
            Name = style.Name;
            Formatting = XmlUtils.Deserialize<FormatOptions>(XmlUtils.Serialize(style.Formatting));
        }

        public string Name { get; set; }

        public FormatOptions Formatting { get; set; }
    }
}
