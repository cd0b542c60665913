namespace SolroFen.Features.Formatting
{
    /// <summary>
    /// Options of the SQL formatting: the markers (one per line in the editor) that begin and end a
    /// part of a script the formatter leaves as it is.
    /// </summary>
    public class FormattingSettings
    {
        public string[] NoFormattingBegins { get; set; }

        public string[] NoFormattingEnds { get; set; }

        /// <summary>
        /// No markers at first: the whole script is formatted.
        /// </summary>
        public FormattingSettings()
        {
            NoFormattingBegins = new string[0];
            NoFormattingEnds = new string[0];
        }
    }
}
