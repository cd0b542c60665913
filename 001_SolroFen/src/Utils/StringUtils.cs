using System;
using System.Text;
using System.Text.RegularExpressions;

namespace SolroFen.Utils
{
    public static class StringUtils
    {
        private const string SubTitleSeparator = " - ";

        private static readonly Regex Whitespaces = new Regex(@"\s+", RegexOptions.Compiled);

        /// <summary>
        /// Replaces every occurrence of oldValue, ignoring case, so path and query templates match
        /// their placeholders however they were typed: "{YYYY}" is replaced like "{yyyy}".
        /// </summary>
        public static string Replace(string text, string oldValue, string newValue)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(oldValue))
            {
                return text;
            }

            var result = new StringBuilder(text.Length);
            var position = 0;
            int found;
            while ((found = text.IndexOf(oldValue, position, StringComparison.OrdinalIgnoreCase)) >= 0)
            {
                result.Append(text, position, found - position).Append(newValue);
                position = found + oldValue.Length;
            }

            return result.Append(text, position, text.Length - position).ToString();
        }

        /// <summary>
        /// Every run of whitespace, line breaks included, becomes one space, so a piece of a
        /// script shows on one line.
        /// </summary>
        public static string CompactWhitespaces(string text)
        {
            return text == null ? null : Whitespaces.Replace(text, " ");
        }

        /// <summary>
        /// "Title - subtitle"; an empty subtitle leaves the title as it is.
        /// </summary>
        public static string AddSubTitle(string title, string subTitle)
        {
            if (string.IsNullOrEmpty(subTitle))
            {
                return title;
            }

            return title + SubTitleSeparator + subTitle;
        }

        /// <summary>
        /// Undoes AddSubTitle with the same subtitle. A title that does not end with it is returned
        /// unchanged.
        /// </summary>
        public static string RemoveSubTitle(string title, string subTitle)
        {
            if (string.IsNullOrEmpty(title) || string.IsNullOrEmpty(subTitle))
            {
                return title;
            }

            var suffix = SubTitleSeparator + subTitle;
            return title.EndsWith(suffix, StringComparison.Ordinal)
                ? title.Substring(0, title.Length - suffix.Length)
                : title;
        }

        /// <summary>
        /// The regex for a search typed by the user: plain text matches literally, wildcards let
        /// '*' stand for any run of characters and '?' for one character (simple wildcards only
        /// '*'), and a regex is taken as written. Compiled regexes suit a search that runs over
        /// many files or cells.
        /// </summary>
        public static Regex BuildRegex(string pattern, bool matchCase, SearchMethod searchMethod, bool compiled)
        {
            string expression;
            switch (searchMethod)
            {
                case SearchMethod.Wildcards:
                    expression = Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".");
                    break;
                case SearchMethod.SimpleWildcards:
                    expression = Regex.Escape(pattern).Replace(@"\*", ".*");
                    break;
                case SearchMethod.Regex:
                    expression = pattern;
                    break;
                default:
                    expression = Regex.Escape(pattern);
                    break;
            }

            var options = RegexOptions.CultureInvariant;
            if (!matchCase)
            {
                options |= RegexOptions.IgnoreCase;
            }

            if (compiled)
            {
                options |= RegexOptions.Compiled;
            }

            return new Regex(expression, options);
        }

        /// <summary>
        /// Plain text, or wildcards when useWildcards is set.
        /// </summary>
        public static Regex BuildRegex(string pattern, bool matchCase, bool useWildcards)
        {
            return BuildRegex(pattern, matchCase, useWildcards ? SearchMethod.Wildcards : SearchMethod.PlainText, true);
        }

        /// <summary>
        /// The lines of a text, whichever line break ("\r\n", "\n" or "\r") ends them; empty lines
        /// are kept.
        /// </summary>
        public static string[] SplitLines(this string text)
        {
            return text.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
        }

        /// <summary>
        /// Reads "key: value" or "key=value" lines (whichever separator comes first on the line)
        /// and hands each pair, trimmed, to the handler. Comment marks in front of a key ("--",
        /// "/*", "*") are dropped, so a header written as a SQL comment reads the same. Lines with
        /// no separator or an empty key are skipped.
        /// </summary>
        public static void ParseConfig(string text, Action<string, string> handler)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            foreach (var line in text.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries))
            {
                var separator = line.IndexOfAny(new[] { ':', '=' });
                if (separator < 0)
                {
                    continue;
                }

                var key = line.Substring(0, separator).Trim().TrimStart('-', '/', '*').Trim();
                if (key.Length == 0)
                {
                    continue;
                }

                handler(key, line.Substring(separator + 1).Trim());
            }
        }
    }
}
