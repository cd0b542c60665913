/*
 * Records one script execution and writes it to a text log file. Callers fill the properties, set
 * CompletionTime and then call Flush. Flush builds a header with the connection, start time,
 * duration and messages, adds the serialized items when enabled, then the script text capped at a
 * configured size. The file path comes from settings, with environment variables and date
 * placeholders expanded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SolroFen.Utils;
using SolroFen.Settings;
using System.IO;

namespace SolroFen.Ssms.Editor.ExecutionHistory
{
  public class ScriptExecutionInfo
  {
    public string Text { get; set; }
    public string DocumentPath { get; set; }
    public string Connection { get; set; }
    public DateTime StartTime { get; set; }
    public DateTime CompletionTime { get; set; }
    public string ExecutionResult { get; set; }
    public List<ScriptItem> Items { get; set; }

    /// <summary>
    /// The defaults mean Flush can read Text.Length and serialize Items without null checks.
    /// StartTime is taken at construction.
    /// </summary>
    public ScriptExecutionInfo()
    {
      Text = string.Empty;
      DocumentPath = string.Empty;
      Connection = string.Empty;
      StartTime = DateTime.Now;
      // Flush derives the duration from this, so it must be set first. For example, 10:00:00 to
      // 10:00:02.5 prints "2.50 sec".
      CompletionTime = DateTime.MaxValue;
      Items = new List<ScriptItem>();
      ExecutionResult = string.Empty;
    }

    public void Flush()
    {
      StringBuilder sb = new StringBuilder();

      sb.AppendLine(@"------");

      if (String.IsNullOrEmpty(DocumentPath) == false)
      {
        sb.AppendLine(string.Concat(@"DocumentPath: ", DocumentPath));
      }

      sb.AppendLine(string.Concat(@"Connection: ", Connection));
      sb.AppendLine(string.Concat(@"StartTime: ", StartTime.ToString(@"yyyy.MM.dd HH:mm:ss.fffffff")));
      sb.AppendLine(string.Concat(@"Duration: ", (CompletionTime - StartTime).TotalSeconds.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), " sec"));
      sb.AppendLine(string.Concat(@"Messages: ", ExecutionResult));

      // The script must be strictly shorter than the maximum for the items to be written.
      if (SolroFenSettings.Instance.ExecutionHistoryDetailedLogging == true
        && SolroFenSettings.Instance.ExecutionHistoryFileMaxSizeSpecified == true
        && Text.Length < SolroFenSettings.Instance.ExecutionHistoryFileMaxSize)
      {
        sb.AppendLine();
        sb.AppendLine(XmlUtils.Serialize(Items));
      }

      sb.AppendLine(@"---=== Script ===---");
      sb.AppendLine();

      // A longer script is cut: with a maximum of 100 and 250 characters, only the first 100 are
      // written.
      if (Text.Length <= SolroFenSettings.Instance.ExecutionHistoryFileMaxSize)
      {
        sb.Append(Text);
      }
      else
      {
        sb.Append(Text.Substring(0, SolroFenSettings.Instance.ExecutionHistoryFileMaxSize));
      }

      // The path placeholders are filled from the flush time, not from StartTime.
      DateTime endTime = DateTime.Now;

      string logPath = SolroFenSettings.Instance.ExecutionHistoryPath;
      logPath = Environment.ExpandEnvironmentVariables(logPath);
      logPath = StringUtils.Replace(logPath, @"[[StartDate]]", endTime.ToString(@"yyyy.MM.dd"));
      logPath = StringUtils.Replace(logPath, @"[[StartTime]]", endTime.ToString(@"HH.mm.ss.fffffff"));
      logPath = StringUtils.Replace(logPath, @"[[Year]]", endTime.ToString(@"yyyy"));
      logPath = StringUtils.Replace(logPath, @"[[Month]]", endTime.ToString(@"MM"));
      logPath = StringUtils.Replace(logPath, @"[[Day]]", endTime.ToString(@"dd"));
      logPath = StringUtils.Replace(logPath, @"[[Hour]]", endTime.ToString(@"HH"));

      {
        // The parent folder is created first so that writing to a new dated path does not fail. An
        // existing file at that path is overwritten.
        var directory = Directory.GetParent(logPath);
        directory.Create();

        File.WriteAllText(logPath, sb.ToString());
      }
    }
  }
}
