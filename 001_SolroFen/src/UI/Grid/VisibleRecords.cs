using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SolroFen.UI.Grid.Lists;

namespace SolroFen.UI.Grid
{
    /// <summary>
    /// The records of a list that pass the filters, in the list's order or sorted by a property.
    /// </summary>
    public class VisibleRecords : IReadOnlyList<object>
    {
        private readonly List<object> _records;

        private VisibleRecords(List<object> records)
        {
            _records = records;
        }

        public int Count
        {
            get { return _records.Count; }
        }

        public object this[int index]
        {
            get { return _records[index]; }
        }

        /// <summary>
        /// Without a property the list's order is kept; values sort as text, case ignored.
        /// </summary>
        public static VisibleRecords Build(IEasyList list, WildcardsRecord filters, PropertyDescriptor sortBy, ListSortDirection direction)
        {
            var records = Enumerable.Range(0, list.Count).Select(index => list[index]).Where(filters.Matches);
            if (sortBy != null)
            {
                Func<object, string> key = it => Convert.ToString(sortBy.GetValue(it));
                records = direction == ListSortDirection.Ascending
                    ? records.OrderBy(key, StringComparer.CurrentCultureIgnoreCase)
                    : records.OrderByDescending(key, StringComparer.CurrentCultureIgnoreCase);
            }

            return new VisibleRecords(records.ToList());
        }

        public IEnumerator<object> GetEnumerator()
        {
            return _records.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
