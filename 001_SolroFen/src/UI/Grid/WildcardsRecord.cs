using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using SolroFen.Utils;

namespace SolroFen.UI.Grid
{
    /// <summary>
    /// The filter row's wildcards, one per property: a record is shown when each property's text
    /// holds its wildcard ('*' any run of characters, '?' one character), case ignored.
    /// </summary>
    public class WildcardsRecord
    {
        private readonly Dictionary<PropertyDescriptor, Regex> _filters = new Dictionary<PropertyDescriptor, Regex>();
        private readonly Dictionary<PropertyDescriptor, string> _values = new Dictionary<PropertyDescriptor, string>();

        /// <summary>
        /// Sets the property's wildcard; changed runs only when the wildcard differs from the one
        /// set before.
        /// </summary>
        public void SetValue(PropertyDescriptor property, string wildcard, Action changed)
        {
            wildcard = wildcard ?? string.Empty;
            if (GetValue(property) == wildcard)
                return;

            _values[property] = wildcard;
            if (wildcard.Length == 0)
                _filters.Remove(property);
            else
                _filters[property] = StringUtils.BuildRegex(wildcard, false, true);

            changed?.Invoke();
        }

        /// <summary>
        /// The property's wildcard; an empty string when it has none.
        /// </summary>
        public string GetValue(PropertyDescriptor property)
        {
            string value;
            return _values.TryGetValue(property, out value) ? value : string.Empty;
        }

        public bool Matches(object record)
        {
            return _filters.All(it => it.Value.IsMatch(Convert.ToString(it.Key.GetValue(record)) ?? string.Empty));
        }
    }
}
