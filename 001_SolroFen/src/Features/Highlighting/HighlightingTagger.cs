/*
 * Highlights text in an editor view with a marker tag, recomputing the spans on a thread-pool
 * worker whenever the layout or selection changes. The UI thread stores a fresh Snapshot in
 * _snapshot, then the worker runs either the selection job or the insert job with a begin/end
 * fallback. It publishes spans and tag only if _snapshot still holds the same object. GetTags
 * serves the published result to the editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Tagging;
using NLog;
using SolroFen.Features.Highlighting.Jobs;
using SolroFen.Logging;
using SolroFen.Settings;
using SolroFen.Utils;

namespace SolroFen.Features.Highlighting
{
	public class HighlightingTagger : ITagger<TextMarkerTag>
	{
		private static readonly Logger _logger = AddinLogManager.GetCurrentClassLogger();

		private readonly TimeBouncer _bouncer = new TimeBouncer(2, TimeSpan.FromHours(1));
		private readonly object _lockObj = new object();
		private readonly ITextView _view;
		private readonly SelectionJob _selectionJob;
		private readonly InsertJob _insertJob;
		private readonly BeginEndJob _beginEndJob;

		/// <summary>
		/// Replaced on each UI event; workers compare references against it to tell whether a newer
		/// request has arrived.
		/// </summary>
		private Snapshot _snapshot;
		private NormalizedSnapshotSpanCollection _tagSpans = new NormalizedSnapshotSpanCollection();
		private TextMarkerTag _tag;

		public event EventHandler<SnapshotSpanEventArgs> TagsChanged;

		public HighlightingTagger(ITextView view)
		{
			// Bind to UI layout changes
			_view = view;
			_view.LayoutChanged += OnViewLayoutChanged;

			// Also track selection
			_view.Selection.SelectionChanged += OnSelectionChanged;

			var settings = SolroFenSettings.Instance.Highlighting;

			// Jobs read state through delegates, so each call sees the current _snapshot rather
			// than the one at construction.
			_selectionJob = new SelectionJob(view, () => _snapshot, () => settings.SelectionCaseSensitive);
			_insertJob = new InsertJob(() => _snapshot);
			_beginEndJob = new BeginEndJob(() => _view.TextBuffer.CurrentSnapshot, (s) => _snapshot == s);
		}

		public IEnumerable<ITagSpan<TextMarkerTag>> GetTags(NormalizedSnapshotSpanCollection spans)
		{
			// Copied to locals so one enumeration keeps the same spans even if a worker replaces
			// the field meanwhile.
			var tagSpans = _tagSpans;
			var tag = _tag;

			if (!spans.Any())
			{
				yield break;
			}

			if (!tagSpans.Any())
			{
				yield break;
			}

			// Published spans may belong to an older text version; EdgeExclusive keeps text typed
			// at a span's edges outside it.
			if (spans[0].Snapshot != tagSpans[0].Snapshot)
			{
				tagSpans = new NormalizedSnapshotSpanCollection(
					tagSpans.Select(it => it.TranslateTo(spans[0].Snapshot, SpanTrackingMode.EdgeExclusive)));
			}

			foreach (var span in NormalizedSnapshotSpanCollection.Overlap(spans, tagSpans))
			{
				yield return new TagSpan<TextMarkerTag>(span, tag);
			}
		}

		private void OnViewLayoutChanged(object sender, TextViewLayoutChangedEventArgs e)
		{
			AsyncUpdate();
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			AsyncUpdate();
		}

		private void AsyncUpdate()
		{
			// Snapshot acquired on UI thread
			_snapshot = new Snapshot(_view);

			ThreadPool.QueueUserWorkItem(UpdateAsync);
		}

		private void UpdateAsync(object state)
		{
			ITextSnapshot snapshot = null;
			try
			{
				// Read once so the later reference check detects whether another update replaced
				// it.
				var snapshot1 = _snapshot;

				SnapshotSpan[] spans = Array.Empty<SnapshotSpan>();
				TextMarkerTag tag = null;
				var settings = SolroFenSettings.Instance.Highlighting;

				// Don't highlight pasted queries etc, this slows SSMS down capping at 100%
				if (
					settings.Enabled &&
					 (
						 settings.MaxDocumentSize == 0 ||
						 snapshot1.TextSnapshot.Length <= settings.MaxDocumentSize
					 )
				)
				{
					// When the selection job is suitable it wins outright: with EnableSelection
					// off nothing is highlighted and begin/end is not tried.
					if (_selectionJob.Suitable)
					{
						if (settings.EnableSelection)
						{
							spans = _selectionJob.GetSpans(snapshot1).ToArray();
							tag = _selectionJob.Tag;
						}
					}
					else
					{
						// Insert job, next lines of insert
						if (settings.EnableInsertCells)
						{
							var insertSpans = _insertJob.GetSpans(snapshot1).ToArray();
							if (insertSpans.Any())
							{
								spans = insertSpans;
								tag = _insertJob.Tag;
							}
						}

						// Begin..End job
						if (
							!spans.Any()
							&& settings.EnableBeginEnd
							)
						{
							spans = _beginEndJob.GetSpans(snapshot1).ToArray();
							tag = _beginEndJob.Tag;
						}
					}
				}

				// Makes the check-and-publish step atomic among workers; GetTags reads without
				// this lock.
				lock (_lockObj)
				{
					// Results are applied only if _snapshot wasn't changed
					if (snapshot1 == _snapshot)
					{
						_tagSpans = new NormalizedSnapshotSpanCollection(spans);
						_tag = tag;
						snapshot = snapshot1.TextSnapshot;

						// The whole snapshot is reported because removed spans could lie anywhere.
						TagsChanged?.Invoke(this,
							new SnapshotSpanEventArgs(
								new SnapshotSpan(
									snapshot,
									0,
									snapshot.Length
								)
							)
						);
					}
				}
			}
			catch (Exception ex)
			{
				// Clears results without raising TagsChanged, so the editor keeps its old tags
				// until it next asks.
				_tagSpans = new NormalizedSnapshotSpanCollection();
				_tag = null;

				if (_bouncer.IsLegalAttempt(true))
				{
					_logger.ErrorException(OutputMessages.Highlighting_UpdateAsyncError, ex);
				}
			}
		}
	}
}
