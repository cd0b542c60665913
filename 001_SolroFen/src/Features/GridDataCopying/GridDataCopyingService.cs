using System.Data.SqlTypes;
using System.Windows.Forms;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Features.Common.DataFormatters;
using SolroFen.Features.GridColumnsCopying;
using SolroFen.Features.GridScripting;
using SolroFen.Ssms.Editor;
using SolroFen.Ssms.Editor.Scripting.Writers;
using SolroFen.Statistics;
using Context = SolroFen.Features.GridScripting.ScriptingDocumentTemplateContext;

namespace SolroFen.Features.GridDataCopying
{
    /// <summary>
    /// Copies from the active editor's current results grid: column headers, the current cell as
    /// it is, and the selection as a SQL values list.
    /// </summary>
    public static class GridDataCopyingService
    {
        /// <summary>
        /// A row of the selection per line, "(1, N'Anna', NULL)", joined by commas: the rows of
        /// an INSERT ... VALUES. Text in quotes (N'' for nchar and nvarchar) with its quotes
        /// doubled, dates in ISO form, numbers in the invariant culture.
        /// </summary>
        private static readonly GridScripterTemplate ValuesListTemplate = new GridScripterTemplate
        {
            Name = "SQL Values",
            Document = Context.Placeholder(Context.BlockSeparator),
            Selection = Context.Placeholder(Context.RowEntries),
            SelectionsSeparator = ",\r\n",
            Row = "(" + Context.Placeholder(Context.ColumnEntries) + ")",
            RowsSeparator = ",\r\n",
            Value = Context.Placeholder(Context.Value),
            ValuesSeparator = ", ",
            StringFormatter = new DataFormatterBase { Pattern = Quoted("'") },
            NStringFormatter = new DataFormatterBase { Pattern = Quoted("N'") },
            IntegerFormatter = new DataFormatter { Pattern = Context.Placeholder(Context.Value) },
            DoubleFormatter = new DataFormatter { Pattern = Context.Placeholder(Context.Value) },
            CurrencyFormatter = new DataFormatter { Pattern = Context.Placeholder(Context.Value) },
            DateTimeFormatter = new DataFormatter { Format = "yyyy-MM-dd'T'HH:mm:ss.fff", Pattern = Quoted("'") },
            DateFormatter = new DataFormatter { Format = "yyyy-MM-dd", Pattern = Quoted("'") },
            TimeFormatter = new DataFormatter { Format = "HH:mm:ss.fffffff", Pattern = Quoted("'") },
            BooleanFormatter = new BooleanFormatter { Pattern = Context.Placeholder(Context.Value) },
            GuidFormatter = new DataFormatter { Pattern = Quoted("'") },
            BinaryFormatter = new DataFormatterBase { Pattern = Context.Placeholder(Context.Value) },
            XmlFormatter = new DataFormatterBase { Pattern = Quoted("N'") },
            SpatialFormatter = new SpatialFormatter { Pattern = Quoted("'"), AsText = true },
            NullString = "NULL",
            UseInvariantCulture = true
        };

        public static void CopyHeaders()
        {
            new GridCopyHeadersCommand(true).Execute();
        }

        /// <summary>
        /// The headers of the columns the selection covers.
        /// </summary>
        public static void CopySelectionWithHeaders()
        {
            new GridCopyHeadersCommand(false).Execute();
        }

        public static bool CopyHeadersAvailable()
        {
            var grid = GridObject.Current;
            return grid != null && grid.ColumnCount > 0;
        }

        /// <summary>
        /// Copies the value the current cell holds, whole, as the grid does not show it (line
        /// breaks and long text kept); a NULL empties the clipboard.
        /// </summary>
        public static void CopyCurrentCell()
        {
            var grid = GridObject.Current;
            var cell = grid != null ? grid.CurrentCell : null;
            if (cell != null)
            {
                var value = cell.GetValue();
                var text = value == null || value is INullable && ((INullable)value).IsNull ? string.Empty
                    : value is SqlString ? ((SqlString)value).Value
                    : value is SqlXml ? ((SqlXml)value).Value
                    : cell.GetDisplayValue();
                if (text.Length > 0)
                    Clipboard.SetText(text);
                else
                    Clipboard.Clear();
                TipsController.Instance.PlaceTip(Constants.SR.TipOneCellCopied, TipKind.Info, Tip.ShowForFiveSeconds);
            }
            FeatureCounters.Instance.Invoked(SolroFen.Common.Features.Feature.GridCellCopying);
        }

        public static bool CopyCurrentCellAvailable()
        {
            var grid = GridObject.Current;
            return grid != null && grid.CurrentCell != null;
        }

        /// <summary>
        /// Scripts the selection with the values list template to the clipboard, in the
        /// background; a failure is shown as a tip.
        /// </summary>
        public static void CopySqlValues()
        {
            var grid = GridObject.Current;
            if (grid == null)
                return;

            GridScriptingWorker.Do(ValuesListTemplate, new Parameter[0], GridDataScope.CurrentGridSelection, ScriptingGranularity.Entire,
                document => new GridScriptingClipboardWriter(grid.GridControl),
                (writer, exception) => { },
                exception =>
                {
                    if (exception != null)
                        TipsController.Instance.PlaceTip(exception.Message, TipKind.Error, Tip.ShowForFiveSeconds);
                });
            FeatureCounters.Instance.Invoked(SolroFen.Common.Features.Feature.GridValuesListCopying);
        }

        public static bool CopySqlValuesAvailable()
        {
            return CopyCurrentCellAvailable();
        }

        private static string Quoted(string quote)
        {
            return quote + Context.Placeholder(Context.Value) + "'";
        }
    }
}
