/*
 * Renders result-grid data as text by running it through a nested set of user templates, one run
 * at a time in the background. A public Do call fills the static template fields from a
 * GridScripterTemplate, then walks each document, block, row and column in turn, writing plain
 * text and expanded placeholders to an IGridScriptingWriter. Cell values go through
 * GetDisplayValue, which picks a per-type formatter, and then FormatValue, which truncates and
 * encodes them. The static fields are shared by every helper, so they are only valid between the
 * start of the background work and its completion callback, which clears them. Abort sets a flag
 * that the row loop checks, cancelling the run.
 */
using System;
using System.Linq;
using System.IO;
using System.Text;
using System.Globalization;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Types;
using NLog;
using SolroFen.Diagnostics;
using SolroFen.Features.Common;
using SolroFen.Features.GridScripting.Templating;
using SolroFen.Features.GridScripting.Writers;
using SolroFen.Logging;
using SolroFen.Ssms;
using SolroFen.Ssms.Editor;
using SolroFen.Utils.Extensions;
using SolroFen.Threading;
using Template = SolroFen.Features.GridScripting.Templating.Template;

namespace SolroFen.Features.GridScripting
{
    /// <summary>
    /// Holds all of its state in static fields, so only one scripting run can be active; InProgress
    /// guards against a second one starting.
    /// </summary>
    public static class GridScriptingWorker
    {
        /// <summary>
        /// Logs only the unexpected exceptions that are turned into the generic failure message in
        /// Do.
        /// </summary>
        static readonly Logger Logger = AddinLogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set on the calling thread before the background work starts and cleared in the
        /// completion callback, so a Do call made in between is ignored without running any
        /// callback.
        /// </summary>
        public static bool InProgress { get; private set; }
        /// <summary>
        /// Percentage from 0 to 100, updated after each scripted row and forced to 100 when the run
        /// completes, whatever the outcome.
        /// </summary>
        public static int Progress { get; private set; }
        /// <summary>
        /// Read by ScriptRow before each row; reset to false in the completion callback so the next
        /// run is not cancelled at once.
        /// </summary>
        public static bool AbortPending { get; private set; }

        /// <summary>
        /// The template and the parsed sub-templates below are built at the start of a run and set
        /// back to null when it completes; the helpers assume they are set.
        /// </summary>
        static GridScripterTemplate template;
        static Template documentTemplate;
        static Template blockTemplate;
        static PlainText blockSeparatorTemplate;
        static Template rowHeaderTemplate;
        static Template rowTemplate;
        static PlainText rowSeparatorTemplate;
        static Template valueHeaderTemplate;
        static PlainText headerSeparatorTemplate;
        static Template valueTemplate;
        static PlainText valueSeparatorTemplate;
        static PlainText valuesSeparatorTemplate;
        static Template valueStringTemplate;
        static Template valueNStringTemplate;
        static Template valueIntegerTemplate;
        static Template valueDoubleTemplate;
        static Template valueCurrencyTemplate;
        static Template valueDateTimeTemplate;
        static Template valueDateTemplate;
        static Template valueTimeTemplate;
        static Template valueBooleanTemplate;
        static Template valueGuidTemplate;
        static Template valueBinaryTemplate;
        static Template valueXmlTemplate;
        static Template valueSpatialTemplate;
        /// <summary>
        /// Invariant culture when the template asks for it, otherwise the current culture; used for
        /// every number, date and index written.
        /// </summary>
        static CultureInfo cultureInfo;

        /// <summary>
        /// Sum of the rows of all blocks, across every document, so Progress covers the whole run
        /// and not one document.
        /// </summary>
        static long totalRows;
        /// <summary>
        /// Count of rows written so far in this run; reset to zero at the start of each run.
        /// </summary>
        static long scriptedRows;
        
        /// <summary>
        /// Convenience overload that reports each document through a single callback: success
        /// passes a null exception, failure passes the caught one.
        /// </summary>
        public static void Do(
            GridScripterTemplate template, 
            Parameter[] parameters, 
            GridDataScope scope, 
            ScriptingGranularity granularity,
            Func<GridScriptingDocument, IGridScriptingWriter> queryWriter,
            Action<IGridScriptingWriter, Exception> onDocumentComplete, 
            Action<Exception> onComplete)
        {
            // The first lambda adapts the one-argument success callback to the two-argument
            // callback; the lambda's parameter is the writer.
            Do(template, parameters, scope, granularity, queryWriter, document => onDocumentComplete(document, null), onDocumentComplete, onComplete);
        }

