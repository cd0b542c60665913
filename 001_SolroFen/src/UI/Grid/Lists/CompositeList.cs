/*
 * Presents several arrays as one indexed list with a fixed, read-only set of property descriptors;
 * records are counted and located by walking DataArrays in order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace SolroFen.UI.Grid.Lists
{
    /// <summary>
    /// One list made of several arrays, read through the given properties: the records of
    /// DataArrays one after the other. Changing DataArrays raises ListChanged.
    /// </summary>
    public class CompositeList<T> : IEasyList
    {
        private readonly PropertyDescriptorCollection _properties;

        public CompositeList(IEnumerable<T[]> dataArrays, params PropertyDescriptor[] properties)
        {
            _properties = new PropertyDescriptorCollection(properties, true);
            DataArrays = new BindingList<T[]>((dataArrays ?? Enumerable.Empty<T[]>()).ToList());
            // Only adding, removing or replacing whole arrays raises ListChanged; writing into an
            // array does not.
            DataArrays.ListChanged += (sender, e) => ListChanged?.Invoke();
        }

        public event Action ListChanged;

        public BindingList<T[]> DataArrays { get; }

        public int Count
        {
            get { return DataArrays.Sum(it => it.Length); }
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return _properties;
        }

        public object this[int index]
        {
            get
            {
                // Skips whole arrays by subtracting their lengths: with arrays of 3 and 2 records,
                // index 4 becomes 1 in the second array. Past the total it throws.
                foreach (var array in DataArrays)
                {
                    if (index < array.Length)
                        return array[index];
                    index -= array.Length;
                }

                throw new ArgumentOutOfRangeException(nameof(index));
            }
        }
    }
}
