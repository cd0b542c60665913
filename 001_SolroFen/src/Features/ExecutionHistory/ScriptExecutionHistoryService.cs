/*
 * Keeps one ScriptExecutionListener for each open document frame that yields an editor object, but
 * only while the execution history setting is on and the license authorizes the feature. Update
 * acts only when that wanted state differs from isStarted. On start it starts the document events,
 * attaches listeners to the frames already open, and then subscribes to first-shown and closing
 * events. On stop it stops the events and releases every listener. Settings or license changes
 * take effect only when Update is called again.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.VisualStudio.Shell.Interop;
using SolroFen.Common.Features;
using SolroFen.Security;
using SolroFen.Settings;
using SolroFen.Shell;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;

namespace SolroFen.Features.ExecutionHistory
{
	public static class ScriptExecutionHistoryService
	{
		static readonly DocumentEvents documentEvents;
		static readonly IList<ScriptExecutionListener> listeners;
		static bool isStarted;

		static ScriptExecutionHistoryService()
		{
			documentEvents = new DocumentEvents();

			listeners = new List<ScriptExecutionListener>();
		}

		static void OnDocumentFirstShown(object e)
		{
			var model = new
			{
				documentFrame = (IVsWindowFrame)e,
			};

			// A frame that already has a listener is skipped, so the sweep in Update and a later
			// first-shown event for the same frame don't attach a second one.
			if (listeners.Any(it => it.DocumentFrame == model.documentFrame)) return;

			// Frames from which EditorObject.CreateFrom gets no editor are not tracked.
			if (EditorObject.CreateFrom(model.documentFrame) == null) return;

			var listener = new ScriptExecutionListener(model.documentFrame);

			listener.Listen();

			listeners.Add(listener);
		}

		static void OnDocumentClosing(uint e)
		{
			var model = new
			{
				documentCookie = e,
			};

			// A closing document is reported by cookie, not by frame, so each listener's frame is
			// turned back into its cookie to find the match; an unknown cookie leaves the list
			// unchanged.
			var listener = listeners.FirstOrDefault(it => ShellUtilities.GetDocumentCookie(it.DocumentFrame) == model.documentCookie);

			if (listener == null) return;

			listener.StopListen();

			listeners.Remove(listener);
		}

		public static void Startup()
		{
			Update();
		}

		public static void Update()
		{
			var isEnabled = SolroFenSettings.Instance.EnableExecutionHistory && LicenseController.Instance.IsAuthorized(Feature.ExecutionHistory);

			// The XOR is true only on a change: enabled true with started false starts, enabled
			// false with started true stops, and equal values do nothing.
			if (isEnabled ^ isStarted)
			{
				isStarted = isEnabled;

				if (isStarted)
				{
					documentEvents.Start();

					// Windows already open when tracking starts are swept here.
					foreach (var documentFrame in ShellUtilities.GetDocumentFrames())
					{
						OnDocumentFirstShown(documentFrame);
					}

					documentEvents.OnDocumentFirstShown += (documentCookie, documentFrame) => OnDocumentFirstShown(documentFrame);

					documentEvents.OnDocumentClosing += OnDocumentClosing;
				}
				else
				{
					documentEvents.Stop();

					// The open windows' listeners are let go too, so no run is written while the
					// history is off.
					foreach (var listener in listeners)
						listener.StopListen();
					listeners.Clear();
				}
			}
		}
	}
}
