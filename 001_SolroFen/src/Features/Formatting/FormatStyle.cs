using SolroFen.SqlFormatter.Options;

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

        public string Name { get; set; }

        public FormatOptions Formatting { get; set; }
    }
}
