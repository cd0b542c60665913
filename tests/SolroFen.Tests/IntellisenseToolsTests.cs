/*
 * Drives the columns organizer end to end. A script with two batches is written to a temp file and
 * opened in the shared host, and the editor gets a connection. The caret goes into the second
 * batch, and the organizer runs with a callback that reads the tables its dialog lists and then
 * accepts the dialog. The assertions check the listed tables, and check that only the second
 * batch's select list was rewritten. CloseAll sits in a finally block, so the host's documents are
 * closed even when an assertion fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Smo.RegSvrEnum;
using SolroFen.Features.Intellisense;
using SsmsHost;
using Xunit;
using static SolroFen.Tests.SharedHost;

namespace SolroFen.Tests
{
    /// <summary>
    /// Tests in the same xUnit collection never run in parallel with each other, so tests sharing
    /// the "Host" collection do not overlap on the shared host.
    /// </summary>
    [Collection("Host")]
    public class IntellisenseToolsTests
    {
        [Fact]
        public void ColumnsOrganizerRewritesTheSelectListOfTheQueryAtTheCaret()
        {
            var path = Path.Combine(Path.GetTempPath(), "organizer.sql");
            File.WriteAllText(path, "SELECT 1\nGO\nSELECT a ,  b.c AS x\nFROM t JOIN u b ON 1 = 1");
            var host = SharedHost.Open(new[] { path });
            try
            {
                var editor = host.OpenDocument(path);
                host.SetConnection(editor, new UIConnectionInfo { ServerName = "srv1", ServerType = new Guid("8c91a03d-f9b4-46c0-a305-b5dcc79ff907") });
                // Places the caret at offset 16 with an empty selection. "SELECT 1\nGO\n" takes 12
                // characters, so offset 16 falls inside the keyword SELECT of the second batch,
                // and that batch is the query organized.
                editor.UserEdit(editor.Buffer.Text, 16, 16);
                Organize(out var tables);
                Assert.Equal(new[] { "t", "u b" }, tables);
                // Expected result: the first batch is untouched, and the select list moves to its
                // own line after SELECT with its spacing normalized ("a ,  b.c" becomes "a, b.c").
                // CRLF is folded to LF so the comparison ignores line-ending style.
                Assert.Equal("SELECT 1\nGO\nSELECT\na, b.c AS x\nFROM t JOIN u b ON 1 = 1", editor.Buffer.Text.Replace("\r\n", "\n"));
            }
            finally
            {
                SharedHost.CloseAll();
            }
        }

        /// <summary>Runs the organizer and accepts its dialog as it opens, giving the tables it lists.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Organize(out string[] tables)
        {
            // Stays null until the callback has read the dialog; Until below waits on that.
            string[] seen = null;
            // The watcher is registered before the organizer is invoked, so it is in place when
            // the form appears.
            WhenOpen(() => Application.OpenForms.OfType<ColumnsOrganizerForm>().FirstOrDefault(), form =>
            {
                // Picks the grid whose BindingSource holds a List<TableModel>, the table list, out
                // of every control in the form's tree.
                var grid = All(form).OfType<DataGridView>().First(it => ((BindingSource)it.DataSource).DataSource is System.Collections.Generic.List<TableModel>);
                seen = ((BindingSource)grid.DataSource).List.Cast<TableModel>().Select(it => it.Text).ToArray();
                // Setting DialogResult on a modally shown form closes it with that result.
                form.DialogResult = DialogResult.OK;
            });
            Assert.True(IntellisenseService.ColumnsOrganizerAvailable());
            IntellisenseService.InvokeColumnsOrganizer();
            Until(() => seen != null);
            // Pumps the message loop a few more rounds so that work queued after the dialog closes
            // runs before the caller reads the buffer.
            for (var i = 0; i < 10; i++)
                Application.DoEvents();
            tables = seen;
        }
    }
}
