/*
 * Copies the result grid's column headers to the clipboard as one comma-separated line, delimiting
 * each name according to the user's setting. The constructor flag is passed to
 * EditorService.GetGridHeaders to choose all headers or not. A tip appears only when some text was
 * produced, while the usage counter is incremented on every call.
 */
using System.Linq;
using System.Windows.Forms;
using SolroFen.Ssms.Editor;

namespace SolroFen.Features.GridColumnsCopying
{
    public class GridCopyHeadersCommand
    {
        private readonly bool _allHeaders;

        public GridCopyHeadersCommand(bool allHeaders)
        {
            _allHeaders = allHeaders;
        }

        public void Execute()
        {
            string[] headers = null;
            string str = string.Empty;
            headers = EditorService.GetGridHeaders(_allHeaders);
            if (headers != null && headers.Any())
            {
                // Aggregate needs at least one element, which the Any check guarantees. Any mode
                // other than IfNeeded or Never brackets every name, so Id and Order Date become
                // "[Id], [Order Date]".
                str = headers.Select(it => 
                {
                    var mode = SolroFenSettings.Instance.DelimitColumnNamesWhenCopyingGridHeaders;
                    if (mode == Settings.ColumnNamesDelimitMode.IfNeeded)
                    {
                        return SqlEditor.DbObjectScanner.DelimitIdentifierIfNeeded(it, false);
                    }
                    else if (mode == Settings.ColumnNamesDelimitMode.Never)
                    {
                        return it;
                    }
                    else
                    {
                        return "[" + it + "]";
                    }
                }).Aggregate((result, header) => result + ", " + header);
            }
            if (!string.IsNullOrEmpty(str))
            {
                Clipboard.SetText(str);
                Controllers.Tips.TipsController.Instance.PlaceTip(Constants.SR.TipCellCopyMode, Data.Tips.TipKind.Info, 
                    Data.Tips.Tip.ShowForFiveSeconds);
            }
            Statistics.FeatureCounters.Instance.Invoked(SolroFen.Common.Features.Feature.GridColumnsCopying);
        }
    }
}
