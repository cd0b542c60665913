using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolroFen.UI.Grid.Lists
{
    /// <summary>
    /// Hands a binding list to the grid controllers as an IEasyList: its items by index, the
    /// browsable properties of its item type, and ListChanged whenever the list changes.
    /// </summary>
    public class BindingListAgent : IEasyList
    {
        private readonly IBindingList _list;

        public BindingListAgent(IBindingList list)
        {
            _list = list;
            _list.ListChanged += (sender, e) => ListChanged?.Invoke();
        }

        public event Action ListChanged;

        public int Count
        {
            get { return _list.Count; }
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return ListBindingHelper.GetListItemProperties(_list);
        }

        public object this[int index]
        {
            get { return _list[index]; }
        }
    }
}
