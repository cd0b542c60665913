using SolroFen.Settings;

namespace SolroFen.Services
{
    /// <summary>
    /// Whether the user agrees to send debug information with the add-in's online reports. Only
    /// the choice is kept, in AppSettings: nothing in this build sends reports.
    /// </summary>
    public static class OnlineCounter
    {
        private const string ReportDebugInfoKey = "ReportDebugInfo";

        public static bool IsReportDebugInfoEnabled(PluginApplication application)
        {
            return AppSettings.Instance.Take(ReportDebugInfoKey, false);
        }

        public static void ReportDebugInfo(PluginApplication application, bool enabled)
        {
            AppSettings.Instance.Put(ReportDebugInfoKey, enabled);
            AppSettings.Instance.Flush();
        }
    }
}
