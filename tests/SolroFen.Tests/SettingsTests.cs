using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolroFen.Commands.Specialized;
using SolroFen.Features.Regions;
using Xunit;

namespace SolroFen.Tests
{
    public class SettingsTests
    {
        [Fact]
        public void OptionsPageChangeIsSavedAndAnnounced()
        {
            var changed = false;
            Action onChanged = () => changed = true;
            SolroFenSettings.Instance.SettingsChanged += onChanged;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                var editor = Application.OpenForms.OfType<SettingsEditor>().FirstOrDefault();
                var page = editor == null ? null : All(editor).OfType<Features.Regions.SettingsEditor>().FirstOrDefault();
                if (page == null)
                    return;
                timer.Stop();
                All(page).OfType<TextBox>().First().Text = "--#region";
                ((Button)typeof(SettingsEditor).GetField("buttonOk", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor)).PerformClick();
            };
            timer.Start();

            new InvokeSettingsCommand(typeof(Features.Regions.SettingsEditor)).Execute();

            SolroFenSettings.Instance.SettingsChanged -= onChanged;
            Assert.True(changed);
            Assert.Equal("--#region", SolroFenSettings.Fabricate(SolroFenSettings.DefaultSettingsPath).RegionsSettings.StartMarker);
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

        private static System.Collections.Generic.IEnumerable<Control> All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(it => new[] { it }.Concat(All(it)));
        }
    }
}
