/*
 * Tracks one open SSMS editor document by its running-document-table cookie and writes snapshots
 * of its text to a history folder. AdjustSaved switches an unsaved tab to a file name. DoHistory
 * compares new text with the last written record and writes a file with a header only when the
 * path or text differs. Two locks are used: _historyLocker serializes whole history writes, while
 * _locker keeps Moniker and NewUnsaved consistent with each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using SolroFen.Connections;
using SolroFen.Settings;

namespace SolroFen.Ssms.Editor.History
{
	public class EditorTab
	{
		public Guid Guid { get; private set; }
		public uint DocumentCookie { get; private set; }
		public string Title { get; private set; }
		public string Moniker { get; private set; }
		public bool NewUnsaved { get; private set; }

		private readonly object _locker = new object();

		private readonly object _historyLocker = new object();

		private int _revision;

		private ScriptHistoryRecord _lastRecord;

		#region Public Methods

		public EditorTab(Guid guid, uint documentCookie, string title, string moniker, bool newUnsaved)
		{
			Guid           = guid;
			DocumentCookie = documentCookie;
			Title          = title;
			Moniker        = moniker;
			NewUnsaved     = newUnsaved;
		}

		/// <summary>
		/// Looks up the document by cookie and asks its text buffer for its size, first trying
		/// DocData as IVsTextLines and then through IVsTextBufferProvider; returns 0 when neither
		/// yields a buffer.
		/// </summary>
		public int ContentLength
		{
			get
			{
				int result = 0;
				RunningDocumentTable runningDocumentTable = new RunningDocumentTable(ServiceCache.ServiceProvider);
				RunningDocumentInfo  documentInfo = runningDocumentTable.GetDocumentInfo(DocumentCookie);
				IVsTextLines ppTextBuffer = documentInfo.DocData as IVsTextLines;
				if (ppTextBuffer == null && documentInfo.DocData is IVsTextBufferProvider)
				{
					((IVsTextBufferProvider) documentInfo.DocData).GetTextBuffer(out ppTextBuffer);
				}

				if (ppTextBuffer != null)
				{
					ppTextBuffer.GetSize(out result);
				}

				return result;
			}
		}

		public void AdjustSaved(string moniker)
		{
			Title = Path.GetFileName(moniker);

			// Moniker and NewUnsaved change together under _locker so DoHistory never reads a new
			// moniker paired with the old unsaved flag; Title is set outside the lock.
			lock (_locker)
			{
				Moniker = moniker;

				NewUnsaved = false;
			}
		}

		public void DoHistory(string content, string eventName)
		{
			lock (_historyLocker)
			{
				string newMoniker;
				bool   newUnsaved;
				// Takes a consistent snapshot of the pair so the rest of the write uses one
				// moniker even if AdjustSaved runs meanwhile.
				lock (_locker)
				{
					newMoniker = Moniker;
					newUnsaved = NewUnsaved;
				}

				// Unsaved tabs record an empty path, so saving a tab changes the path and forces a
				// new record even when the text is unchanged.
				string filePath     = !newUnsaved ? newMoniker : string.Empty;
				string newContent   = content.Trim();
				string lastFilePath = _lastRecord != null ? _lastRecord.OriginalFilePath : string.Empty;
				string lastContent  = _lastRecord != null ? _lastRecord.Content.Trim() : string.Empty;
				// Trimmed, case-insensitive comparison: last text "select 1 " and new text "SELECT
				// 1" on the same path write nothing.
				if (filePath != lastFilePath || !newContent.Equals(lastContent, StringComparison.OrdinalIgnoreCase))
				{
					// Appended edits keep the revision: "select 1" then "select 1 from t" stays at
					// the same number, while "select 2" increments it. With no previous record the
					// last text is empty, so the first write stays at revision 0.
					if (!newContent.StartsWith(lastContent, StringComparison.OrdinalIgnoreCase))
					{
						++_revision;
					}

					StringBuilder historyContentBuilder = new StringBuilder();
					historyContentBuilder.Append(Resources.HistoryResources.ContentHeader);
					if (filePath != string.Empty)
					{
						historyContentBuilder.AppendFormat(Resources.HistoryResources.ContentHeaderFile, filePath);
					}

					historyContentBuilder.AppendFormat(Resources.HistoryResources.ContentHeaderEvent, eventName);
					// The search counts a file with the time in its header as unsaved, and one without as saved under its own name.
					if (filePath == string.Empty)
						historyContentBuilder.AppendFormat(Resources.HistoryResources.ContentHeaderDateTime, DateTime.Now);
					// Finds the frame whose cookie matches this tab; when no frame or no
					// connections are found, the header simply has no group line.
					IEnumerable<IVsWindowFrame> docs = ShellUtilities.GetDocumentFrames();

					IVsWindowFrame win = docs.FirstOrDefault(e => ShellUtilities.GetDocumentCookie(e) == DocumentCookie);
					if (win != null)
					{
						UIConnectionGroupInfo group = EditorService.GetConnectionGroup(win);
						if (group != null && group.Any())
						{
							historyContentBuilder.AppendLine(Resources.HistoryResources.ContentHeaderGroup + new ConnectionGroupPresenter(group, it => new ConnectionPresenter(it), ", ").Title);
						}
					}

					historyContentBuilder.Append(Resources.HistoryResources.ContentHeaderSeparator);
					historyContentBuilder.Append(content);
					// The file name format combines the current time, tab Guid, revision and the
					// moniker's file name.
					string directory = Path.Combine(Environment.ExpandEnvironmentVariables(SolroFenSettings.Instance.EditorHistoryPath),
													string.Format(Resources.HistoryResources.FileNameFormat, DateTime.Now, Guid, _revision, Path.GetFileName(newMoniker)));
					// The formatted file name may contain folders, so the file's own directory is
					// created before writing.
					string dir = Path.GetDirectoryName(directory);
					if (!string.IsNullOrEmpty(dir))
					{
						Directory.CreateDirectory(dir);
					}

					File.WriteAllText(directory, historyContentBuilder.ToString());
					// Stores the untrimmed text; it is trimmed again at the next comparison.
					_lastRecord = new ScriptHistoryRecord(directory, filePath, content);
				}
			}
		}

		#endregion
	}
}
