using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using SolroFen.Settings;
using SolroFen.Utils;

namespace SolroFen.Services.ListItems
{
    /// <summary>
    /// A list the user edits, kept as one XML file per item (named after the item's Id) in a
    /// folder of the add-in's local data folder named after the item type. While that folder
    /// holds no item, the list is the type's defaults.
    /// </summary>
    public class ListItemsRepository<T> where T : class, IListItem<T>
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(T));

        public ListItemsRepository()
        {
            RepositoryPath = Path.Combine(LocalApplicationDataDirectory.Instance.Path, typeof(T).Name + "s");
            Items = new List<T>();
        }

        /// <summary>
        /// The folder of the item files.
        /// </summary>
        public string RepositoryPath { get; protected set; }

        /// <summary>
        /// The list as Load last read it.
        /// </summary>
        public IList<T> Items { get; private set; }

        /// <summary>
        /// The list before the user saved any item; none unless the item type has defaults.
        /// </summary>
        public virtual IEnumerable<T> GetDefaults()
        {
            return Enumerable.Empty<T>();
        }

        public void Load()
        {
            Items = LoadItems().ToList();
        }

        /// <summary>
        /// Reads the item files in the order of their names; a file that cannot be read is
        /// skipped.
        /// </summary>
        public IEnumerable<T> LoadItems()
        {
            var files = Directory.Exists(RepositoryPath) ? Directory.GetFiles(RepositoryPath, "*.xml") : new string[0];
            var items = files.OrderBy(it => it, StringComparer.OrdinalIgnoreCase).Select(Read).Where(it => it != null).ToList();
            return items.Any() ? items : GetDefaults().ToList();
        }

        /// <summary>
        /// Writes each item to its file, replacing what the file held.
        /// </summary>
        public void SaveItems(IEnumerable<T> items)
        {
            Directory.CreateDirectory(RepositoryPath);
            foreach (var item in items)
            {
                using (var writer = File.CreateText(GetItemPath(item)))
                    Serializer.Serialize(writer, item);
            }
        }

        public void DeleteItems(IEnumerable<T> items)
        {
            foreach (var path in items.Select(GetItemPath).Where(File.Exists))
                File.Delete(path);
        }

        public void ShowInExplorer(T item)
        {
            FileUtils.ShowFileInExplorer(GetItemPath(item));
        }

        public void CopyItemPath(T item)
        {
            Clipboard.SetText(GetItemPath(item));
        }

        public string GetItemPath(T item)
        {
            return Path.Combine(RepositoryPath, FileUtils.EncodeInvalidCharacters(item.Id) + ".xml");
        }

        private static T Read(string path)
        {
            try
            {
                using (var reader = File.OpenText(path))
                    return (T)Serializer.Deserialize(reader);
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }
        }
    }
}
