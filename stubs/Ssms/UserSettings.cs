// Stand-in for SSMS's Microsoft.SqlServer.Management.UserSettings: the two SSMS options the add-in reads.
using System.Drawing;

namespace Microsoft.SqlServer.Management.UserSettings
{
    public static class Settings<T> where T : new()
    {
        public static T Current { get; set; } = new T();
    }

    public class SqlStudio
    {
        public SsmsSettings SSMS { get; } = new SsmsSettings();
    }

    public class SsmsSettings
    {
        public CommandOptionsSettings CommandOptions { get; } = new CommandOptionsSettings();

        public EditorContextSettings EditorContextSettings { get; } = new EditorContextSettings();
    }

    public class CommandOptionsSettings
    {
        public int EditTopNRows { get; set; } = 200;
    }

    public class EditorContextSettings
    {
        public Color SingleServerStatusBarColor { get; set; } = Color.Khaki;
    }
}
