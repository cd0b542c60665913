/*
 * Provides two editor commands, a columns organizer and a pivot builder, and each runs only when
 * the current editor window has a single connection. Each command captures the editor object and
 * parses the document text on a background worker to build a model around the query at the caret.
 * The worker hands back either the model or an error through a callback, which then shows a tip or
 * opens a modal form on the model. After the columns organizer form closes with OK, the edited
 * select list is written back into the document, and the query can optionally be reformatted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using NLog;
using SolroFen.Common.Exceptions;
using SolroFen.Features.Formatting;
using SolroFen.Features.Intellisense.Data;
using SolroFen.Logging;
using SolroFen.Services.Parser;
using SolroFen.Services.Parser.Dom;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;
using SolroFen.Threading;

namespace SolroFen.Features.Intellisense
{
    public static class IntellisenseService
    {
#pragma warning disable S1315
		private static readonly Logger Logger = AddinLogManager.GetCurrentClassLogger();
#pragma warning restore S1315

		/// <summary>
		/// Returns false when no editor object exists for the current window; otherwise it returns
		/// that editor's single-connection flag.
		/// </summary>
		public static bool ColumnsOrganizerAvailable()
		{
			var editorObject = EditorObject.FromCurrentWindow();

			return editorObject != null
				? editorObject.SingleConnection
				: false;
		}

		public static void InvokeColumnsOrganizer()
		{
			try
			{
				var editorObject = (EditorObject)EditorObject.FromCurrentWindow();
				// Nothing happens when there is no editor or it has more than one connection; the
				// model is built off the calling thread and handled in the callback below.
				if (editorObject?.SingleConnection == true)
					AsyncWorker.RunAsync(() => (ColumnsOrganizerModel)GetColumnsOrganizerModel(editorObject),
						(it,error) =>
						{
							// A BizLogicException carries a message meant for the user, so it is
							// shown for ten seconds and not logged; any other error gets a generic
							// tip and is logged.
							if (error != null)
							{
								if (error is BizLogicException)
								{
									TipsController.Instance.PlaceTip(error.Message, TipKind.Error, Tip.ShowForTenSeconds);
									return;
								}
								TipsController.Instance.PlaceTip(Properties.Resources.ColumnsOrganizer.CaptionCannotExtractOutputColumns, TipKind.Error);
								Logger.ErrorException(Properties.Resources.ColumnsOrganizer.CaptionCannotExtractOutputColumns, error);
								return;
							}
							ProcessColumnsOrganizerModel(editorObject, it);
						});
			}
			catch (Exception ex)
			{
				// Only catches failures raised while starting the command; errors thrown by the
				// worker arrive through the callback instead.
				Logger.ErrorException(Properties.Resources.ColumnsOrganizer.CaptionCannotExtractOutputColumns, ex);
			}
		}

		public static bool PivotBuilderAvailable()
		{
			var editorObject = (EditorObject)EditorObject.FromCurrentWindow();

			return editorObject != null
				? editorObject.SingleConnection
				: false;
		}

		public static void InvokePivotBuilder()
		{
			try
			{
				var editorObject = (EditorObject)EditorObject.FromCurrentWindow();
				if (editorObject?.SingleConnection == true)
					AsyncWorker.RunAsync(() => GetPivotBuilderModel(editorObject),
						(it, error) => 
						{
							if (error != null)
							{
								if (error is BizLogicException)
								{
									TipsController.Instance.PlaceTip(error.Message, TipKind.Error, Tip.ShowForTenSeconds);
									return;
								}
								TipsController.Instance.PlaceTip(Properties.Resources.PivotBuilder.CaptionCannotExtractOutputColumns, TipKind.Error);
								Logger.ErrorException(Properties.Resources.PivotBuilder.CaptionCannotExtractOutputColumns, error);
								return;
							}
							ShowPivotBuilderUI(it);
						});
			}
			catch (Exception ex)
			{
				Logger.ErrorException(Properties.Resources.PivotBuilder.CaptionCannotExtractOutputColumns, ex);
			}
		}


		private static ColumnsOrganizerModel GetColumnsOrganizerModel(object e)
		{
			var editorObject = (EditorObject)e;

			EditorService.GetDocumentCaret(editorObject.WindowFrame, out int line, out int column);
			// The editor caret is shifted by one on both axes to build the parser Location, so a
			// caret at 0,0 becomes 1,1.
			var caret = new Location(line + 1, column + 1);

			var sqlParser = SqlParserFactory.CreateParser();
			var text = EditorService.GetDocumentContent(editorObject.WindowFrame);
			// Strips spaces and tabs before each line break and turns CRLF into LF, so "SELECT a
			// \r\n" becomes "SELECT a\n". The line count stays the same, so the caret line still
			// matches the parsed text.
			text = System.Text.RegularExpressions.Regex.Replace(text, @"[ \t]+\r?\n", "\n");
			var querySpecification = sqlParser.Parse(text).FindTerminal(caret);
			// Walks up from the terminal under the caret to the nearest enclosing query
			// specification.
			var query = querySpecification?.FindUp(it => it.IsInstanceOf(InstanceNames.QuerySpecification));
			// A caret outside any query specification, or a query with parse errors, raises
			// BizLogicException, which the callback shows as a tip.
			if (query == null)
				throw new BizLogicException(Properties.Resources.ColumnsOrganizer.ErrorOnlySelectQueriesAreSupported);

			if(query.HasErrors)
				throw new BizLogicException(Properties.Resources.ColumnsOrganizer.ErrorOnlySelectQueriesAreSupported);

			// ToArray forces the lazy table sequence while still on the worker, before the model
			// is handed back.
			return new ColumnsOrganizerModel(query, GetParseTables(editorObject.Connection, query).ToArray());
		}

		/// <summary>
		/// Lazily yields one ParseTable for each terminal table in the FROM clause, paired with the
		/// connection; a query without a FROM clause yields nothing.
		/// </summary>
		private static IEnumerable<ParseTable> GetParseTables(UIConnectionInfo connection, CodeObject querySpecification)
		{
			var fromClause = querySpecification.GetObjectProperty(ModelCode.FromClause);
			if (fromClause == null)
				yield break;

			var tables = fromClause.GetAllTablesNew().Where(it => it.IsTerminalTableNew() == true);

			foreach(var table in tables)
				yield return new ParseTable(connection, table);
		}

		private static void ProcessColumnsOrganizerModel(EditorObject editorObject, ColumnsOrganizerModel model)
		{
			using (var frm = new ColumnsOrganizerForm(model))
			{
				if (frm.ShowDialog() == DialogResult.OK)
				{
					var outputColumnsText = frm.OutputColumnsText;

					// The span to replace runs from the non-significant tokens before the first
					// select-list compartment to those after the last one.
					var compartments = model.QuerySpecification.GetObjectProperty(ModelCode.SelectList).GetObjectCollectionProperty(ModelCode.ChildCompartments).ToArray();
					var p1 = compartments.First().EatBackwardNonSignificants();
					var p2 = compartments.Last().EatForwardNonSignificants();

					// fix lost space like "Order by abc, def"
					if (string.IsNullOrEmpty(outputColumnsText))
					{
						// An empty result still becomes a newline, which keeps the tokens on
						// either side of the select list apart.
						outputColumnsText = "\n";
					}
					else
					{
						if (!char.IsWhiteSpace(outputColumnsText.First()))
							outputColumnsText = "\n" + outputColumnsText;
						if (!char.IsWhiteSpace(outputColumnsText.Last()))
							outputColumnsText = outputColumnsText + "\n";
					}

					// Edit points for the whole query specification are set up before the
					// replacement, and the formatter uses them afterwards, only when the form's
					// Format option is checked.
					var textDoc = editorObject.WindowFrame.GetWindow().Document.Object("TextDocument") as TextDocument;
					var editMsgTextStart = (EditPoint)textDoc.CreateEditPoint();
					editMsgTextStart.MoveToLineAndOffset(p1.StartLocation.Line, p1.StartLocation.Column);
					var editMsgTextEnd = (EditPoint)textDoc.CreateEditPoint();
					editMsgTextEnd.MoveToLineAndOffset(p2.EndLocation.Line, p2.EndLocation.Column);
					var editMsgTextReplace = (EditPoint)textDoc.CreateEditPoint();
					editMsgTextReplace.MoveToLineAndOffset(model.QuerySpecification.StartLocation.Line, model.QuerySpecification.StartLocation.Column);
					var editMsgTextReplaceEnd = (EditPoint)textDoc.CreateEditPoint();
					editMsgTextReplaceEnd.MoveToLineAndOffset(model.QuerySpecification.EndLocation.Line, model.QuerySpecification.EndLocation.Column);

					editMsgTextStart.ReplaceText(editMsgTextEnd, outputColumnsText, 0);
					if (frm.Format)
					{
						SqlFormattingService.Instance.Format(editorObject, editMsgTextReplace, editMsgTextReplaceEnd, null);
					}
				}
			}
		}

		private static PivotBuilderModel GetPivotBuilderModel(object e)
		{
			var editorObject = (EditorObject)e;

			EditorService.GetDocumentCaret(editorObject.WindowFrame, out int line, out int column);
			var caret = new Location(line + 1, column + 1);

			var sqlParser = SqlParserFactory.CreateParser();
			var text = EditorService.GetDocumentContent(editorObject.WindowFrame);
			text = System.Text.RegularExpressions.Regex.Replace(text, @"[ \t]+\r?\n", "\n");
			// Unlike the columns organizer, this path leaves finding and checking the query to
			// PivotBuilderModel.TryCreateFrom, which receives the whole parse result and the
			// caret.
			return PivotBuilderModel.TryCreateFrom(sqlParser.Parse(text), caret);
		}

		private static void ShowPivotBuilderUI(PivotBuilderModel model)
		{
			// The form is shown modally and disposed when it closes; its dialog result is not used
			// here.
			using (var frm = new PivotBuilderForm(model))
			{
				frm.ShowDialog();
			}
		}
	}
}
