using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using EnvDTE;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.UI.Tips;
using SsmsHost;
using Xunit;

namespace SolroFen.Tests
{
    [Collection("Host")]
    public class StartTests
    {
        [Fact]
        public void AddInStartsInTheHostShowsATipAndShutsDown()
        {
            var script = Path.Combine(Path.GetTempPath(), "start-test.sql");
            File.WriteAllText(script, "SELECT 1;");

            var host = Host.Start(new[] { script }, show: true);

            var connect = Assert.IsType<Connect>(host.Connect);
            Assert.True(PluginApplication.Instance.IsInitialized);
            Assert.NotNull(SolroFenSettings.Instance);
            Assert.Same(connect, PluginApplication.Instance.Connect);
            Assert.Equal("SolroFen.Connect", ((AddIn)connect.SelectSingleObject(typeof(AddIn))).ProgID);
            Assert.Same(host.DTE2, Ssms.Dte.Instance);

            PlaceTip("Started");
            Assert.Contains(Application.OpenForms.OfType<TipWindow>(), it => it.Tip.Text == "Started");

            host.Shutdown();
            Assert.Null(Ssms.Dte.Instance);
        }

        // Kept apart so that the tips controller, which reads the host's main window once, is
        // first touched after the host has started.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PlaceTip(string text)
        {
            TipsController.Instance.PlaceTip(text, TipKind.Info, Tip.ShowForFiveSeconds);
        }
    }
}
