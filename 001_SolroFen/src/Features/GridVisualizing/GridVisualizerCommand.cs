using System.Data.SqlTypes;
using System.IO;
using SolroFen.Ssms.Editor;
using SolroFen.Statistics;
using SolroFen.Utils;

namespace SolroFen.Features.GridVisualizing
{
    /// <summary>
    /// Opens the current cell of the active editor's current results grid in a visualizer: the
    /// value, whole, goes to a file in the temp folder named after the column, which the
    /// visualizer's application opens.
    /// </summary>
    public class GridVisualizerCommand
    {
        private readonly GridVisualizer _visualizer;

        public GridVisualizerCommand(GridVisualizer visualizer)
        {
            _visualizer = visualizer;
        }

        public static bool IsEnabled()
        {
            var grid = GridObject.Current;
            return grid != null && grid.CurrentCell != null;
        }

        public void Execute()
        {
            var grid = GridObject.Current;
            var cell = grid != null ? grid.CurrentCell : null;
            if (cell == null)
                return;

            var value = cell.GetValue();
            var text = value is SqlString && !((SqlString)value).IsNull ? ((SqlString)value).Value
                : value is SqlXml && !((SqlXml)value).IsNull ? ((SqlXml)value).Value
                : cell.GetDisplayValue();
            var folder = Path.Combine(Path.GetTempPath(), "SolroFen");
            Directory.CreateDirectory(folder);
            var path = Path.Combine(folder, FileUtils.EncodeInvalidCharacters(cell.GetColumnName()) + "." + _visualizer.FileExtension);
            File.WriteAllText(path, text);
            if (string.IsNullOrEmpty(_visualizer.OpenWithApplication))
                FileUtils.OpenFile(path);
            else
                FileUtils.OpenFile(path, _visualizer.OpenWithApplication);
            FeatureCounters.Instance.Invoked(SolroFen.Common.Features.Feature.GridVisualizers);
        }
    }
}
