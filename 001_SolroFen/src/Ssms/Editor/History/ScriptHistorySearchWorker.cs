/*
 * Searches script history files under a folder on a background worker and reports each file that
 * passes the date, size, header-annotation and content filters through a callback. Do holds the
 * shared static InProgress and Progress state, builds the regexes, then hands a recursive
 * directory walk to AsyncWorker.RunAsync. RecursiveSearch visits the files of each folder, then
 * its subfolders, updating Progress and checking the abort flag that Abort sets. The completion
 * callback clears InProgress and the abort flag and passes any error, or null, to the caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SolroFen.Diagnostics;
using SolroFen.Logging;
using SolroFen.Threading;
using SolroFen.Utils;

namespace SolroFen.Ssms.Editor.History
{
    public class ScriptHistorySearchWorker
    {
        private static readonly AddinLogger Logger = AddinLogManager.GetCurrentClassLogger();
        /// <summary>
        /// Set by Abort and read by RecursiveSearch before each folder and file; cleared only in
        /// the completion callback.
        /// </summary>
        private static bool s_abortRequested;

        public static bool InProgress { get; private set; }
        public static int Progress { get; private set; }

        public static void Do(
            string inputFolder,
            string pattern,
            bool matchCase,
            SearchMethod searchMethod,
            TargetFiles targetFiles,
            string filePathPattern,
            SearchMethod filePathSearchMethod,
            DateTime? dateFrom,
            DateTime? dateTo,
            long? minSize,
            long? maxSize,
            Action<ScriptHistorySearchFinding> onMatch,
            Action<Exception> onComplete
        )
        {
            // A call made while a search is running returns at once and never invokes onComplete.
            if (!InProgress)
            {
                InProgress = true;
                Progress = 0;

                try
                {
                    // ActiveOnly swaps this for the current tab's Guid as a name prefix, so it
                    // matches files with any extension.
                    string filesMask = "*.sql";
                    if (targetFiles == TargetFiles.ActiveOnly)
                    {
                        EditorTab currentTab = ScriptHistoryService.Instance.CurrentEditorTab;
                        // This throw happens before the worker starts, so the outer catch reports
                        // it synchronously through onComplete.
                        if (currentTab == null)
                            throw new ApplicationException("No current tab available");

                        filesMask = $"{currentTab.Guid}*";
                    }

                    AsyncWorker.RunAsync(() =>
                    {
                        try
                        {
                            PerformanceMeasuringService.StartMeasuring("History searching");

                            int nMatches = 0;
                            if (Directory.Exists(inputFolder))
                            {
                                var reDateTime = new Regex(@"\A/\*(?:(?!\*/).)*?(?<dt>[0-9][-=_0-9]{10}[0-9])[^\r\n]*",
                                    RegexOptions.Compiled | RegexOptions.Singleline);

                                Regex reFilePath = null;
                                if (!string.IsNullOrEmpty(filePathPattern))
                                    reFilePath = StringUtils.BuildRegex(filePathPattern, false, filePathSearchMethod, true);

                                Regex re = null;
                                if (!string.IsNullOrEmpty(pattern))
                                    re = StringUtils.BuildRegex(pattern, matchCase, searchMethod, true);

                                // The root gets the progress range 0 to 1, which RecursiveSearch
                                // scales to a percentage.
                                RecursiveSearch(inputFolder, filesMask, 0, 1, e =>
                                {
                                    LazyLoader<DateTime> date;
                                    LazyLoader<long> size;

                                    Capture[] matches;

                                    // The date filter uses the file system creation time, not the
                                    // date written in the header.
                                    date = new LazyLoader<DateTime>(() => File.GetCreationTime(e));

                                    if (dateFrom.HasValue && (date.Value < dateFrom.Value))
                                        return;

                                    if (dateTo.HasValue && (date.Value > dateTo.Value))
                                        return;

                                    size = new LazyLoader<long>(() => new FileInfo(e).Length);

                                    if (minSize.HasValue && (size.Value < minSize.Value))
                                        return;

                                    if (maxSize.HasValue && (size.Value > maxSize.Value))
                                        return;

                                    string annotation = e;
                                    string fileContent = File.ReadAllText(e);

                                    // The header is the leading comment up to its run of twelve digits
                                    // and separators. If the comment holds none the file is treated as
                                    // saved, with its path as the annotation.
                                    Match header = reDateTime.Match(fileContent);
                                    if (header.Success)
                                    {
                                        // A header with no annotation tag leaves this empty, so
                                        // that file counts as unsaved.
                                        annotation = string.Empty;

                                        Action<string, string> handler = (key, value) =>
                                        {
                                            if (key == Const.TagAnnotation)
                                                annotation = value;
                                        };

                                        StringUtils.ParseConfig(header.Value, handler);
                                        // The header is cut out so the content pattern cannot
                                        // match it and match positions refer to the stripped text.
                                        fileContent = fileContent.Remove(header.Index, header.Length);
                                    }

                                    bool isTarget;
                                    // The file path pattern is checked only in Saved mode;
                                    // ActiveOnly accepts every file the mask returned.
                                    if (targetFiles == TargetFiles.All)
                                        isTarget = true;
                                    else if ((targetFiles == TargetFiles.Saved) && (annotation != string.Empty)
                                             && ((null == reFilePath) || reFilePath.IsMatch(annotation)))
                                        isTarget = true;
                                    else if ((targetFiles == TargetFiles.Unsaved) && (annotation == string.Empty))
                                        isTarget = true;
                                    else
                                        isTarget = (targetFiles == TargetFiles.ActiveOnly);

                                    if (!isTarget)
                                        return;

                                    // With no content pattern every file that passes the filters
                                    // is reported with an empty match array.
                                    matches = new Capture[0];
                                    if (re != null)
                                    {
                                        matches = re.Matches(fileContent).Cast<Capture>().ToArray();
                                        if (!matches.Any())
                                            return;
                                    }

                                    onMatch(new ScriptHistorySearchFinding(e, annotation, date.Value, fileContent, matches));

                                    // This counts reported files, not regex matches; the exception
                                    // reaches onComplete with its message intact after 1000
                                    // findings have been delivered.
                                    if (++nMatches >= 1000)
                                        throw new ApplicationException(
                                            $"More than {1000} matches found, narrow the search criteria");
                                }); // Recursive search
                            } // Top-level directory exists

                            // Also raised when the folder does not exist or no file passed the
                            // filters.
                            if (0 == nMatches)
                                throw new ApplicationException("No files to look in");
                        }
                        catch (OperationCanceledException)
                        {
                            // An abort reaches onComplete as null, the same as a successful
                            // search.
                            return null; // Not an exception case really
                        }
                        catch (Exception ex)
                        {
                            // ApplicationException messages pass through to the caller; any other
                            // error is logged and replaced with a generic message.
                            if (!(ex is ApplicationException))
                            {
                                Logger.LogException(NLog.LogLevel.Error, ex);
                                ex = new ApplicationException("Failed to search files");
                            }

                            return ex;
                        }
                        finally
                        {
                            PerformanceMeasuringService.StopMeasuring("History searching");
                        }

                        return null;
                    }, exception =>
                    {
                        // Runs once the worker returns, so a new search can start and a leftover
                        // abort request does not cancel it.
                        InProgress = false;
                        s_abortRequested = false;
                        onComplete(exception);
                    });
                }
                catch (Exception ex)
                {
                    // Only setup failures land here, before any background work has been queued.
                    InProgress = false;
                    onComplete(ex);
                }
            }
        }

        public static void Abort()
        {
            // A request made while idle is ignored, so it cannot cancel the next search.
            if (InProgress)
                s_abortRequested = true;
        }

        /// <summary>
        /// The folder and mask arrive as object and are cast to string before each file system
        /// call.
        /// </summary>
        private static void RecursiveSearch(object folder, object filesMask, double progressFrom,
            double progressTo, Action<string> onMatch)
        {
            if (s_abortRequested)
                throw new OperationCanceledException();

            string[] files;
            try
            {
                files = Directory.GetFiles((string) folder, (string) filesMask);
            }
            catch
            {
                files = new string[] { };
            }
            
            string[] subfolders;
            try {
                subfolders = Directory.GetDirectories((string) folder);
            }
            catch {
                subfolders = new string[] {};
            }

            // Progress
            double progress = progressFrom;
            // The range is split into 10 shares per subfolder plus 1 for this folder's own files.
            // For range 0 to 1 with 3 subfolders each share is 1/31: the files take 1/31 and each
            // subfolder 10/31. With no subfolders the files take the whole range.
            double percentPerSubfolder = (progressTo - progressFrom) / (10 * subfolders.Count() + 1);

            // Searching in current folder
            if (files.Any())
            {
                foreach (string file in files)
                {
                    if (s_abortRequested)
                        throw new OperationCanceledException();

                    onMatch(file);

                    // Progress
                    progress += 1.0 * percentPerSubfolder / files.Count();
                    // Progress is the fraction times 100, truncated to a whole percent.
                    Progress = (int) (100 * progress);
                }
            }

            // Searching in subfolders
            foreach (string subfolder in subfolders)
            {
                // Each subfolder gets the next ten shares as its own range, so nested levels
                // divide that slice the same way.
                RecursiveSearch(subfolder, filesMask, progress, progress + 10 * percentPerSubfolder, onMatch);

                // Progress
                progress += 10 * percentPerSubfolder;
                Progress = (int) (100 * progress);
            }
        }
    }
}