        /// <summary>
        /// Takes the grid blocks from the active editor's result grids instead of from the caller.
        /// </summary>
        public static void Do(
            GridScripterTemplate template, 
            Parameter[] parameters, 
            GridDataScope scope, 
            ScriptingGranularity granularity,
            Func<GridScriptingDocument, IGridScriptingWriter> queryWriter,
            Action<IGridScriptingWriter> onSuccess, 
            Action<IGridScriptingWriter, Exception> onFailure, 
            Action<Exception> onComplete)
        {
            // Snapshots the grids on the calling thread, before the background work starts, so
            // later scripting reads this snapshot.
            var gridsSnapshot = EditorObject.CreateFrom(ShellUtilities.GetCurrentDocumentFrame()).MakeGridsSnapshot();
            // ToArray materialises the blocks here, so the background work gets a fixed set and
            // totalRows can be summed from it.
            Do(template, parameters, GridBlock.GetBlocks(gridsSnapshot, scope).ToArray(), granularity, queryWriter, onSuccess, onFailure, onComplete);
        }

        /// <summary>
        /// Core entry point: if no run is active, starts one in the background and returns at once;
        /// results arrive only through the callbacks.
        /// </summary>
        public static void Do(
            GridScripterTemplate template,
            Parameter[] parameters,
            GridBlock[] blocks,
            ScriptingGranularity granularity,
            Func<GridScriptingDocument, IGridScriptingWriter> queryWriter,
            Action<IGridScriptingWriter> onSuccess,
            Action<IGridScriptingWriter, Exception> onFailure,
            Action<Exception> onComplete)
        {
            // A call made while a run is active does nothing at all, not even onComplete.
            if (!InProgress)
            {
                // Set before RunAsync so that a second call made immediately afterwards is already
                // rejected.
                InProgress = true;
                Progress = 0;

                // The first lambda does the work; the second receives its exception and always
                // clears the shared state before calling onComplete.
                AsyncWorker.RunAsync(
                    () =>
                    {
                        try
                        {
                            PerformanceMeasuringService.StartMeasuring("ScriptingGridResult");

                            // Example: two blocks of 150 and 50 rows give totalRows 200, whatever
                            // granularity splits them into documents.
                            totalRows = blocks.Select(it => it.Rows).Sum();
                            scriptedRows = 0;

                            GridScriptingWorker.template = template;
                            // Each Template is built from text and an array of placeholder names;
                            // the helpers switch on Placeholder.Index in the order of that array.
                            // Parameter.Apply substitutes the user parameters into the structural
                            // templates only, not into the formatter patterns.
                            documentTemplate = new Template(Parameter.Apply(parameters, template.Document), new[] {"[%" + ScriptingDocumentTemplateContext.BlockSeparator + "%]"});
                            blockSeparatorTemplate = new PlainText(template.SelectionsSeparator);
                            // Index 0 is the 1-based block number, 1 the column header list and 2
                            // the row list, as read by ScriptBlock.
                            blockTemplate = new Template(Parameter.Apply(parameters, template.Selection), new[] {"[%" + ScriptingDocumentTemplateContext.SelectionInfo + "%]", "[%" + ScriptingDocumentTemplateContext.RowHeader + "%]", "[%" + ScriptingDocumentTemplateContext.RowEntries + "%]"});
                            headerSeparatorTemplate = new PlainText(template.HeadersSeparator);
                            rowHeaderTemplate = new Template(Parameter.Apply(parameters, template.Header), new[] {"[%" + ScriptingDocumentTemplateContext.ColumnName + "%]", "[%" + ScriptingDocumentTemplateContext.ColumnType + "%]"});
                            rowSeparatorTemplate = new PlainText(template.RowsSeparator);
                            // Index 0 is the row number, 1 the column name list and 2 the value
                            // list, as read by ScriptRow.
                            rowTemplate = new Template(Parameter.Apply(parameters, template.Row), new[] {"[%" + ScriptingDocumentTemplateContext.RowNumber + "%]", "[%" + ScriptingDocumentTemplateContext.ColumnNames + "%]", "[%" + ScriptingDocumentTemplateContext.ColumnEntries + "%]"});
                            valueSeparatorTemplate = new PlainText(template.ColumnNamesSeparator);
                            valueHeaderTemplate = new Template(Parameter.Apply(parameters, template.ColumnName), new[] {"[%" + ScriptingDocumentTemplateContext.ColumnName + "%]", "[%" + ScriptingDocumentTemplateContext.ColumnType + "%]"});
                            valuesSeparatorTemplate = new PlainText(template.ValuesSeparator);
                            valueTemplate = new Template(Parameter.Apply(parameters, template.Value), new [] { "[%" + ScriptingDocumentTemplateContext.ColumnName + "%]", "[%" + ScriptingDocumentTemplateContext.ColumnType + "%]", "[%" + ScriptingDocumentTemplateContext.Value + "%]" });
                            // The per-type value templates each have one placeholder, the
                            // formatted value, filled in by FormatValue.
                            valueStringTemplate = new Template(template.StringFormatter.Pattern, new[] {"[%" + ScriptingDocumentTemplateContext.Value + "%]"});
                            valueNStringTemplate = new Template(template.NStringFormatter.Pattern, new[] {"[%" + ScriptingDocumentTemplateContext.Value + "%]"});
                            valueIntegerTemplate = new Template(template.IntegerFormatter.Pattern, new[] {"[%" + ScriptingDocumentTemplateContext.Value + "%]"});
                            valueDoubleTemplate = new Template(template.DoubleFormatter.Pattern, new[] {"[%" + ScriptingDocumentTemplateContext.Value + "%]"});
                            valueCurrencyTemplate = new Template(template.CurrencyFormatter.Pattern, new[] {"[%" + ScriptingDocumentTemplateContext.Value + "%]"});
                            valueDateTimeTemplate = new Template(template.DateTimeFormatter.Pattern, new[] {"[%" + ScriptingDocumentTemplateContext.Value + "%]"});
                            valueDateTemplate = new Template(template.DateFormatter.Pattern, new[] {"[%" + ScriptingDocumentTemplateContext.Value + "%]"});
                            valueTimeTemplate = new Template(template.TimeFormatter.Pattern, new[] {"[%" + ScriptingDocumentTemplateContext.Value + "%]"});
                            valueBooleanTemplate = new Template(template.BooleanFormatter.Pattern, new[] {"[%" + ScriptingDocumentTemplateContext.Value + "%]"});
                            valueGuidTemplate = new Template(template.GuidFormatter.Pattern, new[] {"[%" + ScriptingDocumentTemplateContext.Value + "%]"});
                            valueBinaryTemplate = new Template(template.BinaryFormatter.Pattern, new[] {"[%" + ScriptingDocumentTemplateContext.Value + "%]"});
                            valueXmlTemplate = new Template(template.XmlFormatter.Pattern, new[] {"[%" + ScriptingDocumentTemplateContext.Value + "%]"});
                            valueSpatialTemplate = new Template(template.SpatialFormatter.Pattern, new[] {"[%" + ScriptingDocumentTemplateContext.Value + "%]"});

                            // Chosen once per run; GetDisplayValue and the index writers all read
                            // this field.
                            cultureInfo = template.UseInvariantCulture ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture;

                            // Tracks whether the granularity produced any document, so an empty
                            // selection fails with a clear message instead of succeeding silently.
                            var atLeastOneDocument = false;
                            foreach (var document in GridScriptingDocument.FabricateDocuments(blocks, granularity))
                            {
                                atLeastOneDocument = true;
                                // A new writer comes from the caller for each document; it is
                                // either released or rolled back below.
                                var writer = queryWriter(document);
                                try
                                {
                                    // Any exception while scripting one document rolls back only
                                    // that document's writer.
                                    ScriptDocument(writer, document);
                                    // Release happens before onSuccess, so the callback sees a
                                    // writer that is finished.
                                    writer.Release();
                                    onSuccess?.Invoke(writer);
                                }
                                catch (Exception ex)
                                {
                                    // Rollback runs even on cancellation, and a cancellation is
                                    // then rethrown, which stops all remaining documents.
                                    writer.Rollback();
                                    if (ex is OperationCanceledException)
                                        throw;
                                    // Any other failure, such as a formatting error wrapped as
                                    // ApplicationException, is reported for this document and the
                                    // loop moves on to the next one.
                                    onFailure?.Invoke(writer, ex);
                                }
                            }
                            // Example: a scope that yields no blocks produces no documents and
                            // ends the run with this exception.
                            if (!atLeastOneDocument)
                                throw new ApplicationException("There is nothing to script");
                        }
                        catch (OperationCanceledException)
                        {
                            // Cancellation, ApplicationException and OutOfMemoryException pass
                            // through unchanged to the completion callback.
                            throw;
                        }
                        catch (ApplicationException)
                        {
                            throw;
                        }
                        catch (OutOfMemoryException)
                        {
                            throw;
                        }
                        catch (Exception ex)
                        {
                            // Any other exception is logged with its details and replaced by a
                            // fixed message, so the caller only sees the generic text.
                            Logger.ErrorException("Scripting result data - exception", ex);
                            throw new ApplicationException("Scripting result data failed - cannot allocate string buffer. Consider decreasing MaxCharsPerValue in options or using non-string template with IO target.");
                        }
                        finally
                        {
                            // Stops the measurement however the work ends, including cancellation.
                            PerformanceMeasuringService.StopMeasuring("ScriptingGridResult");
                        }
                    },
                    exception =>
                    {
                        // Clears every shared template field so the helpers cannot run with a
                        // finished run's templates and the objects can be collected.
                        GridScriptingWorker.template = null;
                        documentTemplate = null;
                        blockSeparatorTemplate = null;
                        blockTemplate = null;
                        rowHeaderTemplate = null;
                        rowSeparatorTemplate = null;
                        rowTemplate = null;
                        valueSeparatorTemplate = null;
                        valueHeaderTemplate = null;
                        headerSeparatorTemplate = null;
                        valuesSeparatorTemplate = null;
                        valueTemplate = null;
                        valueStringTemplate = null;
                        valueNStringTemplate = null;
                        valueIntegerTemplate = null;
                        valueDoubleTemplate = null;
                        valueCurrencyTemplate = null;
                        valueDateTimeTemplate = null;
                        valueDateTemplate = null;
                        valueTimeTemplate = null;
                        valueBooleanTemplate = null;
                        valueGuidTemplate = null;
                        valueBinaryTemplate = null;
                        valueXmlTemplate = null;
                        valueSpatialTemplate = null;
                        cultureInfo = null;

                        // Reset in this order so that InProgress is false only after the flags are
                        // settled, before the caller is notified.
                        Progress = 100;
                        InProgress = false;
                        AbortPending = false;
                        // Called last, after the state is reset, so onComplete may start a new
                        // run.
                        onComplete(exception);
                    });
            }
        }

