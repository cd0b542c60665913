/*
 * Records one script run (its text, source document, connection group, start and completion times,
 * result and items) and writes it to a plain-text log file. Flush builds the log in a
 * StringBuilder: a header with path, cluster title, start time, duration and result, then
 * optionally the XML-serialized items, then the batch text. ResolveFilePath fills placeholders in
 * the configured history path from the current clock and the connection group. Settings come from
 * the shared SolroFenSettings instance at each Flush call.
 */
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Globalization;

using System.IO;

using SolroFen.Connections;

using SolroFen.Settings;
using SolroFen.Utils;




namespace SolroFen.Features.ExecutionHistory
{
    public class ScriptExecutionInfo
    {
        string text;
        public string Text { get { return text; } set { text = value; } }
        string documentTitle;
        public string DocumentTitle { get { return documentTitle; } set { documentTitle = value; } }
        string documentPath;
        public string DocumentPath { get { return documentPath; } set { documentPath = value; } }
        UIConnectionGroupInfo connectionGroup;
        public UIConnectionGroupInfo ConnectionGroup { get { return connectionGroup; } set { connectionGroup = value; } }
        DateTime startTime;
        public DateTime StartTime { get { return startTime; } set { startTime = value; } }
        DateTime completionTime;
        public DateTime CompletionTime { get { return completionTime; } set { completionTime = value; } }
        string executionResult;
        public string ExecutionResult { get { return executionResult; } set { executionResult = value; } }
        List<ScriptItem> items;
        public List<ScriptItem> Items { get { return items; } set { items = value; } }

        /// <summary>
        /// Strings start empty rather than null, so Flush's Text.Length checks and the path test
        /// work on a fresh instance.
        /// </summary>
        public ScriptExecutionInfo()
        {
            DocumentTitle = String.Empty;
            DocumentPath = String.Empty;
            Text = String.Empty;
            ConnectionGroup = null;
            StartTime = DateTime.Now;
            // If CompletionTime keeps this default, the logged duration runs from StartTime to
            // DateTime.MaxValue.
            CompletionTime = DateTime.MaxValue;
            ExecutionResult = String.Empty;
            Items = new List<ScriptItem>();
        }

        public void Flush()
        {
            StringBuilder sb = new StringBuilder();

            //log scripting results
            sb.AppendLine("==Execution Info==");

            if (!String.IsNullOrEmpty(DocumentPath))
            {
                sb.AppendLine($"File Name: {DocumentPath}");
            }

            if (ConnectionGroup != null && ConnectionGroup.Any())
            {
                sb.AppendLine($"Cluster: {new ConnectionGroupPresenter(ConnectionGroup).Title}");
            }

            // "HH" is the 24-hour clock, so 09:00 and 21:00 are told apart.
            sb.AppendLine($"Started On (dd.mm.yyyy): {StartTime.ToString("dd.MM.yyyy HH:mm:ss")}");
            // Invariant culture keeps a dot as the separator, and "0.###" drops trailing zeros: a
            // span of 1.5 seconds prints "1.5", one of 90 seconds prints "90".
            sb.AppendLine($"Duration: {(CompletionTime - StartTime).TotalSeconds.ToString("0.###", CultureInfo.InvariantCulture)} sec");
            sb.AppendLine($"Execution Result: {ExecutionResult}");

            // Items are logged only when Text is strictly shorter than the limit, while the batch
            // step below keeps Text whole when its length equals the limit, so text exactly at the
            // limit is written in full but without items.
            if (SolroFenSettings.Instance.ExecutionHistoryDetailedLogging
                && (!SolroFenSettings.Instance.ExecutionHistoryFileMaxSizeSpecified || Text.Length < SolroFenSettings.Instance.ExecutionHistoryFileMaxSize))
            {
                sb.AppendLine();
                sb.AppendLine(XmlUtils.Serialize(Items));
            }

            sb.AppendLine("==Batch Code Start==");
            sb.AppendLine();

            // Text is cut to the first ExecutionHistoryFileMaxSize characters when the limit is
            // marked as specified, as in the check above. A negative limit would make Substring throw.
            sb.Append(!SolroFenSettings.Instance.ExecutionHistoryFileMaxSizeSpecified || Text.Length <= SolroFenSettings.Instance.ExecutionHistoryFileMaxSize ? Text : Text.Substring(0, SolroFenSettings.Instance.ExecutionHistoryFileMaxSize));

            //write to file
            string path = ResolveFilePath(SolroFenSettings.Instance.ExecutionHistoryPath);
            // The parent folder is created first so WriteAllText has somewhere to write;
            // WriteAllText replaces any file already at that path.
            Directory.GetParent(path).Create();
            File.WriteAllText(path, sb.ToString());
        }

        private string ResolveFilePath(string path)
        {
            DateTime now = DateTime.Now;
            // Variables are expanded before the placeholders, so a placeholder carried in a
            // variable's value is filled too.
            path = Environment.ExpandEnvironmentVariables(path);
            path = StringUtils.Replace(path, "{yyyy}", now.ToString("yyyy"));
            // {mm} is the month and {mi} the minutes, on a 24-hour clock: at 2:05:09 PM, {hh}
            // becomes 14, {mi} becomes 05 and {ss} becomes 09.
            path = StringUtils.Replace(path, "{mm}", now.ToString("MM"));
            path = StringUtils.Replace(path, "{dd}", now.ToString("dd"));
            path = StringUtils.Replace(path, "{hh}", now.ToString("HH"));
            path = StringUtils.Replace(path, "{mi}", now.ToString("mm"));
            path = StringUtils.Replace(path, "{ss}", now.ToString("ss"));

            // Aggregate without a seed throws on an empty sequence, so with no connections each
            // placeholder gets an empty string instead.
            bool hasConnections = ConnectionGroup != null && ConnectionGroup.Any();
                // Values are joined with underscores, so servers A and B give "A_B", and the
                // result goes through FileUtils.EncodeInvalidCharacters before insertion.
                string server = hasConnections ? ConnectionGroup.Select(it => new ConnectionPresenter(it).Server).Aggregate((result, it) => result + "_" + it) : String.Empty;
                path = StringUtils.Replace(path, "{servers}", FileUtils.EncodeInvalidCharacters(server));
                string database = hasConnections ? ConnectionGroup.Select(it => new ConnectionPresenter(it).Database).Aggregate((result, it) => result + "_" + it) : String.Empty;
                path = StringUtils.Replace(path, "{databases}", FileUtils.EncodeInvalidCharacters(database));
                string user = hasConnections ? ConnectionGroup.Select(it => new ConnectionPresenter(it).UserName).Aggregate((result, it) => result + "_" + it) : String.Empty;
                path = StringUtils.Replace(path, "{logins}", FileUtils.EncodeInvalidCharacters(user));

            return path;
        }
    }
}
