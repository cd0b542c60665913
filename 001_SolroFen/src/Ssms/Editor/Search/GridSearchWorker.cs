/*
 * Runs a regex search over grid cells on a background worker, one search at a time. Do walks the
 * cells through the navigator, starting at the current cell and stopping when it wraps back to it.
 * Each display value is matched, and hits are reported through onMatch. InProgress, Progress and
 * AbortFlag are static state shared between calls. Abort sets a flag that the loop checks before
 * each cell, and the completion callback resets all three before passing any error to onComplete.
 */
using System;
using NLog;
using SolroFen.Common;
using SolroFen.Diagnostics;
using SolroFen.Logging;
using SolroFen.Threading;
using SolroFen.Utils;

namespace SolroFen.Ssms.Editor.Search
{
    public static class GridSearchWorker
    {
        #region State flags
        /// <summary>
        /// Set by Do before the work starts and cleared only in the completion callback.
        /// </summary>
        public static bool InProgress { get; private set; }
        #endregion

        #region State members
        private static readonly AddinLogger Logger;
        private static bool AbortFlag;
        #endregion

        #region State properties

        /// <summary>
        /// Percentage from 0 to 100. It stays at 100 while idle and is set to 0 when a search
        /// begins.
        /// </summary>
        public static int Progress { get; private set; }

        #endregion

        static GridSearchWorker()
        {
            Logger = AddinLogManager.GetCurrentClassLogger();
            InProgress = false;
            Progress = 100;
        }

        public static void Do(string pattern, bool matchCase, bool useWildcards, GridNavigator navigator,
            bool singleSearch, Action<GridSearchFinding> onMatch, Action<Exception> onComplete)
        {
            // A call made while a search runs does nothing, and its onComplete is never invoked.
            if (!InProgress)
            {
                InProgress = true;
                AsyncWorker.RunAsync(
                    () =>
                    {
                        try
                        {
                            PerformanceMeasuringService.StartMeasuring("searching");

                            // The starting cell is the stop marker: the loop runs until MoveNext
                            // brings the navigator back to a cell equal to it.
                            GridCell originalCell = navigator.CurrentCell;
                            if (originalCell != null)
                            {
                                var regex = StringUtils.BuildRegex(pattern, matchCase, useWildcards);
                                long cnt = 0;
                                long foundcnt = 0;
                                Progress = 0;

                                // A do-while tests the starting cell before the first move.
                                do
                                {
                                    if (AbortFlag)
                                    {
                                        break;
                                    }

                                    string val = navigator.CurrentCell.GetDisplayValue();

                                    var match = regex.Match(val);
                                    if (match.Success)
                                    {
                                        onMatch(new GridSearchFinding(navigator.CurrentCell, val, match));
                                        foundcnt++;
                                        // Breaking before MoveNext leaves the navigator on the
                                        // matching cell.
                                        if (singleSearch)
                                        {
                                            break;
                                        }
                                        // After 10000 matches the search ends with an error, but
                                        // the matches already passed to onMatch stay reported.
                                        if (foundcnt >= 10000)
                                        {
                                            throw new ApplicationException(
                                                ResourceStrings.SearchEngine_MaxResultRowsAreFound);
                                        }
                                    }

                                    ++cnt;
                                    // For example, after 50 of 200 cells this gives 100*50/200 =
                                    // 25.
                                    Progress = Convert.ToInt32(100 * cnt / navigator.TotalCells);
                                    navigator.MoveNext();
                                } while (!navigator.CurrentCell.Equals(originalCell));

                                // An aborted search with no matches is not an error. Only a full
                                // pass without matches reports that nothing was found.
                                if (!AbortFlag && foundcnt == 0)
                                {
                                    throw new ApplicationException(
                                        ResourceStrings.SearchEngine_NothingWasFound);
                                }
                            }
                            else
                            {
                                throw new ApplicationException("There is no current cell to start the search from.");
                            }
                        }
                        catch (Exception exc)
                        {
                            // ApplicationExceptions carry the search's own messages and pass
                            // through unchanged. Any other exception is logged and replaced with
                            // the generic failure message.
                            if (!(exc is ApplicationException))
                            {
                                Logger.LogException(LogLevel.Error, exc);
                                exc = new ApplicationException(ResourceStrings.SearchEngine_Failed);
                            }
                            return exc;
                        }
                        finally
                        {
                            PerformanceMeasuringService.StopMeasuring("searching");
                        }
                        return null;
                    }, exception =>
                    {
                        // Clearing AbortFlag here keeps an abort from cancelling the next search.
                        InProgress = false;
                        Progress = 100;
                        AbortFlag = false;
                        onComplete(exception);
                    });
            }
        }

        public static void Abort()
        {
            // Abort while idle is ignored, so no stale flag can be left for a later search.
            if (InProgress)
            {
                AbortFlag = true;
            }
        }
    }
}
