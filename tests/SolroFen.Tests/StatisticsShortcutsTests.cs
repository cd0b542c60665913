/*
 * Checks the feature-usage statistics window, the shortcut trace command, the assembly dump
 * command and the command views against the shared host. Each test reads its results from what the
 * commands produce: use counts from the statistics form's list, trace text from the active editor
 * or a "Shortcuts" form, and the dump from a file under local application data. Calls into the
 * add-in's static services sit in non-inlined helpers so those services are first touched after
 * the host starts. The finally blocks close the forms and editors the tests opened.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using SolroFen.Commands;
using SolroFen.Commands.Specialized;
using SolroFen.Features.Commands;
using SolroFen.Services.Statistics;
using SolroFen.Settings;
using SolroFen.Settings.Shortcuts;
using SolroFen.Statistics;
using SolroFen.Statistics.UI;
using SsmsHost;
using Xunit;
using Feature = SolroFen.Common.Features.Feature;

namespace SolroFen.Tests
{
    [Collection("Host")]
    public class StatisticsShortcutsTests
    {
        [Fact]
        public void StatisticsWindowShowsHowOftenEachFeatureWasUsed()
        {
            var host = SharedHost.Open();
            try
            {
                var before = UsedTimes("Quick Connection Switch");
                var searches = UsedTimes("Find in Results Grid");
                // Counts QuickConnectionSwitch twice, through the two feature enums, and
                // FindInResultsGrid once.
                CountTwoUses();
                Assert.Equal(before + 2, UsedTimes("Quick Connection Switch"));
                // A use counted under the earlier feature list's name shows under the current feature it describes.
                Assert.Equal(searches + 1, UsedTimes("Find in Results Grid"));
                // UsedTimes shows the statistics on every call, so a single form means repeated
                // calls reuse one window.
                Assert.Single(Application.OpenForms.OfType<FeaturesAssistantForm>());
            }
            finally
            {
                Application.OpenForms.OfType<FeaturesAssistantForm>().ToList().ForEach(f => f.Close());
                SharedHost.CloseAll();
            }
        }

        [Fact]
        public void ShortcutsTraceListsBoundCommandsAndMacroSlotShowsItsKeys()
        {
            var host = SharedHost.Open();
            try
            {
                // Commands the host keeps from earlier sessions: a macro slot bound to a key and
                // placed on the Tools menu, and a bound command that no bar shows.
                var macro = AddCommand(host, "Macro07", "Global::Ctrl+Shift+7");
                // Placing the macro on the Tools bar makes it visible, while Hidden stays on no
                // bar.
                macro.AddControl(host.Dte.CommandBars["Tools"].Com, 1);
                AddCommand(host, "Hidden", "Text Editor::Ctrl+K, Ctrl+H");

                // onlyText writes the trace into the active editor as name, tab, binding lines,
                // covering commands whether or not a bar shows them.
                Trace(false, true);
                var text = host.ActiveEditor.Buffer.Text;
                Assert.Contains("SolroFen.Connect.Macro07\tGlobal::Ctrl+Shift+7", text);
                Assert.Contains("SolroFen.Connect.Hidden\tText Editor::Ctrl+K, Ctrl+H", text);

                // Restricted to commands visible on a bar, only the macro remains. Its row reads
                // name, binding, and the bar path ending in the button text.
                Trace(true, false);
                var rows = Application.OpenForms.OfType<Form>().Single(f => f.Text == "Shortcuts")
                    .Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>().ToArray();
                var row = Assert.Single(rows);
                Assert.Equal(new[] { "SolroFen.Connect.Macro07", "Global::Ctrl+Shift+7", "MenuBar > Tools > Stats macro" },
                    row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(it => it.Text));

                CheckViews();
            }
            finally
            {
                Application.OpenForms.OfType<Form>().Where(f => f.Text == "Shortcuts").ToList().ForEach(f => f.Close());
                SharedHost.CloseAll();
            }
        }

        [Fact]
        public void AssemblyDumpListsEachLoadedAssemblyWithItsFile()
        {
            // Removes any earlier dump so the file read below is this run's.
            File.Delete(Path.Combine(LocalApplicationDataDirectory.Instance.Path, "dump"));
            // No program opens files on this machine: the dump is written before opening it fails.
            Record.Exception(() => new DumpAssembliesInfoCommand().Execute());

            var dump = File.ReadAllText(Path.Combine(LocalApplicationDataDirectory.Instance.Path, "dump"));
            var assembly = typeof(DumpAssembliesInfoCommand).Assembly;
            Assert.Contains(assembly.GetName().FullName + "\n" + assembly.Location + "\n", dump);
            // A blank line follows each assembly, the first one too.
            Assert.All(dump.Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries), it => Assert.Single(it.Split('\n'), line => line.Contains(", Version=")));
        }

        private static Cmd AddCommand(Host host, string name, string binding)
        {
            var guids = new object[0];
            var command = host.Dte.Commands.AddNamedCommand2((AddIn)host.AddIn.Com, name, "Stats macro", null, false, 0, ref guids,
                3, (int)vsCommandStyle.vsCommandStyleText, vsCommandControlType.vsCommandControlTypeButton);
            // Bindings take "Scope::Keys" strings, which the trace prints back verbatim.
            command.Bindings = new object[] { binding };
            return command;
        }

        // The add-in's static services are touched only after the host has started.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CountTwoUses()
        {
            FeatureCounters.Instance.Invoked(Feature.QuickConnectionSwitch);
            FeatureCounters.Instance.FeatureInvoked(Statistics.Feature.QuickConnectionSwitch);
            FeatureCounters.Instance.FeatureInvoked(Statistics.Feature.FindInResultsGrid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static int UsedTimes(string title)
        {
            StatisticsService.Instance.ShowStatistics();
            var list = Application.OpenForms.OfType<FeaturesAssistantForm>().Single().Controls.OfType<ListView>().Single();
            // SubItems[2] holds the use count for the feature's row. Single fails if the title is
            // missing or duplicated.
            return int.Parse(list.Items.Cast<ListViewItem>().Single(it => it.Text == title).SubItems[2].Text);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Trace(bool onlyVisibleInCommandBar, bool onlyText)
        {
            new TraceShortcutsCommand(onlyVisibleInCommandBar, onlyText).Execute();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CheckViews()
        {
            var slot = new MacroView(CommandId.Macro07, new ShortcutRegistration { Caption = "Stats" });
            // Macro07 was bound to Ctrl+Shift+7 above, so its view lists that binding, while
            // Macro08 has none.
            Assert.Equal(new[] { "Global::Ctrl+Shift+7" }, slot.Shortcuts);
            Assert.Equal("Stats", slot.Caption);
            Assert.Empty(new MacroView(CommandId.Macro08, new ShortcutRegistration()).Shortcuts);

            var views = CommandView.FabricateAll().ToArray();
            // The built views leave out every macro slot from Macro01 to Macro32.
            Assert.DoesNotContain(views, it => it.Id >= CommandId.Macro01 && it.Id <= CommandId.Macro32);
            Assert.Equal("Feature usage statistics", views.Single(it => it.Id == CommandId.FeaturesAssistant).Description);
            Assert.Equal("ConnectionsList", views.Single(it => it.Id == CommandId.ConnectionsList).Description);
            Assert.Equal(new[] { "Global", "Text Editor" }, Ssms.DteCommandContexts.Items);
        }
    }
}
