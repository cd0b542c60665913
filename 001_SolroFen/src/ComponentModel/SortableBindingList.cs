/*
 * Sorts the wrapped list in place by comparing each item's property values with the default object
 * comparer. It remembers the property and direction so a bound control can show the sort, then
 * raises a Reset change so the bindings redraw.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SolroFen.ComponentModel
{
    /// <summary>
    /// A binding list that a BindingSource (or a grid's column header) can sort by a property. It
    /// holds its own copy of the items it is made with.
    /// </summary>
    public class SortableBindingList<T> : BindingList<T>
    {
        private PropertyDescriptor _sortProperty;
        private ListSortDirection _sortDirection;

        public SortableBindingList()
        {
        }

        public SortableBindingList(IEnumerable<T> items) : base(items.ToList())
        {
        }

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return _sortProperty != null; }
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _sortProperty; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return _sortDirection; }
        }

        protected override void ApplySortCore(PropertyDescriptor property, ListSortDirection direction)
        {
            // The default object comparer uses the values' IComparable, orders null before any
            // value, and throws for values that are not comparable. The cast to List<T> holds
            // because both constructors leave a List<T> underneath.
            var comparer = Comparer<object>.Default;
            // Descending negates every comparison: values 3, 1, 2 sort to 1, 2, 3 ascending and to
            // 3, 2, 1 descending.
            var sign = direction == ListSortDirection.Ascending ? 1 : -1;
            ((List<T>)Items).Sort((x, y) => sign * comparer.Compare(property.GetValue(x), property.GetValue(y)));
            _sortProperty = property;
            _sortDirection = direction;
            // Reset with index -1 tells the bound controls the whole list changed.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // Only the sort state is cleared; the items keep their sorted order, because the
            // earlier order is not kept anywhere.
            _sortProperty = null;
        }
    }
}
