/*
 * Finds the database object named by the word at the editor caret and passes its URN, with the UI
 * connection, to a caller-supplied action. Execute shows a tip, reads the word and searches the
 * connection's current database; the callback clears the tip, then reports a miss, acts directly
 * on a single match, or lets the user pick from a popup at the caret.
 */
using System;
using System.Linq;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using NLog;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Ssms.Editor;
using SolroFen.Ssms.Search;
using SolroFen.UI;

namespace SolroFen.Commands.Specialized
{
	public class SeekAndPerformObjectCommandEx
	{
		private readonly UIConnectionInfo connectionInfo;
		private readonly SqlConnectionInfo sqlConnectionInfo;
		private readonly TextDocument textDocument;
		private readonly Action<UIConnectionInfo, string> action;

		public SeekAndPerformObjectCommandEx(UIConnectionInfo connectionInfo, SqlConnectionInfo sqlConnectionInfo, TextDocument textDocument, Action<UIConnectionInfo, string> action)
		{
			this.connectionInfo = connectionInfo;
			this.sqlConnectionInfo = sqlConnectionInfo;
			this.textDocument = textDocument;
			this.action = action;
		}
		
		public void Execute()
		{
			Tip seekingObjectTip = new Tip(PackageWideMessages.SeekingObjectTipText, TipKind.Info);
			TipsController.Instance.PlaceTip(seekingObjectTip, 0);
			string objectName = GetObjectNameUnderCursor(textDocument);
			// Results arrive only through this callback, so the seeking tip is removed there
			// rather than after the call.
			new DmfSearchService().Search(sqlConnectionInfo, sqlConnectionInfo.DatabaseName, objectName, (objects) =>
			{
				TipsController.Instance.EnsureTipRemoved(seekingObjectTip);
				if (!objects.Any())
				{
					TipsController.Instance.PlaceTip(new Tip(PackageWideMessages.ObjectNotFoundTipText, TipKind.Error), 4000);
					return;
				}

				Action<NamedSmoObject> onObjectSelectedAction = (it) => { ExecuteOnObject(it); };
				if (objects.Count() == 1)
				{
					onObjectSelectedAction(objects.First());
					return;
				}
				PopupController.ShowPopup(objects, (it) => string.Format(PackageWideMessages.ObjectPopupMenuFormat, it.Name, it.Urn.Type), onObjectSelectedAction, EditorService.GetCaretPosition(true));
			});
		}

		private void ExecuteOnObject(NamedSmoObject it)
		{
			action.Invoke(connectionInfo, (string)it.Urn);
		}

		private string GetObjectNameUnderCursor(TextDocument e)
		{
			try
			{
				var sel = e.Selection.ActivePoint.CreateEditPoint();
				int iEnd;
				int iStart;

				// At line end the caret already marks the word's end; otherwise WordRight moves
				// past the word and WordLeft then returns to its start.
				if (sel.AtEndOfLine)
				{
					iEnd = sel.LineCharOffset;
					sel.WordLeft();
					iStart = sel.LineCharOffset;
				}
				else
				{
					sel.WordRight();
					iEnd = sel.LineCharOffset;
					sel.WordLeft();
					iStart = sel.LineCharOffset;
				}
				// Reads forward from the word start for the measured length, trimming any trailing
				// whitespace inside that span.
				return sel.GetText(iEnd - iStart).TrimEnd();
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}
	}
}
