/*
 * Splits a template string into an ordered list of PlainText and Placeholder items by matching the
 * given placeholder strings literally. Text between matches becomes PlainText, which unescapes it,
 * and each match becomes a Placeholder holding its position in the placeholders array.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace SolroFen.Features.GridScripting.Templating
{
    public class Template
    {
        public object[] Items { get; private set; }

        /// <summary>Initializes this instance.</summary>
        /// <param name="template">The template.</param>
        /// <param name="placeholders">The placeholders.</param>
        public Template(string template, params string[] placeholders)
        {
            this.Items = CreateTemplateItems(template, placeholders).ToArray();
        }

        /// <summary>Creates the template items.</summary>
        private static IEnumerable<Object> CreateTemplateItems(string template, string[] placeholders)
        {
            // At least one placeholder is required, since Aggregate throws on an empty sequence;
            // when two placeholders could match at the same spot, the earlier one in the array
            // wins.
            var placeholdersEscaped = placeholders.Select(e => Regex.Escape(e));
            // Regex expression. Matches '{placeholder[0]}', '{placeholder[1]}'
            var regex = placeholdersEscaped.Aggregate((e, i) => e + "|" + i);

            var matches = Regex.Matches(template, regex);
            var matchIndex = 0;

            foreach (Match match in matches)
            {
                if (match.Index > matchIndex)
                {
                    yield return new PlainText(template.Substring(matchIndex, match.Index - matchIndex));
                }

                yield return new Placeholder(Array.IndexOf(placeholders, match.Value));
                // For "a{0}b" with "{0}" this yields "a", placeholder 0, then "b" after the loop.
                matchIndex = match.Index + match.Length;
            }

            if (template.Length > matchIndex)
            {
                yield return new PlainText(template.Substring(matchIndex));                
            }
        }
    }
}