        /// <summary>
        /// Only requests cancellation; the run stops at the next row check, and the flag is ignored
        /// when nothing is running.
        /// </summary>
        public static void Abort()
        {
            if (InProgress)
                AbortPending = true;
        }

        /// <summary>
        /// Writes the document template's text, replacing its placeholder with all of the
        /// document's blocks; a template with no placeholder writes no data.
        /// </summary>
        static void ScriptDocument(IGridScriptingWriter writer, GridScriptingDocument document)
        {
            documentTemplate.Items.ForEach(item =>
            {
                switch (item)
                {
                    // Every placeholder in the document template expands to the full block list,
                    // so repeating it repeats the blocks.
                    case Placeholder _:
                        ScriptBlocks(writer, document);
                        break;
                    case PlainText pt:
                        writer.Write(pt.Value);
                        break;
                }
            });
        }

        /// <summary>
        /// Writes the blocks in order with the block separator between them and passes each a
        /// 0-based index.
        /// </summary>
        static void ScriptBlocks(IGridScriptingWriter writer, GridScriptingDocument document)
        {
            var index = 0;
            foreach (var block in document.Blocks.AsEnumerable())
            {
                // The separator goes only between blocks: three blocks give two separators and
                // none before the first.
                if (index > 0)
                    writer.Write(blockSeparatorTemplate.Value);
                // The index passed here is 0-based; ScriptBlock writes it as 1-based.
                ScriptBlock(writer, index++, block);
            }
        }

