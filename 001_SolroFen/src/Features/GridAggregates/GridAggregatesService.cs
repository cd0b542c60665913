using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SolroFen.Security;
using SolroFen.Ssms.Editor;
using SolroFen.Statistics;

namespace SolroFen.Features.GridAggregates
{
    /// <summary>
    /// The aggregates of the cells selected in the active editor's current results grid, shown
    /// in the aggregates window. While the feature is on, the selection is watched: the window
    /// follows it, shows itself on a selection of several cells with AutoShow, and hides when the
    /// selection is one cell or none unless AutoHideMode is Never. The window always floats here,
    /// so OnlyWhenFloating hides it as Always does.
    /// </summary>
    public class GridAggregatesService
    {
        public static readonly GridAggregatesService Instance = new GridAggregatesService();

        private readonly Timer _timer = new Timer { Interval = 500 };
        private GridAggregatesForm _window;
        private string _selection;

        private GridAggregatesService()
        {
            _timer.Tick += (sender, e) => Watch();
        }

        private static GridAggregatesSettings Settings
        {
            get { return SolroFenSettings.Instance.GridAggregates; }
        }

        private GridAggregatesForm Window
        {
            get { return _window ?? (_window = new GridAggregatesForm()); }
        }

        public bool ShowToolWindowAvailable()
        {
            return Settings.Enabled && GridObject.Current != null;
        }

        public void ShowToolWindow()
        {
            Window.Show();
            Window.ShowAggregates(Calculate());
            _timer.Enabled = Settings.Enabled;
            FeatureCounters.Instance.Invoked(SolroFen.Common.Features.Feature.GridAggregates);
        }

        /// <summary>
        /// Applies the settings: the selection is watched only while the feature is on and licensed.
        /// </summary>
        public void Update()
        {
            _timer.Enabled = Settings.Enabled && LicenseController.Instance.IsAuthorized(SolroFen.Common.Features.Feature.GridAggregates);
            if (!Settings.Enabled && _window != null)
                _window.Hide();
        }

        /// <summary>
        /// The aggregates of each column the selection covers, in the grid's order; none without
        /// a grid, and null when the selection has more than MaxCells cells.
        /// </summary>
        public IAggregates[] Calculate()
        {
            var grid = GridObject.Current;
            if (grid == null)
                return new IAggregates[0];

            var blocks = grid.GetSelectedBlocks().ToList();
            if (blocks.Sum(it => it.Rows * it.Columns) > Settings.MaxCells)
                return null;

            var columns = new SortedDictionary<int, ColumnAggregates>();
            foreach (var block in blocks)
                foreach (var row in block.GetRows())
                    foreach (var column in block.GetColumns())
                    {
                        ColumnAggregates aggregates;
                        var gridColumn = grid.GetColumn(column);
                        if (!columns.TryGetValue(column, out aggregates))
                            columns.Add(column, aggregates = new ColumnAggregates(gridColumn, Settings.MaxValueSize));
                        aggregates.CollectValue(gridColumn, grid.GetValue(row, column));
                    }
            return columns.Values.ToArray<IAggregates>();
        }

        private void Watch()
        {
            var grid = GridObject.Current;
            var blocks = grid != null ? grid.GetSelectedBlocks().ToList() : new List<GridBlock>();
            var selection = string.Join(";", blocks.Select(it => grid.Index + ":" + it.FirstCell.Row + "," + it.FirstCell.Column + "," + it.Rows + "," + it.Columns));
            if (selection == _selection)
                return;

            _selection = selection;
            var severalCells = blocks.Sum(it => it.Rows * it.Columns) > 1;
            if (severalCells && Settings.AutoShow)
                Window.Show();
            else if (!severalCells && Settings.AutoHideMode != GridAggregatesAutoHideMode.Never && _window != null)
                _window.Hide();
            if (_window != null && _window.Visible)
                _window.ShowAggregates(Calculate());
        }
    }
}
