using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolroFen.Features.Regions;
using SolroFen.Settings;
using SolroFen.Ssms.Editor.Regions;
using Xunit;
using static SolroFen.Tests.SharedHost;

namespace SolroFen.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void OptionsPageChangeIsSavedAndReachesTheRunningService()
        {
            ChangeRegionsPage(SharedHost.Open());
        }

        // Kept apart so that RegionsService is first touched once the host runs.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void ChangeRegionsPage(SsmsHost.Host host)
        {
            var regions = SolroFenSettings.Instance.RegionsSettings;
            var marker = regions.StartMarker;
            var auto = !RegionsService.Instance.AutoRegionsOnDocumentOpened;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                var editor = Application.OpenForms.OfType<SettingsEditor>().FirstOrDefault();
                if (editor == null)
                    return;
                // The user opens the pages tab and picks the Regions page in its tree.
                var pages = All(editor).OfType<SettingsPagesHost>().Single();
                All(editor).OfType<TabControl>().First().SelectedTab = (TabPage)pages.Parent;
                var tree = pages.Controls.OfType<TreeView>().Single();
                tree.SelectedNode = Nodes(tree.Nodes).Single(it => (Type)it.Tag == typeof(Features.Regions.SettingsEditor));
                var page = All(editor).OfType<Features.Regions.SettingsEditor>().Single();
                timer.Stop();
                All(page).OfType<TextBox>().First().Text = "--#region";
                All(page).OfType<CheckBox>().Single(it => it.Name == "chkAutoParseOnOpen").Checked = auto;
                ((Button)typeof(SettingsEditor).GetField("buttonOk", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor)).PerformClick();
            };
            timer.Start();

            host.ExecuteCommand("Options", null);

            // ServicesManager updates the services on SettingsChanged.
            Assert.Equal(auto, RegionsService.Instance.AutoRegionsOnDocumentOpened);
            Assert.Equal("--#region", SolroFenSettings.Fabricate(SolroFenSettings.DefaultSettingsPath).RegionsSettings.StartMarker);

            regions.StartMarker = marker;
            regions.AutoRegionsOnDocumentOpened = !auto;
            SolroFenSettings.Instance.Save();
            RegionsService.Instance.Update();
        }

        [Fact]
        public void UnreadableFileFallsBackToDefaultsAndSavedFileReadsBack()
        {
            var path = Path.Combine(Path.GetTempPath(), "settings-test.xml");
            File.WriteAllText(path, "<not settings");
            var fallback = SolroFenSettings.Fabricate(path);
            Assert.Equal(new RegionsSettings().StartMarker, fallback.RegionsSettings.StartMarker);
            Assert.NotEmpty(fallback.AutoReplacements);

            fallback.RegionsSettings.EndMarker = "--#end";
            fallback.Save(path);
            Assert.Equal("--#end", SolroFenSettings.Fabricate(path).RegionsSettings.EndMarker);
        }

        private static System.Collections.Generic.IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(it => new[] { it }.Concat(Nodes(it.Nodes)));
        }
    }
}
