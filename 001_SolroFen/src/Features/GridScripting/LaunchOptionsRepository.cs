using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolroFen.Services.ListItems;
using SolroFen.Settings;

namespace SolroFen.Features.GridScripting
{
    /// <summary>
    /// The launcher's profiles: the stored ones of the templates there are, and one for each
    /// template that has none, which scripts the selection to the clipboard.
    /// </summary>
    public class LaunchOptionsRepository : ListItemsRepository<LaunchOptions>
    {
        public LaunchOptionsRepository()
        {
            RepositoryPath = Path.Combine(LocalApplicationDataDirectory.Instance.Path, "LaunchOptions");
        }

        public new IEnumerable<LaunchOptions> LoadItems()
        {
            var defaults = GetDefaults().ToList();
            var stored = base.LoadItems().Where(it => defaults.Any(d => d.Name == it.Name)).ToList();
            return stored.Concat(defaults.Where(it => stored.All(s => s.Name != it.Name))).ToList();
        }

        public override IEnumerable<LaunchOptions> GetDefaults()
        {
            return GridScriptingService.Instance.Items.Select(it => new LaunchOptions { Name = it.Name, ToDiskSavePath = it.SavePath }).ToList();
        }
    }
}
