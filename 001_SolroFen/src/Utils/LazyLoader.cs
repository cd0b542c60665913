using System;

namespace SolroFen.Utils
{
    /// <summary>
    /// A value built by its factory the first time Value is read, then kept.
    /// </summary>
    public class LazyLoader<T> : Lazy<T>
    {
        public LazyLoader(Func<T> valueFactory)
            : base(valueFactory)
        {
        }
    }
}
