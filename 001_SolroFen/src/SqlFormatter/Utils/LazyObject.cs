using System;

namespace SolroFen.SqlFormatter.Utils
{
    /// <summary>
    /// A value worked out on its first read and kept: SqlCodeObject reads each part of a parser node so.
    /// </summary>
    public class LazyObject<T> : Lazy<T>
    {
        public LazyObject(Func<T> valueFactory)
            : base(valueFactory)
        {
        }
    }
}
