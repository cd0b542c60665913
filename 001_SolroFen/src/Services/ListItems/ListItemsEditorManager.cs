using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SolroFen.Services.ListItems
{
    /// <summary>
    /// Drives a settings page that edits a repository's list: the grid lists the items (through
    /// their edit models), the editor panel shows the current one through the bindings made with
    /// Bind, and the buttons add, clone, delete, save or revert the current item, and import or
    /// export it as an XML file. Edits go straight into the item; Save writes the whole list and
    /// deletes the files of the items deleted. The repository reads the item files in the order of
    /// their names, so the list has no order of its own: the move buttons are hidden.
    /// </summary>
    public class ListItemsEditorManager<TItem, TEditModel>
        where TItem : class, IListItem<TItem>, new()
        where TEditModel : class
    {
        private readonly ListItemsRepository<TItem> _repository;
        private readonly Func<TItem> _createItem;
        private readonly Func<TItem, TEditModel> _createEditModel;
        private readonly Panel _editorPanel;
        private readonly string _itemKind;
        private readonly Label _filePathLabel;
        private readonly Panel _fileInfoPanel;
        private readonly Action<TEditModel> _onEditModelChanged;
        private readonly List<TItem> _items = new List<TItem>();
        private readonly BindingList<TEditModel> _models = new BindingList<TEditModel>();
        private readonly List<TItem> _deleted = new List<TItem>();
        private readonly BindingSource _list = new BindingSource();
        private readonly BindingSource _current = new BindingSource();

        /// <summary>
        /// createItem makes a new item (null: a new TItem). itemKind names the items in the import
        /// and export dialogs.
        /// </summary>
        public ListItemsEditorManager(ListItemsRepository<TItem> repository, Func<TItem> createItem, Func<TItem, TEditModel> createEditModel,
            Panel editorPanel, DataGridView grid, Button add, Button delete, Button moveUp, Button moveDown, Button save, Button cancel,
            Button clone, string itemKind, Button import, Button export, Label filePathLabel, Panel fileInfoPanel,
            Action<TEditModel> onEditModelChanged)
        {
            _repository = repository;
            _createItem = createItem ?? (() => new TItem());
            _createEditModel = createEditModel;
            _editorPanel = editorPanel;
            _itemKind = itemKind;
            _filePathLabel = filePathLabel;
            _fileInfoPanel = fileInfoPanel;
            _onEditModelChanged = onEditModelChanged;

            foreach (var item in repository.Items)
            {
                _items.Add(item);
                _models.Add(createEditModel(item));
            }

            _current.DataSource = typeof(TEditModel);
            _list.DataSource = _models;
            _list.CurrentChanged += (sender, e) => ShowCurrent();
            grid.AutoGenerateColumns = false;
            grid.DataSource = _list;

            moveUp.Visible = moveDown.Visible = false;
            add.Click += (sender, e) => Append(_createItem());
            clone.Click += (sender, e) => OnCurrent(item => Append(Renewed(item.Copy())));
            delete.Click += (sender, e) => OnCurrent(Delete);
            save.Click += (sender, e) => OnCurrent(item => _repository.SaveItems(new[] { item }));
            cancel.Click += (sender, e) => OnCurrent(Revert);
            import.Click += (sender, e) => Import();
            export.Click += (sender, e) => OnCurrent(Export);
            filePathLabel.Click += (sender, e) => OnCurrent(_repository.ShowInExplorer);
            ShowCurrent();
        }

        private TItem Current
        {
            get { return _list.Position >= 0 && _list.Position < _items.Count ? _items[_list.Position] : null; }
        }

        public string GetBindingName(Expression<Func<TEditModel, object>> property)
        {
            return GetName(property);
        }

        /// <summary>
        /// Binds a property of the control to a property of the current edit model; the model takes
        /// each change at once, and the grid shows it.
        /// </summary>
        public void Bind<TControl>(TControl control, Expression<Func<TControl, object>> controlProperty, Expression<Func<TEditModel, object>> itemProperty)
            where TControl : Control
        {
            var binding = control.DataBindings.Add(GetName(controlProperty), _current, GetName(itemProperty), true, DataSourceUpdateMode.OnPropertyChanged);
            binding.BindingComplete += (sender, e) =>
            {
                if (e.BindingCompleteContext == BindingCompleteContext.DataSourceUpdate)
                    _list.ResetCurrentItem();
            };
        }

        public void Save()
        {
            _repository.DeleteItems(_deleted);
            _deleted.Clear();
            _repository.SaveItems(_items);
        }

        private void ShowCurrent()
        {
            var item = Current;
            var model = item != null ? _models[_list.Position] : null;
            _current.DataSource = (object)model ?? typeof(TEditModel);
            _editorPanel.Enabled = model != null;
            var path = item != null ? _repository.GetItemPath(item) : null;
            _fileInfoPanel.Visible = path != null && File.Exists(path);
            _filePathLabel.Text = path ?? string.Empty;
            _onEditModelChanged?.Invoke(model);
        }

        private void OnCurrent(Action<TItem> action)
        {
            if (Current != null)
                action(Current);
            ShowCurrent();
        }

        private void Append(TItem item)
        {
            _items.Add(item);
            _models.Add(_createEditModel(item));
            _list.Position = _items.Count - 1;
        }

        private void Delete(TItem item)
        {
            var index = _items.IndexOf(item);
            _deleted.Add(item);
            _items.RemoveAt(index);
            _models.RemoveAt(index);
        }

        /// <summary>
        /// The item as its file holds it; an item never saved goes.
        /// </summary>
        private void Revert(TItem item)
        {
            var saved = _repository.LoadItems().FirstOrDefault(it => it.Id == item.Id);
            var index = _items.IndexOf(item);
            if (saved == null)
            {
                _items.RemoveAt(index);
                _models.RemoveAt(index);
                return;
            }
            _items[index] = saved;
            _models[index] = _createEditModel(saved);
        }

        private void Import()
        {
            using (var dialog = new OpenFileDialog { Title = _itemKind, Filter = "XML files (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                using (var reader = File.OpenText(dialog.FileName))
                    Append(Renewed((TItem)new XmlSerializer(typeof(TItem)).Deserialize(reader)));
            }
        }

        private void Export(TItem item)
        {
            using (var dialog = new SaveFileDialog { Title = _itemKind, Filter = "XML files (*.xml)|*.xml" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                using (var writer = File.CreateText(dialog.FileName))
                    new XmlSerializer(typeof(TItem)).Serialize(writer, item);
            }
        }

        /// <summary>
        /// A copy or an imported item gets an id of its own, so it has its own file.
        /// </summary>
        private static TItem Renewed(TItem item)
        {
            item.Id = Guid.NewGuid().ToString("N");
            return item;
        }

        private static string GetName(LambdaExpression expression)
        {
            var body = expression.Body is UnaryExpression ? ((UnaryExpression)expression.Body).Operand : expression.Body;
            return ((MemberExpression)body).Member.Name;
        }
    }
}