        /// <summary>
        /// Expands the block template: the block number, the column header list and the row list,
        /// in whatever order and count the template places them.
        /// </summary>
        static void ScriptBlock(IGridScriptingWriter writer, int index, GridBlock block)
        {
            blockTemplate.Items.ForEach(item =>
            {
                switch (item)
                {
                    case Placeholder ph:
                        switch (ph.Index)
                        {
                            case 0:
                                // Example: the second block has index 1 and is written as "2".
                                writer.Write((index + 1).ToString(cultureInfo));
                                break;
                            case 1:
                                ScriptRowHeaderColumnEntries(writer, block);
                                break;
                            case 2:
                                ScriptRows(writer, block);
                                break;
                        }
                        break;
                    case PlainText pt:
                        writer.Write(pt.Value);
                        break;
                }
            });
        }

        /// <summary>
        /// Writes one header entry per column of the block with the header separator between
        /// entries; a block with no columns writes nothing.
        /// </summary>
        static void ScriptRowHeaderColumnEntries(IGridScriptingWriter writer, GridBlock block)
        {
            // The first column is written before the loop so the separator only ever comes between
            // two entries.
            using (var columnIterator = block.GetColumns().GetEnumerator())
                if (columnIterator.MoveNext())
                {
                    ScriptRowHeaderColumnEntry(writer, block, columnIterator.Current);
                    while (columnIterator.MoveNext())
                    {
                        writer.Write(headerSeparatorTemplate.Value);
                        ScriptRowHeaderColumnEntry(writer, block, columnIterator.Current);
                    }
                }
        }

        /// <summary>
        /// Fills one header entry with the column's name and its native type display name, read
        /// from the block's grid.
        /// </summary>
        static void ScriptRowHeaderColumnEntry(IGridScriptingWriter writer, GridBlock block, int column)
        {
            rowHeaderTemplate.Items.ForEach(item =>
            {
                switch (item)
                {
                    case Placeholder ph:
                        switch (ph.Index)
                        {
                            case 0:
                                // The column value is a grid column index from block.GetColumns(),
                                // not a position within the block.
                                writer.Write(block.Grid.GetColumn(column).Name);
                                break;
                            case 1:
                                writer.Write(block.Grid.GetColumn(column).NativeTypeDisplayName);
                                break;
                        }
                        break;
                    case PlainText pt:
                        writer.Write(pt.Value);
                        break;
                }
            });
        }

        /// <summary>
        /// Writes each row of the block with the row separator between rows; an empty block writes
        /// no rows.
        /// </summary>
        static void ScriptRows(IGridScriptingWriter writer, GridBlock block)
        {
            // Row values are grid row indices, later passed straight to Grid.GetValue.
            using (var rowsIterator = block.GetRows().AsEnumerable().GetEnumerator())
                if (rowsIterator.MoveNext())
                {
                    ScriptRow(writer, block, rowsIterator.Current);
                    while (rowsIterator.MoveNext())
                    {
                        writer.Write(rowSeparatorTemplate.Value);
                        ScriptRow(writer, block, rowsIterator.Current);
                    }
                }
        }

