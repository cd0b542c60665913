/*
 * Copies the text of the current cell in the active query result grid to the clipboard. It goes
 * from the current document frame to its view, then uses reflection on non-public members to reach
 * the results control, its selection object and the grid. It reads the cell through the
 * selection's CurrentRow indexer. Any exception along the way is swallowed, so nothing is copied
 * and no tip is shown. The usage counter still records the call.
 */
using SolroFen.Reflection;
using SolroFen.Ssms;
using System;
using System.Windows.Forms;

namespace SolroFen.Features.GridCellCopying
{
	/// <summary>
	/// Provides facilities to copy the currently selected cell in result grid to buffer
	/// </summary>
    public class GridCellCopyingService
    {
        public static void CopyCurrentCell()
        {
            try
            {
                var docFrame = ShellUtilities.GetCurrentDocumentFrame();
                var docView = ShellUtilities.GetView(docFrame);
                // Each reflection step works on the previous result, so the first missing member
                // ends the chain and leaves the handler to catch it.
                var resultsControl = ReflectionUtils.GetNonPublicField(ReflectionUtils.GetNonPublicField(docView, "s"), "resultsControl");
                var location = ReflectionUtils.GetNonPublicProperty(resultsControl, "QueryResultSelection", null);
                var grid = ReflectionUtils.GetNonPublicField(location, "grid");
                
                var res = ReflectionUtils.GetProperty<long>(grid, "ItemCount", null);
                var col = ReflectionUtils.GetProperty<int>(grid, "CurrentColumn", null);
                var method = ReflectionUtils.GetProperty(location, "CurrentRow", null);
                var data = ReflectionUtils.InvokeMethod<string>(method, "get_Item", new object[] { res, col });

                Clipboard.SetText(data);

                Controllers.Tips.TipsController.Instance.PlaceTip(Constants.SR.TipOneCellCopied, 
					Data.Tips.TipKind.Info, Data.Tips.Tip.ShowForFiveSeconds);
            }
            catch (System.Exception)
            {
            }
            
            Statistics.FeatureCounters.Instance.Invoked(SolroFen.Common.Features.Feature.GridCellCopying);
        }
    }
}
