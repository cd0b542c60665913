/*
 * Starts the add-in inside the shared host and checks its start-up wiring, the commands it puts on
 * the host's command bars, and a separate host process that runs a script and exits. The first two
 * tests reuse SharedHost.Open and inspect static singletons. The third launches the host assembly
 * under mono with a File.Exit command, then checks the files that shutdown left behind. PlaceTip
 * is kept out of line so the tips controller is first reached after the host has started.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using EnvDTE;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Features.RecentSessions;
using SolroFen.Settings;
using SolroFen.Statistics.UI;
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

            var host = SharedHost.Open(script);

            // The host's Connect object must be the add-in's, and the same instance the plugin
            // application holds.
            var connect = Assert.IsType<Connect>(host.Connect);
            Assert.True(PluginApplication.Instance.IsInitialized);
            Assert.NotNull(SolroFenSettings.Instance);
            Assert.Same(connect, PluginApplication.Instance.Connect);
            Assert.Equal("SolroFen.Connect", ((AddIn)connect.SelectSingleObject(typeof(AddIn))).ProgID);
            Assert.Same(host.DTE2, Ssms.Dte.Instance);

            PlaceTip("Started");
            Assert.Contains(Application.OpenForms.OfType<TipWindow>(), it => it.Tip.Text == "Started");
            Assert.Equal("start-test.sql", host.ActiveEditor.Name);
        }

        [Fact]
        public void FactoryPutsItsCommandsInTheHostsBarsAndExecReachesTheirService()
        {
            var script = Path.Combine(Path.GetTempPath(), "factory-test.sql");
            File.WriteAllText(script, "SELECT 2;");
            var host = SharedHost.Open(script);

            var commands = host.Dte.Commands.All.Where(it => it.AddIn != null).ToList();
            // Strips the ProgID and its dot from each command name. For example, "P.About" with
            // ProgID "P" gives "About".
            Assert.Equal(new[] { "ScriptObject", "About" }, new[] { commands.First(), commands.Last() }.Select(it => it.Name.Substring(Host.ProgID.Length + 1)));
            Assert.Contains(host.Dte.CommandBars["Script"].Controls.All, it => it.Command == host.FindCommand("ToggleComment"));
            Assert.Contains(host.Dte.CommandBars["Results"].Controls.All, it => it.Command == host.FindCommand("GridSearch"));

            // Statistics (no licensed feature) opens the features assistant through StatisticsService.
            host.ExecuteCommand("Statistics", null);
            var form = Assert.Single(Application.OpenForms.OfType<FeaturesAssistantForm>());
            form.Close();
        }

        [Fact]
        public void HostStartedWithAScriptShutsTheAddInDownWhenItExits()
        {
            var script = Path.Combine(Path.GetTempPath(), "exit-test.sql");
            File.WriteAllText(script, "SELECT 1;");
            var settings = Path.Combine(LocalApplicationDataDirectory.Instance.Path, "AppSettings.xml");
            // Deleting both files means that finding the settings file afterwards proves this run
            // wrote it, and no old recent session can match the script.
            File.Delete(settings);
            File.Delete(Path.Combine(LocalApplicationDataDirectory.Instance.Path, "RecentSessions.xml"));
            var info = new ProcessStartInfo("mono", "\"" + typeof(Host).Assembly.Location + "\" -command File.Exit \"" + script + "\"")
            {
                UseShellExecute = false, RedirectStandardError = true
            };

            using (var process = System.Diagnostics.Process.Start(info))
            {
                // Standard error is read to the end before waiting, so a full pipe cannot stall
                // the child process. The text becomes the failure message.
                var errors = process.StandardError.ReadToEnd();
                Assert.True(process.WaitForExit(60000));
                Assert.True(process.ExitCode == 0, errors);
                Assert.DoesNotContain("threw", errors);
            }
            // OnBeginShutdown flushed the application settings; with the trial over it kept no recent session.
            Assert.True(File.Exists(settings));
            // Created through its non-public constructor, so this is a fresh instance that loads
            // recent sessions again rather than the running singleton.
            var restarted = (RecentSessionsService)Activator.CreateInstance(typeof(RecentSessionsService), true);
            Assert.DoesNotContain(restarted.GetItems(), it => it.Files.Any(f => f.Path == script));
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
