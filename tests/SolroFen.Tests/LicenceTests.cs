/*
 * Checks the licence controller's trial messages and feature gating, the refusal of malformed
 * activation keys, and that a gated command does nothing once the trial is over. Trial creates
 * separate controllers by reflection, so their elapsed days can be set without touching
 * LicenseController.Instance. The About form and the gated command both read
 * LicenseController.Instance. Find looks a control up by name anywhere in a form's control tree
 * and requires exactly one match.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolroFen.Common.Exceptions;
using SolroFen.Common.Features;
using SolroFen.Common.Services.Licensing;
using SolroFen.Core.Exceptions;
using SolroFen.Data.Tips;
using SolroFen.Security;
using SolroFen.Settings;
using SolroFen.Stubs.Licensing;
using SolroFen.UI;
using SolroFen.UI.Tips;
using SsmsHost;
using Xunit;
using static SolroFen.Tests.SharedHost;

namespace SolroFen.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void StateMessageTellsTheTrialDaysLeftOrItsEnd()
        {
            // Worked numbers: a trial begun 10 days ago leaves 20 days, and one begun 30 days ago
            // has ended, so these messages imply a 30-day trial. The expired controller also
            // denies GridScripting.
            Assert.Equal("Trial version: boosters will work on for 20 days", Trial(10).GetCurrentStateMessage());
            Assert.True(Trial(10).IsAuthorized(Feature.GridScripting));
            Assert.Equal("Trial expired: boosters are locked", Trial(30).GetCurrentStateMessage());
            Assert.False(Trial(30).IsAuthorized(Feature.GridScripting));

            // The About form shows the singleton's state message and this machine's hardware key
            // text.
            using (var about = new AboutForm())
            {
                Assert.Equal(LicenseController.Instance.GetCurrentStateMessage(), Find<Label>(about, "statusValueLabel").Text);
                Assert.Equal(HardwareKey2015.Generate().ToString(), Find<TextBox>(about, "keyTextBox").Text);
            }
        }

        [Fact]
        public void MalformedKeysAreRefusedAndNothingIsSaved()
        {
            using (var activation = new ActivationForm())
            {
                activation.Show();
                Find<TextBox>(activation, "keyTextBox").Text = "not a key";
                // The click is expected to raise exactly one message box, which the helper closes
                // so the test does not block.
                Assert.Equal(1, ClosingMessageBoxes(Find<Button>(activation, "activateButton").PerformClick));
            }
            using (var about = new AboutForm())
            {
                about.Show();
                // The About form takes a key wrapped in an ActivationKey element; the wrapped text
                // is malformed, so the form reports the internal-error message.
                Find<TextBox>(about, "actionTextBox6").Text = "<ActivationKey>not a key</ActivationKey>";
                Assert.Equal(1, ClosingMessageBoxes(Find<Button>(about, "actionButton6").PerformClick));
                Assert.Equal(ExceptionMessages.OptionsDlgInternalError, Find<Label>(about, "messageLabel").Text);
            }

            // After both refusals, neither the controller nor the settings store holds any
            // activation info or key.
            Assert.Null(LicenseController.Instance.ActivationInfo);
            Assert.Null(AppSettings.Instance.Take<string>("ActivationInfo"));
            Assert.Null(AppSettings.Instance.Take<string>("ActivationKey"));
        }

        [Fact]
        public void GatedCommandShowsTheLockedTipAndDoesNotRunOnceTheTrialIsOver()
        {
            var script = Path.Combine(Path.GetTempPath(), "locked.sql");
            File.WriteAllText(script, "select a from t");
            var host = SharedHost.Open(script);
            // The build's version dates the trial long past.
            Assert.Equal(0, LicenseController.Instance.DaysRemains);

            // Once the trial is over, the formatting command leaves the buffer as it was and
            // raises an error tip instead.
            host.ExecuteCommand("SQLFormatting", null);

            Assert.Equal("select a from t", host.ActiveEditor.Buffer.Text);
            Assert.Contains(Application.OpenForms.OfType<TipWindow>(), it => it.Tip.Text == "#8554" && it.Tip.Kind == TipKind.Error);
            SharedHost.CloseAll();
        }

        // A controller of its own whose trial began the given days ago; the add-in's own controller keeps what its
        // stores hold.
        private static LicenseController Trial(int daysAgo)
        {
            // Passing true lets Activator call the non-public parameterless constructor, giving an
            // instance separate from LicenseController.Instance.
            var controller = (LicenseController)Activator.CreateInstance(typeof(LicenseController), true);
            // Writes the private _lastRun field; the assertions above show the state message
            // counting days from it.
            typeof(LicenseController).GetField("_lastRun", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(controller, DateTime.Today.AddDays(-daysAgo));
            return controller;
        }

        /// <summary>
        /// Controls.Find with true searches all child controls; Single throws when the name is
        /// missing or repeated.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();
    }
}
