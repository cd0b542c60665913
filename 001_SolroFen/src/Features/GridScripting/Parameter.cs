using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SolroFen.Features.GridScripting
{
    /// <summary>
    /// An SSMS template parameter, written &lt;name, type, value&gt; in a text: replaced by its
    /// Value, which the user may change before scripting.
    /// </summary>
    public class Parameter
    {
        private static readonly Regex Pattern = new Regex(@"<(?<name>[^<>,]+),(?<type>[^<>,]*),(?<value>[^<>]*)>");

        public string Name { get; set; }

        public string Type { get; set; }

        public string Value { get; set; }

        public static IEnumerable<Parameter> Find(string text)
        {
            return Pattern.Matches(text ?? string.Empty).Cast<Match>().Select(it => new Parameter
            {
                Name = it.Groups["name"].Value.Trim(),
                Type = it.Groups["type"].Value.Trim(),
                Value = it.Groups["value"].Value.Trim()
            });
        }

        /// <summary>
        /// The text with every occurrence of the parameters replaced by their values; the
        /// others stay as written.
        /// </summary>
        public static string Apply(Parameter[] parameters, string text)
        {
            if (string.IsNullOrEmpty(text) || !parameters.Any())
                return text;

            return Pattern.Replace(text, it =>
            {
                var parameter = parameters.FirstOrDefault(p => p.Name == it.Groups["name"].Value.Trim());
                return parameter != null ? parameter.Value : it.Value;
            });
        }
    }
}
