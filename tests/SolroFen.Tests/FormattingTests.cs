/*
 * Checks SqlFormattingService.Instance: formatting a string with options or with the selected
 * profile, the parser's error for text that does not parse, profiles set directly or loaded from
 * saved styles, lines kept between no-formatting markers, and the command that reformats the
 * active editor. The service and FormattingSettings are shared, so each test that changes profiles
 * or markers restores them in a finally block.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SolroFen.Features.Formatting;
using SolroFen.SqlFormatter;
using SolroFen.SqlFormatter.Exceptions;
using SolroFen.SqlFormatter.Options;
using SolroFen.UI.Tips;
using SsmsHost;
using Xunit;

namespace SolroFen.Tests
{
    [Collection("Host")]
    public class FormattingTests
    {
        /// <summary>
        /// One instance for every test; profiles and selection set on it carry over unless reset.
        /// </summary>
        private static readonly SqlFormattingService Service = SqlFormattingService.Instance;

        [Fact]
        public void FormattingFollowsTheOptionsAndKeepsTheTokensInOrder()
        {
            const string script = "select a,b   from t where x in (1,2)\n   if 1=1 begin\nselect 1\n  end";
            var options = FormatOptions.Default;
            options.Lists.Spaces = SpaceStyle.Space;

            // Line ends are turned into "\n" so the expected string can be written plainly.
            var formatted = Service.Format(options, script, 4).Replace("\r\n", "\n");

            // Keywords are upper-cased, the IN list gets spaces inside its parentheses from
            // SpaceStyle.Space, IF and BEGIN go on their own lines, and the block body is indented
            // by a tab.
            Assert.Equal("SELECT a,b FROM t WHERE x IN ( 1,2 )\nIF 1=1\nBEGIN\n\tSELECT 1\nEND", formatted);
            // Layout and case change, but the significant tokens stay the same and in the same
            // order.
            Assert.Equal(Tokens(script), Tokens(formatted));
        }

        [Fact]
        public void AScriptThatDoesNotParseGivesTheParsersMessage()
        {
            // The exception's message names the token the parser stopped at.
            var error = Assert.Throws<SqlParserException>(() => Service.Format("select * frm t where", 4));
            Assert.Contains("frm", error.Message);
        }

        [Fact]
        public void SwitchingTheProfileChangesTheResult()
        {
            var lower = new FormatStyle { Name = "Lower" };
            lower.Formatting.TextCase.KeywordsCase = TextCase.LowerCase;
            // A default FormatStyle upper-cases keywords; the second style lower-cases them.
            Service.Items = new[] { new FormatStyle { Name = "Upper" }, lower };
            try
            {
                Assert.Equal(new[] { "Upper", "Lower" }, Service.GetProfileNames());
                Service.SelectProfile("Upper");
                Assert.Equal("SELECT 1", Service.Format("Select 1", 4));
                Service.SelectProfile("Lower");
                Assert.Equal("Lower", Service.GetCurrentProfileName());
                Assert.Equal("select 1", Service.Format("Select 1", 4));
            }
            finally
            {
                // Back to a single default profile, with no profile chosen by name.
                Service.Items = new[] { new FormatStyle() };
                Service.SelectProfile(null);
            }
        }

        [Fact]
        public void AStyleSavedInTheRepositoryIsAProfileOnceTheStylesPageSaves()
        {
            var style = new PersistFormatStyle { Name = "Saved lower" };
            style.Formatting.TextCase.KeywordsCase = TextCase.LowerCase;
            var added = new PersistFormatStyle { Name = "Added" };
            // Saving to the repository alone makes no profile; the styles page's Save below loads
            // it into the service.
            new FormatStylesRepository().SaveItems(new[] { style });
            try
            {
                var editor = new ItemsEditor(new Settings.SettingsPagesHost());
                editor.Save();
                Assert.Contains("Saved lower", Service.GetProfileNames());
                Service.SelectProfile("Saved lower");
                Assert.Equal("select 1", Service.Format("Select 1", 4));

                // A style added and saved, then removed and saved again on the same page, leaves the folder.
                var styles = (BindingSource)typeof(ItemsEditor).GetField("_bindingSource", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
                styles.Add(added);
                editor.Save();
                styles.Remove(added);
                editor.Save();
                Assert.DoesNotContain("Added", new FormatStylesRepository().LoadItems().Select(it => it.Name));
            }
            finally
            {
                // Deletes both styles whether or not the test reached them.
                new FormatStylesRepository().DeleteItems(new[] { style, added });
                Service.Items = null;
                Service.SelectProfile(null);
            }
        }

        [Fact]
        public void LinesBetweenTheNoFormattingMarkersStayAsWritten()
        {
            var settings = SolroFenSettings.Instance.FormattingSettings;
            settings.NoFormattingBegins = new[] { "--noformat" };
            settings.NoFormattingEnds = new[] { "--format" };
            try
            {
                // Text between the markers is left as typed; the lines around them are formatted.
                Assert.Equal("SELECT 1\n--noformat\nselect   2\n--format\nSELECT 3",
                    Service.Format(FormatOptions.Default, "select 1\n--noformat\nselect   2\n--format\nselect 3", 4).Replace("\r\n", "\n"));
            }
            finally
            {
                // Both marker lists are set to empty, so formatting elsewhere keeps every line.
                settings.NoFormattingBegins = settings.NoFormattingEnds = new string[0];
            }
        }

        [Fact]
        public void SqlFormattingFormatsTheEditorAndLeavesSqlThatDoesNotParse()
        {
            var bad = Path.Combine(Path.GetTempPath(), "format-bad.sql");
            var good = Path.Combine(Path.GetTempPath(), "format-good.sql");
            File.WriteAllText(bad, "select * frm t where");
            File.WriteAllText(good, "select a from t;select b\nfrom u\n--noformat\n-- note  \nselect   2\n--format");
            // Opens both files; the last one opened, format-good.sql, is the active editor.
            var host = SharedHost.Open(new[] { bad, good });
            var settings = SolroFenSettings.Instance.FormattingSettings;
            settings.NoFormattingBegins = new[] { "--noformat" };
            settings.NoFormattingEnds = new[] { "--format" };
            try
            {
                Service.Format();
                // Statements are split at ";" and FROM is indented; between the markers the
                // comment loses its trailing spaces while "select   2" keeps its own.
                Assert.Equal("SELECT a FROM t;\nSELECT b\n\tFROM u\n--noformat\n-- note\nselect   2\n--format", host.ActiveEditor.Buffer.Text);

                // Editors[0] is format-bad.sql.
                host.Activate(host.Editors[0]);
                Service.Format();
                Assert.Equal("select * frm t where", host.ActiveEditor.Buffer.Text);
                // The unparsable text is left unchanged and a tip reports the parsing error.
                Assert.Contains(Application.OpenForms.OfType<TipWindow>(), it => it.Tip.Text.Contains("Parsing error"));
            }
            finally
            {
                settings.NoFormattingBegins = settings.NoFormattingEnds = new string[0];
                // Closes both files so the other tests start from the fixture's own host.
                SharedHost.CloseAll();
            }
        }

        private static string[] Tokens(string script)
        {
            // Only significant tokens, lower-cased, so the comparison ignores whitespace and
            // keyword case.
            return new SqlParser().Parse(script).Tokens.Where(it => it.IsSignificant).Select(it => it.Text.ToLower()).ToArray();
        }
    }
}
