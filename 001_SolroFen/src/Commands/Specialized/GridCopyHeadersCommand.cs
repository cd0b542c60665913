/*
 * Copies the result grid's column headers to the clipboard as one comma-separated line, delimiting
 * names per the user setting, then shows an info tip; usage is counted even when nothing is
 * copied.
 */
using System.Linq;
using System.Windows.Forms;
using NLog;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Settings;
using SolroFen.SqlEditor;
using SolroFen.Ssms.Editor;
using SolroFen.Statistics;

namespace SolroFen.Commands.Specialized
{
	public class GridCopyHeadersCommand
	{
		private readonly bool allHeaders;

		public GridCopyHeadersCommand(bool allHeaders)
		{
			this.allHeaders = allHeaders;
		}
		
		public void Execute()
		{
			var headers = EditorService.GetGridHeaders(allHeaders);
			string result;
			// Null or missing headers give an empty result and no clipboard write; this check also
			// keeps the unseeded Aggregate below from throwing on an empty sequence.
			if (headers != null && headers.Any())
			{
				result = headers.Select(e =>
				              {
					              switch (SolroFenSettings.Instance.DelimitColumnNamesWhenCopyingGridHeaders)
					              {
						              case ColumnNamesDelimitMode.Auto: return DbObjectScanner.DelimitIdentifierIfNeeded(e, false);
						              case ColumnNamesDelimitMode.Never: return e;
						              // Any other mode brackets every name, so Order Id becomes
						              // [Order Id].
						              default: return $"[{e}]";
					              }
				              }).Aggregate((e, i) => $"{e}, {i}");
			}
			else
			{
				result = string.Empty;
			}

			if (!string.IsNullOrEmpty(result))
			{
				Clipboard.SetText(result);
				TipsController.Instance.PlaceTip(new Tip(PackageWideMessages.TipCopyingHeadersToClipboard, TipKind.Info) { CloseButton = true }, 4000);
			}
			FeatureCounters.Instance.FeatureInvoked(Feature.CopyGridHeaders);
		}
	}
}