        /// <summary>
        /// Expands the row template for one grid row and then updates progress.
        /// </summary>
        static void ScriptRow(IGridScriptingWriter writer, GridBlock block, long row)
        {
            // Cancellation is checked once per row, so an abort takes effect between rows, never
            // part-way through a row.
            if (AbortPending) throw new OperationCanceledException();
            rowTemplate.Items.ForEach(item =>
            {
                switch (item)
                {
                    case Placeholder ph:
                        switch (ph.Index)
                        {
                            case 0:
                                // Writes the grid row index plus one, so the number reflects the
                                // row's place in the grid: a block starting at grid row 4 prints 5
                                // for its first row.
                                writer.Write((row + 1).ToString(cultureInfo));
                                break;
                            case 1:
                                ScriptRowColumnNames(writer, block);
                                break;
                            case 2:
                                ScriptRowColumnEntries(writer, block, row);
                                break;
                        }
                        break;
                    case PlainText pt:
                        writer.Write(pt.Value);
                        break;
                }
            });
            // Counted once per ScriptRow call, after all of the row's text is written.
            ++scriptedRows;
            // Integer arithmetic truncates: 37 of 200 rows gives 3700 / 200 = 18.
            Progress = Convert.ToInt32(100 * scriptedRows / totalRows);
        }

        /// <summary>
        /// Writes the column names inside a row, using the column-name template and its own
        /// separator instead of the header ones.
        /// </summary>
        static void ScriptRowColumnNames(IGridScriptingWriter writer, GridBlock block)
        {
            using (var columnsIterator = block.GetColumns().GetEnumerator())
                if (columnsIterator.MoveNext())
                {
                    ScriptRowColumnName(writer, block, columnsIterator.Current);
                    while (columnsIterator.MoveNext())
                    {
                        writer.Write(valueSeparatorTemplate.Value);
                        ScriptRowColumnName(writer, block, columnsIterator.Current);
                    }
                }
        }

        /// <summary>
        /// Same fields as a header entry, but filled from the column-name template so a row can
        /// list names in a different style.
        /// </summary>
        static void ScriptRowColumnName(IGridScriptingWriter writer, GridBlock block, int column)
        {
            valueHeaderTemplate.Items.ForEach(item =>
            {
                switch (item)
                {
                    case Placeholder ph:
                        switch (ph.Index)
                        {
                            case 0:
                                writer.Write(block.Grid.GetColumn(column).Name);
                                break;
                            case 1:
                                writer.Write(block.Grid.GetColumn(column).NativeTypeDisplayName);
                                break;
                        }
                        break;
                    case PlainText pt:
                        writer.Write(pt.Value);
                        break;
                }
            });
        }

        /// <summary>
        /// Writes every column value of one row with the values separator between them.
        /// </summary>
        static void ScriptRowColumnEntries(IGridScriptingWriter writer, GridBlock block, long row)
        {
            using (var columnsIterator = block.GetColumns().AsEnumerable().GetEnumerator())
                if (columnsIterator.MoveNext())
                {
                    ScriptRowColumnEntry(writer, block, row, columnsIterator.Current);
                    while (columnsIterator.MoveNext())
                    {
                        writer.Write(valuesSeparatorTemplate.Value);
                        ScriptRowColumnEntry(writer, block, row, columnsIterator.Current);
                    }
                }
        }

        /// <summary>
        /// Expands the value template for one cell; only its value placeholder goes through
        /// type-specific formatting.
        /// </summary>
        static void ScriptRowColumnEntry(IGridScriptingWriter writer, GridBlock block, long row, int column)
        {
            valueTemplate.Items.ForEach(item =>
            {
                switch (item)
                {
                    case Placeholder ph:
                        switch (ph.Index)
                        {
                            case 0:
                                writer.Write(block.Grid.GetColumn(column).Name);
                                break;
                            case 1:
                                writer.Write(block.Grid.GetColumn(column).NativeTypeDisplayName);
                                break;
                            case 2:
                                // The raw value, its CLR type and its native SQL type name decide
                                // which formatter GetDisplayValue uses.
                                var value = block.Grid.GetValue(row, column);
                                var type = block.Grid.GetColumn(column).Type;
                                var nativeTypeName = block.Grid.GetColumn(column).NativeTypeName;
                                // The grid's display text is passed as a delegate, so it is only
                                // fetched when a formatter or an error message needs it.
                                writer.Write(GetDisplayValue(value, type, nativeTypeName, () => block.Grid.GetDisplayValue(row, column)));
                                break;
                        }
                        break;
                    case PlainText pt:
                        writer.Write(pt.Value);
                        break;
                }
            });
        }

