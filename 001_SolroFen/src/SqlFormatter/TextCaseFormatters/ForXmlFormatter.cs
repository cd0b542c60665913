/*
 * Applies the configured keyword case to the words of a FOR XML clause. FormatCore reads the
 * keyword case option, takes the element's keyword tokens and lower-cases each one's text to
 * compare it with a fixed list of FOR XML words. It records a text case marker at the start of
 * every token that matches; the token text itself is not changed here.
 */
using SolroFen.SqlFormatter.Formatters;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;
using System.Linq;
using System.Runtime.CompilerServices;

namespace SolroFen.SqlFormatter.TextCaseFormatters
{
    /// <summary>
    /// Formats FOR XML clauses.
    /// </summary>
    public class ForXmlFormatter : FormatterBase
    {
        /// <summary>
        /// Formats keywords of a FOR XML clause.
        /// </summary>
        /// <param name="element">Element to format.</param>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected override void FormatCore(SqlCodeObject element)
        {
            var currentTextCase = GetOptions().TextCase.KeywordsCase;

            // When the keyword case option holds the enum's default value, no marker is recorded
            // for any token.
            if (currentTextCase == default(TextCase))
            {
                return;
            }

            var tokens = element.Tokens
                                .Where(it => it.IsOfType(Keywords.KEYWORD));

            foreach (var token in tokens)
            {
                // Reset for each token, so a match on one word never carries over to the next.
                var forXMLDirectiveExists = false;
                // Lower-casing makes the match case-insensitive: a token written as Path or PATH
                // becomes path and matches below, while FROM has no case and stays unmarked.
                var text = token.Text.ToLower();

                switch (text)
                {
                    case "for":
                    case "xml":
                    case "path":
                    case "raw":
                    case "auto":
                    case "explicit":
                    case "elements":
                    case "root":
                    case "type":
                    case "binary":
                    case "base64":
                    case "text":
                    case "nil":
                    case "absent":
                    case "xmldata":
                    case "xmlschema":
                    case "named":
                    case "ids":
                    case "id":
                    case "ref":
                        forXMLDirectiveExists = true;
                        break;
                }

                if (forXMLDirectiveExists)
                {
                    MarkTextCase(token.StartLocation, new Markers.TextCaseMarker(currentTextCase));
                }
            }
        }
    }
}
