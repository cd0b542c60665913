using System.ComponentModel;

namespace SolroFen.SqlFormatter.Options
{
    /// <summary>
    /// The options of a formatting profile, as the Styles page edits them and the formatters read them.
    /// </summary>
    public class FormatOptions
    {
        /// <summary>
        /// A new set each time: keywords in upper case, the rest as written.
        /// </summary>
        public static FormatOptions Default => new FormatOptions();

        public FormatOptions()
        {
            TextCase = new TextCaseOptions();
            Lists = new ListBracesEnclosedOptions();
        }

        public TextCaseOptions TextCase { get; set; }

        /// <summary>
        /// Lists in braces, such as the columns of an INSERT or the values of IN.
        /// </summary>
        public ListBracesEnclosedOptions Lists { get; set; }

        /// <summary>
        /// How aligned parts are padded.
        /// </summary>
        public AlignmentStyle AlignmentStyle { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TextCaseOptions
    {
        public TextCaseOptions()
        {
            KeywordsCase = TextCase.UpperCase;
        }

        public TextCase KeywordsCase { get; set; }
    }
}