        /// <summary>
        /// Picks a formatter by the runtime type of the value, tested in the order below, and
        /// returns the formatted text; the first matching test wins.
        /// </summary>
        static string GetDisplayValue(object value, Type type, string nativeTypeName, Func<string> getDisplayText)
        {
            try
            {
                // Null references and SQL nulls both skip formatting and fall through to
                // NullString.
                if (value != null && !(value is INullable && ((INullable)value).IsNull))
                {
                    // For SqlString, nchar and nvarchar columns use the N-string template, others
                    // the plain one; single quotes are doubled, so O'Brien becomes O''Brien. Only
                    // this branch doubles quotes.
                    if (value is SqlString)
                        return FormatValue(value, nativeTypeName.Equals("nchar", StringComparison.OrdinalIgnoreCase) || nativeTypeName.Equals("nvarchar", StringComparison.OrdinalIgnoreCase) ? valueNStringTemplate : valueStringTemplate, it => ((SqlString)it).Value.Replace("'", "''"), ex => YieldMeaningfulFormattingException("string", string.Empty, getDisplayText(), ex));
                    // Every integer type, SQL or CLR, signed or unsigned, uses the same integer
                    // template, format string and culture.
                    if (value is SqlByte)
                        return FormatValue(value, valueIntegerTemplate, it => ((SqlByte)it).Value.ToString(template.IntegerFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("integer", template.IntegerFormatter.Format, getDisplayText(), ex));
                    if (value is sbyte)
                        return FormatValue(value, valueIntegerTemplate, it => ((sbyte)it).ToString(template.IntegerFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("integer", template.IntegerFormatter.Format, getDisplayText(), ex));
                    if (value is byte)
                        return FormatValue(value, valueIntegerTemplate, it => ((byte)it).ToString(template.IntegerFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("integer", template.IntegerFormatter.Format, getDisplayText(), ex));
                    if (value is SqlInt16)
                        return FormatValue(value, valueIntegerTemplate, it => ((SqlInt16)it).Value.ToString(template.IntegerFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("integer", template.IntegerFormatter.Format, getDisplayText(), ex));
                    if (value is short)
                        return FormatValue(value, valueIntegerTemplate, it => ((short)it).ToString(template.IntegerFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("integer", template.IntegerFormatter.Format, getDisplayText(), ex));
                    if (value is ushort)
                        return FormatValue(value, valueIntegerTemplate, it => ((ushort)it).ToString(template.IntegerFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("integer", template.IntegerFormatter.Format, getDisplayText(), ex));
                    if (value is SqlInt32)
                        return FormatValue(value, valueIntegerTemplate, it => ((SqlInt32)it).Value.ToString(template.IntegerFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("integer", template.IntegerFormatter.Format, getDisplayText(), ex));
                    if (value is int)
                        return FormatValue(value, valueIntegerTemplate, it => ((int)it).ToString(template.IntegerFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("integer", template.IntegerFormatter.Format, getDisplayText(), ex));
                    if (value is uint)
                        return FormatValue(value, valueIntegerTemplate, it => ((uint)it).ToString(template.IntegerFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("integer", template.IntegerFormatter.Format, getDisplayText(), ex));
                    if (value is SqlInt64)
                        return FormatValue(value, valueIntegerTemplate, it => ((SqlInt64)it).Value.ToString(template.IntegerFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("integer", template.IntegerFormatter.Format, getDisplayText(), ex));
                    if (value is long)
                        return FormatValue(value, valueIntegerTemplate, it => ((long)it).ToString(template.IntegerFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("integer", template.IntegerFormatter.Format, getDisplayText(), ex));
                    if (value is ulong)
                        return FormatValue(value, valueIntegerTemplate, it => ((ulong)it).ToString(template.IntegerFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("integer", template.IntegerFormatter.Format, getDisplayText(), ex));
                    // Single, double and decimal values all share the floating-point template and
                    // format.
                    if (value is SqlSingle)
                        return FormatValue(value, valueDoubleTemplate, it => ((SqlSingle)it).Value.ToString(template.DoubleFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("floating point", template.DoubleFormatter.Format, getDisplayText(), ex));
                    if (value is float)
                        return FormatValue(value, valueDoubleTemplate, it => ((float)it).ToString(template.DoubleFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("floating point", template.DoubleFormatter.Format, getDisplayText(), ex));
                    if (value is SqlDouble)
                        return FormatValue(value, valueDoubleTemplate, it => ((SqlDouble)it).Value.ToString(template.DoubleFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("floating point", template.DoubleFormatter.Format, getDisplayText(), ex));
                    if (value is double)
                        return FormatValue(value, valueDoubleTemplate, it => ((double)it).ToString(template.DoubleFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("floating point", template.DoubleFormatter.Format, getDisplayText(), ex));
                    // SqlDecimal can hold more precision than decimal, so reading Value may throw
                    // OverflowException.
                    if (value is SqlDecimal)
                        try
                        {
                            return FormatValue(value, valueDoubleTemplate, it => ((SqlDecimal)it).Value.ToString(template.DoubleFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("floating point", template.DoubleFormatter.Format, getDisplayText(), ex));
                        }
                        catch (OverflowException)
                        {
                            // The overflow fallback returns the SqlDecimal's own text, bypassing
                            // the template, truncation and encoding.
                            return value.ToString();
                        }
                    if (value is decimal)
                        return FormatValue(value, valueDoubleTemplate, it => ((decimal)it).ToString(template.DoubleFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("floating point", template.DoubleFormatter.Format, getDisplayText(), ex));
                    // Money values use the currency template and format.
                    if (value is SqlMoney)
                        return FormatValue(value, valueCurrencyTemplate, it => ((SqlMoney)it).Value.ToString(template.CurrencyFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("currency", template.CurrencyFormatter.Format, getDisplayText(), ex));
                    // A column whose native type is date uses the date template and format; every
                    // other datetime value uses the date/time ones.
                    if (value is SqlDateTime)
                        return nativeTypeName.Equals("date", StringComparison.OrdinalIgnoreCase)
                            ? FormatValue(value, valueDateTemplate, it => ((SqlDateTime)it).Value.ToString(template.DateFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("date", template.DateFormatter.Format, getDisplayText(), ex))
                            : FormatValue(value, valueDateTimeTemplate, it => ((SqlDateTime)it).Value.ToString(template.DateTimeFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("date/time", template.DateTimeFormatter.Format, getDisplayText(), ex));
                    if (value is DateTime)
                        return nativeTypeName.Equals("date", StringComparison.OrdinalIgnoreCase)
                            ? FormatValue(value, valueDateTemplate, it => ((DateTime)it).ToString(template.DateFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("date", template.DateFormatter.Format, getDisplayText(), ex))
                            : FormatValue(value, valueDateTimeTemplate, it => ((DateTime)it).ToString(template.DateTimeFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("date/time", template.DateTimeFormatter.Format, getDisplayText(), ex));
                    // The TimeSpan is added to DateTime.MinValue so DateTime format strings apply:
                    // 13:05:00 with "HH:mm" gives "13:05".
                    if (value is TimeSpan)
                        return FormatValue(value, valueTimeTemplate, it => (DateTime.MinValue + (TimeSpan)it).ToString(template.TimeFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("time", template.TimeFormatter.Format, getDisplayText(), ex));
                    // Booleans use the formatter's true and false strings; no format string is
                    // involved, so the error message omits one.
                    if (value is SqlBoolean)
                        return FormatValue(value, valueBooleanTemplate, it => ((SqlBoolean)it).Value ? template.BooleanFormatter.TrueString : template.BooleanFormatter.FalseString, ex => YieldMeaningfulFormattingException("boolean", string.Empty, getDisplayText(), ex));
                    if (value is bool)
                        return FormatValue(value, valueBooleanTemplate, it => (bool)it ? template.BooleanFormatter.TrueString : template.BooleanFormatter.FalseString, ex => YieldMeaningfulFormattingException("boolean", string.Empty, getDisplayText(), ex));
                    if (value is SqlGuid)
                        return FormatValue(value, valueGuidTemplate, it => ((SqlGuid)it).Value.ToString(template.GuidFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("guid", template.GuidFormatter.Format, getDisplayText(), ex));
                    if (value is Guid)
                        return FormatValue(value, valueGuidTemplate, it => ((Guid)it).ToString(template.GuidFormatter.Format, cultureInfo), ex => YieldMeaningfulFormattingException("guid", template.GuidFormatter.Format, getDisplayText(), ex));
                    // Binary and FILESTREAM values are scripted from the grid's display text, not
                    // from their bytes. SqlFileStream (sealed) is matched by name: Mono's
                    // System.Data has no such type, and a type test would fail to load there.
                    if (value is SqlBinary || value.GetType().FullName == "System.Data.SqlTypes.SqlFileStream")
                        return FormatValue(value, valueBinaryTemplate, it => getDisplayText(), ex => YieldMeaningfulFormattingException("binary", string.Empty, getDisplayText(), ex));
                    // Raw byte arrays are told apart by the column's CLR type: spatial columns
                    // first, everything else as binary.
                    if (value is byte[])
                    {
                        // With AsText the bytes are deserialised and written as the SqlGeometry's
                        // ToString text; without it, the grid's display text is used.
                        if (type == typeof(SqlGeometry))
                            return FormatValue(value, valueSpatialTemplate, it => template.SpatialFormatter.AsText ? MakeSqlGeometry((byte[])value).ToString() : getDisplayText(), ex => YieldMeaningfulFormattingException("spatial", string.Empty, getDisplayText(), ex));
                        if (type == typeof(SqlGeography))
                            return FormatValue(value, valueSpatialTemplate, it => template.SpatialFormatter.AsText ? MakeSqlGeography((byte[])value).ToString() : getDisplayText(), ex => YieldMeaningfulFormattingException("spatial", string.Empty, getDisplayText(), ex));

                        return FormatValue(value, valueBinaryTemplate, it => getDisplayText(), ex => YieldMeaningfulFormattingException("binary", string.Empty, getDisplayText(), ex));
                    }
                    // Both SqlXml and plain strings use the XML template, and the value is written
                    // unescaped.
                    if (value is SqlXml)
                        return FormatValue(value, valueXmlTemplate, it => ((SqlXml)it).Value, ex => YieldMeaningfulFormattingException("xml", string.Empty, getDisplayText(), ex));
                    // A plain CLR string is treated as XML, not as a string value, because the
                    // SqlString test above has already taken string columns.
                    if (value is string)
                        return FormatValue(value, valueXmlTemplate, it => (string)it, ex => YieldMeaningfulFormattingException("xml", string.Empty, getDisplayText(), ex));
                    // Any other type falls back to the string template with the grid's display
                    // text, and its quotes are not doubled.
                    return FormatValue(value, nativeTypeName.Equals("nchar", StringComparison.OrdinalIgnoreCase) || nativeTypeName.Equals("nvarchar", StringComparison.OrdinalIgnoreCase) ? valueNStringTemplate : valueStringTemplate, it => getDisplayText(), ex => YieldMeaningfulFormattingException("string", string.Empty, getDisplayText(), ex));
                }
                // NullString is returned as it is, without the value template, truncation or
                // encoding.
                return template.NullString;
            }
            catch (FormatException ex)
            {
                // Formatting errors become an ApplicationException naming the template, which Do
                // then reports for this document without the generic message.
                throw new ApplicationException(String.Format("Scripting with template '{0}' failed.\n\n{1}", template.Name, ex.Message));
            }
        }

        /// <summary>
        /// Builds the text for one value by expanding a single-placeholder template; each
        /// placeholder calls getValueString again.
        /// </summary>
        static string FormatValue(object value, Template itemTemplate, Func<object, string> getValueString, Func<Exception, FormatException> getFormatException)
        {
            var sb = new StringBuilder();
            itemTemplate.Items.ForEach(item =>
            {
                switch (item)
                {
                    case Placeholder _:
                        string valueString;
                        try
                        {
                            // Only a FormatException is mapped to the descriptive message; other
                            // exceptions propagate unchanged.
                            valueString = getValueString(value);
                        }
                        catch (FormatException ex)
                        {
                            throw getFormatException(ex);
                        }
                        // With MaxCharsPerValue 5, "abcdefgh" becomes "abcde...", eight
                        // characters; 0 or less disables truncation.
                        if (template.MaxCharsPerValue > 0)
                            valueString = valueString.Length <= template.MaxCharsPerValue ? valueString : valueString.Substring(0, template.MaxCharsPerValue) + "...";
                        // Encoding runs after truncation, so the encoded value can be longer than
                        // MaxCharsPerValue.
                        sb.Append(Common.EncodeAlgorithms.Encode(template.ValuesEncodeMethod, valueString));
                        break;
                    case PlainText pt:
                        sb.Append(pt.Value);
                        break;
                }
            });
            return sb.ToString();
        }

        /// <summary>
        /// Builds a FormatException that names the expected type, the format string if any, a
        /// shortened display text and the original message.
        /// </summary>
        static FormatException YieldMeaningfulFormattingException(string typeDescription, string format, string displayText, Exception ex)
        {
            var message = String.Format("Column content is of invalid format for system type '{0}'", typeDescription);
            // An empty format string, as used for strings, booleans, binary, XML and spatial
            // values, leaves the format clause out.
            if (format != string.Empty)
                message += String.Format(", format '{0}'", format);
            // Example: a 45-character display text keeps its first 30 characters followed by
            // "...".
            if (displayText.Length > 30)
                displayText = displayText.Substring(0, 30) + "...";
            return new FormatException(String.Format("{0}\nDisplay text was '{1}'\n\nUnderlying exception description: {2}", message, displayText, ex.Message));
        }

        /// <summary>
        /// Deserialises the column's bytes into a SqlGeometry; the streams are disposed once the
        /// read finishes.
        /// </summary>
        static SqlGeometry MakeSqlGeometry(object value)
        {
            using (var ms = new MemoryStream((byte[])value))
            using (var reader = new BinaryReader(ms))
            {
                var g = new SqlGeometry();
                // Read reads the SQL Server binary serialisation from the stream; bytes in another
                // layout make it throw, which propagates to Do.
                g.Read(reader);
                return g;
            }
        }

        /// <summary>
        /// Same as MakeSqlGeometry, but builds a SqlGeography from the bytes.
        /// </summary>
        static SqlGeography MakeSqlGeography(object value)
        {
            using (var ms = new MemoryStream((byte[])value))
            using (var reader = new BinaryReader(ms))
            {
                var g = new SqlGeography();
                g.Read(reader);
                return g;
            }
        }
    }
}
