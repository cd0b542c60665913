namespace SolroFen.UI.Grid.Lists
{
    using System;
    using System.ComponentModel;
    using ListProperties = System.ComponentModel.PropertyDescriptorCollection;


    /// <summary>
    /// Represents a very simple list with no collection services
    /// </summary>
    public interface IEasyList
    {
        /// <summary>
        /// Raised with no arguments, so subscribers have to re-read Count and the indexer.
        /// </summary>
        event Action ListChanged;

        int Count { get; }

        ListProperties GetProperties();

        /// <summary>
        /// Read-only by index, with no add or remove operations.
        /// </summary>
        object this[ int index ] { get; }
    }
}
