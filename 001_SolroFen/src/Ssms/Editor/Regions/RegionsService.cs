/*
 * Outlines query editor text into collapsible sections that run between lines starting with the
 * configured start and end markers, and collapses or expands those sections. The single instance
 * subscribes to the DTE DocumentOpened event when it is built; if the auto option copied in by
 * Update is on and the feature is licensed, the opened document is re-outlined. Re-outlining first
 * invalidates every hidden region in the buffer's hidden text session, then scans the text from
 * its start and pairs markers with a stack. Creating a region writes marker lines around the
 * selection inside one undo context and outlines the span between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EnvDTE;
using EnvDTE80;
using Microsoft.SqlServer.Management.UI.VSIntegration;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.TextManager.Interop;
using NLog;
using SolroFen.Logging;
using SolroFen.Properties;
using SolroFen.Security;
using SolroFen.Statistics;

namespace SolroFen.Ssms.Editor.Regions
{
    public class RegionsService
    {
        /// <summary>
        /// Stays false until Update copies the setting; the constructor does not read settings, so
        /// the open handler does nothing before Update runs.
        /// </summary>
        private bool autoRegionsOnDocumentOpened;
        private static readonly AddinLogger Logger = AddinLogManager.GetCurrentClassLogger();
        public static readonly RegionsService Instance = new RegionsService();
        /// <summary>
        /// Held in a field so the DTE event object, and with it the DocumentOpened subscription,
        /// stays referenced for the life of the instance.
        /// </summary>
        private DocumentEvents _documentEvents;

        private RegionsService()
        {
            _documentEvents = Dte.Instance.Events.DocumentEvents;
            _documentEvents.DocumentOpened += DocumentEvents_DocumentOpened;
        }

        public bool AutoRegionsOnDocumentOpened
        {
            get { return autoRegionsOnDocumentOpened; }
        }

        /// <summary>
        /// Takes the Regions options in force: whether a document is outlined as it opens.
        /// </summary>
        public void Update()
        {
            autoRegionsOnDocumentOpened = SolroFenSettings.Instance.RegionsSettings.AutoRegionsOnDocumentOpened;
        }

        /// <summary>
        /// The region commands apply while the active document is a query editor.
        /// </summary>
        public static bool RegionsAvailable()
        {
            return EditorObject.Create() != null;
        }

        public static void CollapseAllRegions()
        {
            // hrsDefault is the collapsed state; ExpandAllRegions passes hrsExpanded instead.
            SetRegionsState(ShellUtilities.GetCurrentDocumentFrame(), HIDDEN_REGION_STATE.hrsDefault);
        }

        public static void ExpandAllRegions()
        {
            SetRegionsState(ShellUtilities.GetCurrentDocumentFrame(), HIDDEN_REGION_STATE.hrsExpanded);
        }

        /// <summary>
        /// Collapses (hrsDefault) or expands every outlined section of the frame's document, as
        /// the editor's hidden text session holds them. A failure is logged and leaves them as
        /// they are.
        /// </summary>
        private static void SetRegionsState(IVsWindowFrame documentFrame, HIDDEN_REGION_STATE state)
        {
            // Frames that do not yield an EditorObject, i.e. are not query editors, are left
            // untouched.
            if (EditorObject.CreateFrom(documentFrame) == null)
                return;

            try
            {
                var hiddenTextManager = (IVsHiddenTextManager)ServiceCache.ServiceProvider.GetService(typeof(SVsTextManager));
                IVsTextLines buffer;
                IVsHiddenTextSession session;
                IVsEnumHiddenRegions enumRegions;
                uint count, fetched;
                ErrorHandler.ThrowOnFailure(EditorService.GetTextView(documentFrame).GetBuffer(out buffer));
                ErrorHandler.ThrowOnFailure(hiddenTextManager.GetHiddenTextSession(buffer, out session));
                ErrorHandler.ThrowOnFailure(session.EnumHiddenRegions(0, IntPtr.Zero, null, out enumRegions));
                ErrorHandler.ThrowOnFailure(enumRegions.GetCount(out count));
                // The array is sized from GetCount, but only the first fetched entries are used,
                // because Next may return fewer than asked.
                var regions = new IVsHiddenRegion[count];
                ErrorHandler.ThrowOnFailure(enumRegions.Next(count, regions, out fetched));
                // chrNonUndoable keeps collapsing and expanding out of the undo history.
                foreach (var region in regions.Take((int)fetched))
                    ErrorHandler.ThrowOnFailure(region.SetState((uint)state, (uint)CHANGE_HIDDEN_REGION_FLAGS.chrNonUndoable));
            }
            catch (Exception e)
            {
                Logger.LogException(LogLevel.Error, e);
            }
        }

        public static void CreateRegion(string name)
        {
            // A fixed name with Abort false, so this overload never cancels.
            CreateRegion(
                () =>
                {
                    var response = new CreateRegionParams();
                    response.Name = name;
                    response.Abort = false;
                    return response;
                });
        }

        public static void CreateRegionAskingName(string defaultName)
        {
            CreateRegion(
                () =>
                {
                    NewRegionNameForm regionNameForm = null;
                    try
                    {
                        regionNameForm = new NewRegionNameForm();
                        regionNameForm.RegionName = defaultName;

                        var dr = regionNameForm.ShowDialog();

                        CreateRegionParams response = new CreateRegionParams();
                        // Any dialog result other than OK cancels; the name is read before the
                        // finally block disposes the form.
                        response.Abort = dr != System.Windows.Forms.DialogResult.OK;
                        response.Name = regionNameForm.RegionName;
                        return response;
                    }
                    finally
                    {
                        if (regionNameForm != null)
                            regionNameForm.Dispose();
                    }
                });
        }

        public static void CreateRegion(Func<CreateRegionParams> provideCreateRegionParams)
        {
            // The invocation is counted even when no query editor is active or the user cancels.
            FeatureCounters.Instance.FeatureInvoked(Feature.Regions);
            var documentFrame = ShellUtilities.GetCurrentDocumentFrame();
            if (documentFrame == null)
                return;
            var doc = EditorObject.CreateFrom(documentFrame);
            if (doc == null)
                return;

            // The parameters are asked for only after a query editor frame is found, so the name
            // dialog never appears otherwise.
            var createParams = provideCreateRegionParams();
            if (createParams.Abort)
                return;

            string name = createParams.Name;
            var markers = SolroFenSettings.Instance.RegionsSettings;

            bool needCloseUndoContext = false;

            // A new undo context is opened only when none is open, so the inserts join an outer
            // one if present; only a context opened here is closed or aborted here.
            if (!Dte.Instance.UndoContext.IsOpen)
            {
                Dte.Instance.UndoContext.Open(Properties.Resources.CommandNames.AddRegion);
                needCloseUndoContext = true;
            }

            try
            {
                var view = ShellUtilities.GetWindow(documentFrame);
                var textSelection = (TextSelection)view.Document.Selection;

                var regionStart = textSelection.TopPoint.CreateEditPoint();
                // Markers must start a line: with the selection starting mid-line, a newline is
                // inserted first so the marker goes on a line of its own.
                if (!regionStart.AtStartOfLine)
                    regionStart.Insert(Environment.NewLine);
                // we can't insert text in this editPoint: it will expand itself for inserted text
                regionStart.Insert(markers.StartMarker + (!string.IsNullOrEmpty(name) ? " " + name : string.Empty));

                // Copies the point at the end of the start marker text; the newline inserted next
                // moves regionStart past it, so the outline begins at the end of the marker line
                // and that line stays visible when collapsed.
                var region = regionStart.CreateEditPoint();
                regionStart.Insert(Environment.NewLine);

                var regionEnd = textSelection.BottomPoint.CreateEditPoint();
                // As with the start marker, the end marker is pushed onto its own line when the
                // selection ends mid-line.
                if (!regionEnd.AtStartOfLine)
                    regionEnd.Insert(Environment.NewLine);
                regionEnd.Insert(markers.EndMarker + (!string.IsNullOrEmpty(name) ? " " + name : string.Empty));

                var endregion = regionEnd.CreateEditPoint();
                // Text that follows the selection on the same line is moved below the end marker.
                if (!regionEnd.AtEndOfLine)
                    regionEnd.Insert(Environment.NewLine);
                // regionEnd = a point after #endregion at empty line

                // actual outlining section for Region will be ".#endregion"
                region.OutlineSection(endregion);

                // The context is closed only when every insert succeeded; on an exception it is
                // marked aborted instead.
                if (needCloseUndoContext)
                    Dte.Instance.UndoContext.Close();
            } catch (Exception e) {
                Logger.LogException(LogLevel.Error, e);
                if(needCloseUndoContext)
                    Dte.Instance.UndoContext.SetAborted();
            }
        }

        public static void ReCreateRegions()
        {
            ReCreateRegions(ShellUtilities.GetCurrentDocumentFrame());
        }

        public static void ReCreateRegions(IVsWindowFrame documentFrame)
        {
            bool success = false;
            if(documentFrame != null)
                success = EditorObject.CreateFrom(documentFrame) != null;
            if(!success)
                return;

            // Records whether a context was already open; one named AutoRegion is opened here, and
            // later closed or aborted, only when none was.
            var needCloseUndoContext = Dte.Instance.UndoContext.IsOpen;
            if(!needCloseUndoContext)
                Dte.Instance.UndoContext.Open(Properties.Resources.CommandNames.AutoRegion, false);

            try
            {
                // Old sections are invalidated before the scan so that running this again does not
                // outline the same markers twice.
                removeTextMarkers(documentFrame);
                processDocument((EditPoint)((TextDocument)ShellUtilities.GetWindow(documentFrame).Document.Object("TextDocument")).StartPoint.CreateEditPoint());

                if(!needCloseUndoContext)
                    Dte.Instance.UndoContext.Close();
            }
            catch (Exception e)
            {
                Logger.LogException(LogLevel.Error, e);
                if (!needCloseUndoContext)
                    Dte.Instance.UndoContext.SetAborted();
            }
        }

        private static void processDocument(EditPoint from)
        {
            var regionsFoundStack = new Stack<EditPoint>();

            EditPoint end = null;
            TextRanges tags = null;
            var markers = SolroFenSettings.Instance.RegionsSettings;
            // Matches a line that begins with either marker, case-insensitively, followed by the
            // end of text or by whitespace. Regex.Escape makes the markers literal. With a start
            // marker of --region, "--region Totals" matches the region group, while "--regional"
            // fails because a letter follows the marker.
            var pattern = @"^(?i:(?<endregion>" + Regex.Escape(markers.EndMarker) + ")|(?<region>" + Regex.Escape(markers.StartMarker) + @"))(?:\z|\s.*$)";

            while (true)
            {
                // On a match, from moves to the start of the match and end receives its end; with
                // no further match the loop stops.
                if (!from.FindPattern(pattern, (int)vsFindOptions.vsFindOptionsRegularExpression, ref end, ref tags))
                    break;

                var lineStart = (string)end.GetText(from);

                // Moving to the end of the line both resumes the next search after this line and
                // places the pushed start at the end of the start marker line.
                from.EndOfLine();

                // The matched text is matched again with .NET Regex to tell which named group,
                // start or end, it was.
                if (Regex.Match(lineStart, pattern).Groups["region"].Success)
                {
                    regionsFoundStack.Push(from.CreateEditPoint());
                }
                else
                {
                    // An end marker closes the most recent open start, so nested markers pair
                    // inside out: start A, start B, end, end outlines B first, then A. An end with
                    // no open start is skipped, and starts left on the stack when the scan ends
                    // are dropped.
                    if (regionsFoundStack.Any())
                    {
                        var start = regionsFoundStack.Pop();
                        from.OutlineSection(start);
                    }
                }
            }
        }

        private static void removeTextMarkers(IVsWindowFrame documentFrame)
        {
            var hiddenTextManager = (IVsHiddenTextManager)ServiceCache.ServiceProvider.GetService(typeof(SVsTextManager));
            // These exceptions reach the catch in ReCreateRegions, which logs them and aborts an
            // undo context opened there.
            if (hiddenTextManager == null)
                throw new Exception("IVsHiddenTextManager service can not be acquired");

            var textView = (IVsTextView)EditorService.GetTextView(documentFrame);
            if (textView == null)
                throw new ArgumentException("Active document can not be cast to TextView nor contains getBuffer method");

            IVsTextLines buffer;

            ErrorHandler.ThrowOnFailure(textView.GetBuffer(out buffer));

            IVsHiddenTextSession session;
            // Gets the marker collection provided by the IVsHiddenTextSession interface.
            ErrorHandler.ThrowOnFailure(hiddenTextManager.GetHiddenTextSession(buffer, out session));

            IVsEnumHiddenRegions enumRegions;

            uint count;
            ErrorHandler.ThrowOnFailure(session.EnumHiddenRegions(0, IntPtr.Zero, null, out enumRegions));
            ErrorHandler.ThrowOnFailure(enumRegions.GetCount(out count));

            // Nothing is outlined, so there is nothing to invalidate.
            if (count <= 0)
                return;

            // Rewinds the enumerator to its first region before fetching them all.
            ErrorHandler.ThrowOnFailure(enumRegions.Reset());

            var pHRgn = new IVsHiddenRegion[count];

            uint fetched;
            ErrorHandler.ThrowOnFailure(enumRegions.Next(count, pHRgn, out fetched));

            foreach (var region in pHRgn)
                region.Invalidate(0);
        }

        /// <summary>
        /// DTE gives only a Document, so open frames are searched for the one whose window shows
        /// it. If none matches, nothing happens. Runs only with the Regions option to outline on
        /// open and the feature licensed, and leaves the outlined regions expanded when that option says so.
        /// </summary>
        private static void DocumentEvents_DocumentOpened(Document document)
        {
            if (!Instance.AutoRegionsOnDocumentOpened || !LicenseController.Instance.IsAuthorized(Common.Features.Feature.Regions))
                return;

            // Wraps every open document frame, skips those that are not query editors (null), and
            // takes the first whose window shows the opened document.
            var frame = ShellUtilities.GetDocumentFrames()
                .Select(it => EditorObject.CreateFrom(it))
                .FirstOrDefault(it => it != null && ShellUtilities.GetWindow(it.WindowFrame).Document == document);

            if (frame != null)
            {
                ReCreateRegions(frame.WindowFrame);
                if (SolroFenSettings.Instance.RegionsSettings.ExpandRegionsOnDocumentOpened)
                    SetRegionsState(frame.WindowFrame, HIDDEN_REGION_STATE.hrsExpanded);
            }
        }
    }
}
