using System.Collections.Generic;
using System.Globalization;

namespace SolroFen.Features.GridAggregates
{
    /// <summary>
    /// The distinct values collected; the aggregate shows how many there are.
    /// </summary>
    public class DistinctValues : IAggregateValue, IDistinctCount
    {
        public DistinctValues(IEnumerable<object> values)
        {
            Values = new HashSet<object>(values);
        }

        public HashSet<object> Values { get; private set; }

        public long Value
        {
            get { return Values.Count; }
        }

        public string DisplayValue
        {
            get { return Value.ToString(CultureInfo.CurrentCulture); }
        }
    }
}
