using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using SolroFen.Commands.Specialized;
using SolroFen.Features.AutoReplacements;
using SolroFen.Features.MatchingTokensNavigation;
using SolroFen.Services.Parsing;
using SolroFen.Ssms.Editor.Regions;
using SsmsHost;
using Xunit;
using static SolroFen.Tests.SharedHost;

namespace SolroFen.Tests
{
    /// <summary>One host for the editor tests: the add-in's services listen to the events of the host they first meet.</summary>
    public sealed class EditorHost : IDisposable
    {
        public Host Host { get; } = SharedHost.Open();

        /// <summary>Opens the script with the caret (or selection) where the text has '|' (two for a selection).</summary>
        public QueryEditor Open(string name, string marked)
        {
            var text = marked.Replace("|", "");
            var path = Path.Combine(Path.GetTempPath(), name);
            File.WriteAllText(path, text);
            var editor = Host.OpenDocument(path);
            var first = marked.IndexOf('|');
            var last = marked.LastIndexOf('|');
            editor.UserEdit(text, first, first == last ? first : last - 1);
            return editor;
        }

        public void Dispose() => SharedHost.CloseAll();
    }

    public class EditorTextToolsTests : IClassFixture<EditorHost>
    {
        private readonly EditorHost _h;

        public EditorTextToolsTests(EditorHost h)
        {
            _h = h;
        }

        private static int Caret(QueryEditor e) => e.Buffer.Active;

        [Fact]
        public void ToggleCommentWrapsAndUnwrapsTheSelection()
        {
            var e = _h.Open("toggle.sql", "|SELECT 1|\nSELECT 2");
            Assert.True(SelectionToggleCommentCommand.IsEnabled());
            new SelectionToggleCommentCommand().Execute();
            Assert.Equal("/*SELECT 1*/\nSELECT 2", e.Buffer.Text);
            new SelectionToggleCommentCommand().Execute();
            Assert.Equal("SELECT 1\nSELECT 2", e.Buffer.Text);
        }

        [Fact]
        public void RegionsAreOutlinedOnlyPastTheLicenceCheckCreatedAroundTheSelectionAndFoundAgainByReparse()
        {
            SolroFenSettings.Instance.RegionsSettings = new Features.Regions.RegionsSettings();
            RegionsService.Instance.Update();
            var e = _h.Open("regions.sql", "#region Setup\nDECLARE @a int\n#endregion\n|SELECT 1\nSELECT 2|\n");
            // With the trial over, opening outlines nothing; past the licence check it outlines as the command does.
            Assert.Empty(e.Buffer.Outlines);
            RegionsService.ReCreateRegions();
            Assert.Equal(new[] { "\nDECLARE @a int\n#endregion" }, e.Buffer.Outlines.Select(o => o.Text));

            Assert.True(RegionsService.RegionsAvailable());
            RegionsService.CreateRegion("Totals");
            Assert.Equal("#region Setup\nDECLARE @a int\n#endregion\n#region Totals\nSELECT 1\nSELECT 2\n#endregion Totals\n", e.Buffer.Text);
            RegionsService.ReCreateRegions();
            Assert.Equal(new[] { "\nDECLARE @a int\n#endregion", "\nSELECT 1\nSELECT 2\n#endregion Totals" }, e.Buffer.Outlines.Select(o => o.Text).OrderBy(t => t.Length));
            RegionsService.ExpandAllRegions();
            Assert.All(e.Buffer.Outlines, o => Assert.False(o.Collapsed));
            RegionsService.CollapseAllRegions();
            Assert.All(e.Buffer.Outlines, o => Assert.True(o.Collapsed));
        }

