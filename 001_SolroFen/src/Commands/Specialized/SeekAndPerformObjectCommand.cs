/*
 * Finds the SQL object named at the editor's selection or caret on the given connection and passes
 * that object's URN to the action supplied by the caller. A selection is parsed as an exact
 * identifier. Without one, the whole document is parsed at the caret. A discovery worker reports
 * each match to a callback that filters by Fit. Its completion callback then shows an error tip, a
 * popup for several matches, the action for one match, or a warning for none.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.VisualStudio.Shell.Interop;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Ssms.Editor;
using SolroFen.Ssms.Parsing;
using SolroFen.UI;

namespace SolroFen.Commands.Specialized
{
	public class SeekAndPerformObjectCommand
	{
		private readonly IVsWindowFrame documentFrame;
		private readonly UIConnectionInfo connectionInfo;
		private readonly Action<UIConnectionInfo, string> action;

		public Func<SqlEntity, bool> Fit { get; set; }

		public string NoSuitableObjectsMessage { get; set; }

		public SeekAndPerformObjectCommand(IVsWindowFrame documentFrame, 
			UIConnectionInfo connectionInfo, Action<UIConnectionInfo, string> action)
		{
			this.documentFrame = documentFrame;
			this.connectionInfo = connectionInfo;
			this.action = action;
		}

		public void Execute()
		{
			try
			{
				SqlIdentifier identifier = null;
				// Falls back to the second parser when the first cannot be created; if neither
				// exists, the ApplicationException's own text reaches the user through the catch
				// below.
				ISqlParser parser = SsmsSqlParserOne.CreateInstance() ?? SsmsSqlParserAnother.CreateInstance();
				if (parser == null)
				{
					throw new ApplicationException("Cannot execute operation because no parser is available.");
				}

				string input = EditorService.GetDocumentSelection(documentFrame);

				if (!string.IsNullOrEmpty(input))
				{
					parser.Content = input;

					identifier = (SqlIdentifier) parser.GetIdentifierExact();
				}
				else
				{
					string content = EditorService.GetDocumentContent(documentFrame);

					if (!string.IsNullOrEmpty(content))
					{
						parser.Content = content;

						int line, column;
						EditorService.GetDocumentCaret(documentFrame, out line, out column);

						identifier = (SqlIdentifier) parser.GetIdentifier(line + 1, column + 1);
					}
				}

				if (identifier == null)
				{
					var tip = new Tip(
						"No suitable object found. Either move cursor inside whole name that represents object or select it explicitly.", 
						TipKind.Warning) { CloseButton = true };

					TipsController.Instance.PlaceTip(tip, 10000);

					return;
				}

				var progressTip = new Tip("Searching...", TipKind.Info);
				// This tip is removed explicitly in the completion callback once the search ends,
				// with or without an error.
				TipsController.Instance.PlaceTip(progressTip, 0);

				Action<SqlEntity> perform = it => action(connectionInfo, (string)it.Urn);
				List<SqlEntity> sqlEntities = new List<SqlEntity>();

				new SqlEntityDiscoveringWorker(connectionInfo, identifier,
					(worker, it) =>
						{
							if (Fit == null || Fit(it))
							{
								sqlEntities.Add(it);
							}
							
							// The count is taken after the Fit filter, so the worker is aborted
							// once ten accepted matches are collected, which caps the popup list.
							if (sqlEntities.Count() >= 10)
							{
								worker.Abort();
							}
						},
					exception =>
					{
						TipsController.Instance.EnsureTipRemoved(progressTip);

						if (exception != null)
						{
							var tip = new Tip("Search error: " + exception.Message, TipKind.Error) { CloseButton = true };
							TipsController.Instance.PlaceTip(tip, 0);

							return;
						}

						// With several matches the user picks one from a popup placed at the
						// caret, and the pick runs perform.
						if (sqlEntities.Count() > 1)
						{
							Point point;

							EditorService.GetDocumentCaretPoint(documentFrame, true, out point);

							PopupController.ShowPopup(sqlEntities, it => it.DisplayName, perform, point);

							return;
						}

						if (sqlEntities.Count() == 1)
						{
							perform(sqlEntities.First());

							return;
						}

						string message = "Cannot find that object. Please ensure that the object's name is perfectly typed.";

						if (!string.IsNullOrEmpty(NoSuitableObjectsMessage))
						{
							message = message + " " + NoSuitableObjectsMessage;
						}

						var errorTip = new Tip(message, TipKind.Error) { CloseButton = true };
						TipsController.Instance.PlaceTip(errorTip, 10000);
					}).Do();
			}
			catch (Exception ex)
			{
				string message;

				// Only ApplicationException messages, such as the missing-parser case, are shown
				// as they are; any other failure becomes a generic message.
				if (ex is ApplicationException)
				{
					message = ex.Message;
				}
				else
				{
					message = "Internal error.";
				}

				var errorTip = new Tip(message, TipKind.Error) { CloseButton = true };
				TipsController.Instance.PlaceTip(errorTip, 0);
			}
		}
	}
}
