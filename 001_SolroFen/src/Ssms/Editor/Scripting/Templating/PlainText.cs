using SolroFen.Utils;

namespace SolroFen.Features.GridScripting.Templating
{
    /// <summary>Describes a template plain text</summary>
    public class PlainText
    {
        public string Value { get; private set; }

        /// <summary>Initializes this instance.</summary>
        public PlainText(string value)
        {
            // Unescaping runs once here, so Value holds the final text and must not be unescaped
            // again.
            this.Value = value.UnescapeRnt();
        }
    }
}
