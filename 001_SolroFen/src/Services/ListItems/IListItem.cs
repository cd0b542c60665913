using System.Collections.Generic;

namespace SolroFen.Services.ListItems
{
    /// <summary>
    /// List items should implement this interface to be able to function inside <see cref="ListService"/>
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IListItem<out T>
    {
        /// <summary>
        /// Settable so that a copy can be given its own identity.
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Covariance lets an IListItem&lt;Derived&gt; be used as an IListItem&lt;Base&gt;.
        /// </summary>
        T Copy();
    }
}
