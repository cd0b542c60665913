using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using SolroFen.Threading;

namespace SolroFen.Features.ExecutionHistory
{
    /// <summary>
    /// One execution found in the history: its file, when the file was written (the end of the
    /// run), the connections' title, the duration and the script.
    /// </summary>
    public class ExecutionHistoryFinding
    {
        public string FilePath { get; set; }

        public DateTime Time { get; set; }

        public string Cluster { get; set; }

        public double Seconds { get; set; }

        public string Script { get; set; }
    }

    /// <summary>
    /// Searches the history files that ScriptExecutionInfo writes, in a folder and its subfolders.
    /// A file is read once and kept until it changes or the cache is cleared; files of another
    /// kind are passed over. One search runs at a time.
    /// </summary>
    public static class ExecutionHistorySearchWorker
    {
        private const string InfoHeader = "==Execution Info==";
        private const string CodeHeader = "==Batch Code Start==";

        private static readonly Dictionary<string, ExecutionHistoryFinding> Cache = new Dictionary<string, ExecutionHistoryFinding>();
        private static bool _cancelRequested;

        public static bool InProgress { get; private set; }

        public static int ProgressPercent { get; private set; }

        /// <summary>
        /// The folder of the history path up to its first placeholder, with environment variables
        /// expanded: the folder every history file lies in.
        /// </summary>
        public static string GetDefaultFolder()
        {
            var path = Environment.ExpandEnvironmentVariables(SolroFenSettings.Instance.ExecutionHistoryPath);
            var placeholder = path.IndexOf('{');
            return placeholder < 0 ? Path.GetDirectoryName(path) : Path.GetDirectoryName(path.Substring(0, placeholder) + "_");
        }

        public static void ClearCache()
        {
            lock (Cache)
                Cache.Clear();
        }

        /// <summary>
        /// A request made while idle is dropped, so it cannot cancel the next search.
        /// </summary>
        public static void Cancel()
        {
            if (InProgress)
                _cancelRequested = true;
        }

        /// <summary>
        /// Runs Find away from the UI thread and hands the findings (or the failure) back on it.
        /// A call made while a search runs is ignored.
        /// </summary>
        public static void Search(ExecutionHistorySearchSettings settings, Action<IList<ExecutionHistoryFinding>, Exception> onComplete)
        {
            if (InProgress)
                return;

            InProgress = true;
            _cancelRequested = false;
            ProgressPercent = 0;
            AsyncWorker.RunAsync(() =>
            {
                try
                {
                    return Tuple.Create((IList<ExecutionHistoryFinding>)Find(settings).ToList(), (Exception)null);
                }
                catch (Exception e)
                {
                    return Tuple.Create((IList<ExecutionHistoryFinding>)new ExecutionHistoryFinding[0], e);
                }
            }, result =>
            {
                InProgress = false;
                onComplete(result.Item1, result.Item2);
            });
        }

        /// <summary>
        /// The executions of the folder that match the settings, newest first.
        /// </summary>
        public static IEnumerable<ExecutionHistoryFinding> Find(ExecutionHistorySearchSettings settings)
        {
            DateTime? from, until;
            settings.DateRange.CalcRealRange(out from, out until);
            var files = Directory.Exists(settings.Folder) ? Directory.GetFiles(settings.Folder, "*", SearchOption.AllDirectories) : new string[0];
            var found = new List<ExecutionHistoryFinding>();
            for (var i = 0; i < files.Length && !_cancelRequested; i++)
            {
                var finding = Read(files[i]);
                ProgressPercent = 100 * (i + 1) / files.Length;
                if (finding == null
                    || from.HasValue && finding.Time < from.Value || until.HasValue && finding.Time > until.Value
                    || settings.MinDurationSpecified && finding.Seconds * 1000 <= settings.MinDuration
                    || settings.MaxDurationSpecified && finding.Seconds * 1000 >= settings.MaxDuration
                    || !Matches(finding.Script, settings.Text, settings.TextMatch, settings.MatchCase)
                    || !Matches(finding.Cluster, settings.Server, settings.ServerMatch, false))
                    continue;
                found.Add(finding);
            }
            return found.OrderByDescending(it => it.Time);
        }

        private static bool Matches(string value, string pattern, TextMatch match, bool matchCase)
        {
            var comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            switch (match)
            {
                case TextMatch.Contains:
                    return value.IndexOf(pattern, comparison) >= 0;
                case TextMatch.Exact:
                    return string.Equals(value.Trim(), pattern.Trim(), comparison);
                default:
                    return true;
            }
        }

        private static ExecutionHistoryFinding Read(string path)
        {
            var time = File.GetLastWriteTime(path);
            lock (Cache)
            {
                ExecutionHistoryFinding cached;
                if (Cache.TryGetValue(path, out cached) && cached.Time == time)
                    return cached;
            }

            string text;
            try
            {
                text = File.ReadAllText(path);
            }
            catch (IOException)
            {
                return null;
            }

            var code = text.IndexOf(CodeHeader, StringComparison.Ordinal);
            if (!text.StartsWith(InfoHeader, StringComparison.Ordinal) || code < 0)
                return null;

            var info = text.Substring(0, code);
            var duration = Regex.Match(info, @"^Duration: ([0-9.]+) sec", RegexOptions.Multiline);
            var finding = new ExecutionHistoryFinding
            {
                FilePath = path,
                Time = time,
                Cluster = Regex.Match(info, @"^Cluster: (.*?)\r?$", RegexOptions.Multiline).Groups[1].Value,
                Seconds = duration.Success ? double.Parse(duration.Groups[1].Value, CultureInfo.InvariantCulture) : 0,
                // The script follows the header line and an empty line.
                Script = Regex.Replace(text.Substring(code + CodeHeader.Length), @"^\r?\n\r?\n", string.Empty)
            };
            lock (Cache)
                Cache[path] = finding;
            return finding;
        }
    }
}
