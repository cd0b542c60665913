using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SolroFen.Services.ListItems;
using SolroFen.Ssms.Editor;

namespace SolroFen.Features.GridVisualizing
{
    /// <summary>
    /// A viewer for a results grid cell: the cell's value is saved to a file with the extension
    /// and opened with the application, or the one the system associates with the extension.
    /// The newer form of DataExecutionInfo, kept in GridVisualizersRepository.
    /// </summary>
    public class GridVisualizer : IListItem<GridVisualizer>
    {
        public GridVisualizer()
        {
            Id = Guid.NewGuid().ToString("N");
        }

        [Browsable(false)]
        public string Id { get; set; }

        [DisplayName("Visualizer Name")]
        public string Name { get; set; }

        [DisplayName("Save as File Type")]
        public string FileExtension { get; set; }

        [DisplayName("Open with...")]
        public string OpenWithApplication { get; set; }

        public GridVisualizer Copy()
        {
            return (GridVisualizer)MemberwiseClone();
        }

        public static IEnumerable<GridVisualizer> GetDefaults()
        {
#pragma warning disable 618
            return DataExecutionInfo.GetDefaults().Select(it => new GridVisualizer
            {
                Name = it.Name,
                FileExtension = it.FileExtension,
                OpenWithApplication = it.OpenWithApplication
            }).ToList();
#pragma warning restore 618
        }
    }
}