        [Fact]
        public void TheStatementAroundTheCaretIsSelected()
        {
            var e = _h.Open("statements.sql", "SELECT 1;\nUPDATE t\n   SET a = ';' -- x;\n WHERE |b = 2;\nDELETE FROM t;");
            Assert.True(CurrentStatementRecognizer.IsEnabled());
            CurrentStatementRecognizer.SelectCurrentStatement();
            Assert.Equal("UPDATE t\n   SET a = ';' -- x;\n WHERE b = 2;", e.TextDocument.Selection.Text);
            CurrentStatementRecognizer.Execute();
            Assert.Equal("Current statement: lines 2-4", _h.Host.Dte.StatusBar.Text);
        }

        [Theory]
        [InlineData("SELECT 1\n\nSEL|ECT 2\nGO\nSELECT 3", "SELECT 2")]
        [InlineData("SELECT 1\nGO -- next\nSEL|ECT 2", "SELECT 2")]
        [InlineData("SELECT '\n\n|x'\nSELECT 2", "SELECT '\n\nx'\nSELECT 2")]
        [InlineData("SELECT 1;|  \n", "SELECT 1;")]
        [InlineData("SELECT 1\n  |  \nSELECT 2", null)]
        public void StatementBoundariesAreSemicolonsBlankAndGoLines(string marked, string statement)
        {
            var text = marked.Replace("|", "");
            int start, end;
            var found = CurrentStatementRecognizer.FindStatement(text, marked.IndexOf('|'), out start, out end);
            Assert.Equal(statement, found ? text.Substring(start, end - start) : null);
        }

        [Fact]
        public void ATypedTokenFollowedBySpaceBecomesItsSnippet()
        {
            // The list the Options "Auto Replacements" tab edits: the defaults and a rule of the user's.
            SolroFenSettings.Instance.AutoReplacements = AutoReplacementDef.GetDefaults().Append(new AutoReplacementDef { Token = "sf", Replacement = "SELECT * FROM #" }).ToArray();
            var e = _h.Open("replace.sql", "sf|");
            ListenAutoReplacements();
            e.UserEdit("sf ", 3, 3);
            Assert.Equal("SELECT * FROM ", e.Buffer.Text);
            e.UserEdit("SELECT * FROM ..", 16, 16);
            Assert.Equal("SELECT * FROM ..", e.Buffer.Text);
            e.UserEdit("SELECT * FROM .. ", 17, 17);
            Assert.Equal("SELECT * FROM dbo.", e.Buffer.Text);
            Assert.Equal(18, Caret(e));
            e.UserEdit("SELECT * FROM dbo.\nalter", 24, 24);
            e.UserEdit("SELECT * FROM dbo.\nalter\n", 25, 25);
            Assert.Equal("SELECT * FROM dbo.\nCREATE\n", e.Buffer.Text);

            // Saved options run the services the start launched: with the trial over, nothing is replaced.
            SettingsChanged();
            e.UserEdit("SELECT * FROM dbo.\nCREATE\n..", 28, 28);
            e.UserEdit("SELECT * FROM dbo.\nCREATE\n.. ", 29, 29);
            Assert.Equal("SELECT * FROM dbo.\nCREATE\n.. ", e.Buffer.Text);
            SolroFenSettings.Instance.AutoReplacements = AutoReplacementDef.GetDefaults().ToArray();
        }

        [Fact]
        public void MatchingTokenCommandSearchesTheActiveDocument()
        {
            var e = _h.Open("blocks.sql", "BEGIN\n  IF 1 = 1\n  |BEGIN\n    SELECT 1\n  END\nEND");
            Assert.True(MatchingTokenCommand.IsEnabled());
            // The keywords the scanner pairs are hidden strings (placeholders in DbObjectScanner), so it
            // recognises no BEGIN or END: the caret stays and the command tips that no match was found.
            new MatchingTokenCommand(JumpDirection.AutoDetect).Execute();
            Assert.Equal(e.Buffer.Text.IndexOf("BEGIN\n    "), Caret(e));
        }

        // Kept apart so that the service, which listens to the host's key presses, is first touched after the host started.
        // Listen is the work past the licence check that Update makes.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ListenAutoReplacements() => AutoReplacementsService.Instance.Listen();
    }
}
