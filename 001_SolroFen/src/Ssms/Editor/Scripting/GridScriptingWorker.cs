/*
 * Turns rows from result grids into text by expanding a user template. `Do` compiles the
 * template's parts into `Template` objects and stores them in static fields. It then runs the work
 * through `AsyncWorker`, asking a caller factory for one writer per fabricated document. Each
 * document is written top-down: document, selections, selection, headers or rows, row, column
 * names or values, value, and finally a type-specific formatter. The static fields, the row
 * counters and the progress and abort flags are shared by all these methods. They are valid only
 * while a run is in progress, and the completion callback clears them.
 */
using System;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Microsoft.SqlServer.Types;
using NLog;
using SolroFen.Diagnostics;
using SolroFen.Features.Common;
using SolroFen.Features.Common.DataFormatters;
using SolroFen.Features.GridScripting;
using SolroFen.Logging;
using SolroFen.Ssms.Editor.Scripting.Templating;
using SolroFen.Ssms.Editor.Scripting.Writers;
using SolroFen.Threading;

namespace SolroFen.Ssms.Editor.Scripting
{
    // ReSharper disable InconsistentNaming
    public static class GridScriptingWorker
    {
        /// <summary>
        /// Used only in `Do` to log exceptions that are not `ApplicationException` or
        /// `OperationCanceledException`.
        /// </summary>
        private static readonly AddinLogger Logger = AddinLogManager.GetCurrentClassLogger();

        /// <summary>
        /// Total row count of all blocks, set once at the start of a run; it is the denominator of
        /// `Progress` in `writeRow`.
        /// </summary>
        private static long rowsToWork;
        /// <summary>
        /// Incremented once per finished row in `writeRow`; reset to zero at the start of each run.
        /// </summary>
        private static long rowsWorked;

        /// <summary>
        /// Template of the current run; value formatting reads its null string, format strings,
        /// length limit and encoding method from here. It is null between runs.
        /// </summary>
        private static GridScripterTemplate _template;

        /// <summary>
        /// Compiled templates whose `Items` are `PlainText` and `Placeholder` parts; the write
        /// methods copy text parts and act on placeholders by their `Index`.
        /// </summary>
        private static Template _executableTemplate;
        private static Template _executableParamTemplate;
        /// <summary>
        /// Each separator is written only between two consecutive items, never before the first or
        /// after the last.
        /// </summary>
        private static PlainText _paramsSeparatorInputs;
        private static Template _headerTemplate;
        private static PlainText _paramsSeparatorHeaders;
        private static Template _rowTemplate;
        private static PlainText _rowsSeparator;
        private static Template _columnNameTemplate;
        private static PlainText _columnNamesSeparator;
        private static Template _valueTemplate;
        private static PlainText _valuesSeparator;

        /// <summary>
        /// Value formatters, each compiled with the single name "Text"; every placeholder in one is
        /// replaced by the converted value.
        /// </summary>
        private static Template _stringValueFormatter;
        private static Template _integerValueFormatter;
        private static Template _doubleValueFormatter;
        private static Template _currencyValueFormatter;
        private static Template _dateTimeValueFormatter;
        private static Template _dateValueFormatter;
        private static Template _timeValueFormatter;
        private static Template _booleanValueFormatter;
        private static Template _guidValueFormatter;
        private static Template _binaryValueFormatter;
        private static Template _xmlValueFormatter;
        private static Template _spatialValueFormatter;

        /// <summary>
        /// Culture for numbers, dates and the written selection and row numbers; chosen per run
        /// from `UseInvariantCulture`.
        /// </summary>
        private static CultureInfo _currentCulture;

        private static bool _inProgress;
        private static int _progress;
        private static bool _abortPending;

        /// <summary>
        /// True from the moment `Do` accepts a run until the completion callback; while it is true,
        /// further `Do` calls return without doing anything.
        /// </summary>
        public static bool InProgress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _inProgress; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _inProgress = value; }
        }

        /// <summary>
        /// Percentage of rows written, 0 to 100; it is 100 whenever no run is active.
        /// </summary>
        public static int Progress
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _progress; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _progress = value; }
        }

        /// <summary>
        /// Set by `Abort` and checked by `writeRow` before each row; cleared when the run
        /// completes.
        /// </summary>
        public static bool AbortPending
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _abortPending; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { _abortPending = value; }
        }

        /// <summary>
        /// Starts in the idle state, so observers see no run and 100 percent progress before the
        /// first run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static GridScriptingWorker()
        {
            InProgress = false;
            Progress = 100;
        }

        /// <summary>
        /// Routes the success callback into `onDocumentComplete` with a null exception, so that one
        /// callback sees every document: null on success, the exception on failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Do(GridScripterTemplate template, Parameter[] parameters, GridDataScope scope,
            ScriptingGranularity granularity, Func<GridScriptingDocument, IGridScriptingWriter> queryWriter,
            Action<IGridScriptingWriter, Exception> onDocumentComplete,
            Action<Exception> onComplete)
        {
            Do(template, parameters, scope, granularity, queryWriter,
                document => onDocumentComplete(document, null), onDocumentComplete, onComplete);
        }

        /// <summary>
        /// Collects the blocks from the grids of the current document frame, limited by `scope`,
        /// then delegates to the block-based overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Do(GridScripterTemplate template, Parameter[] parameters, GridDataScope scope,
            ScriptingGranularity granularity, Func<GridScriptingDocument, IGridScriptingWriter> queryWriter,
            Action<IGridScriptingWriter> onSuccess, Action<IGridScriptingWriter, Exception> onFailure, Action<Exception> onComplete)
        {
            GridBlock[] blocks;

            // The grid snapshot and the block array are built here, on the calling thread, before
            // any background work is scheduled.
            var frame = ShellUtilities.GetCurrentDocumentFrame();
            var editorObject = EditorObject.CreateFrom(frame);
            var currentSnapshot = editorObject.MakeGridsSnapshot();
            blocks = GridBlock.GetBlocks(currentSnapshot, scope).ToArray();

            Do(template, parameters, blocks, granularity, queryWriter, onSuccess, onFailure, onComplete);
        }

        /// <summary>
        /// Main entry point. It accepts at most one run at a time and writes each document with its
        /// own writer. It reports each document through `onSuccess` or `onFailure` and calls
        /// `onComplete` once at the end with null or the error to show.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Do(GridScripterTemplate template, Parameter[] parameters, GridBlock[] blocks,
            ScriptingGranularity granularity, Func<GridScriptingDocument, IGridScriptingWriter> queryWriter,
            Action<IGridScriptingWriter> onSuccess, Action<IGridScriptingWriter, Exception> onFailure, Action<Exception> onComplete)
        {
            // A rejected call invokes none of the callbacks.
            if (InProgress)
                return;

            // Set before the work is scheduled, so a second call made right after this one is
            // rejected.
            InProgress = true;
            Progress = 0;

            // The work delegate returns null for success or cancellation, or an exception to
            // report; the second delegate takes an exception, resets all shared state and passes
            // the exception to `onComplete`.
            AsyncWorker.RunAsync(
                () =>
                    {
                        try
                        {
                            PerformanceMeasuringService.StartMeasuring("Do grid data scripting");

                            // Example: blocks of 10 and 30 rows give 40, so each written row adds
                            // 2.5 percent to `Progress`.
                            rowsToWork = blocks.Select(it => it.Rows).Sum();
                            rowsWorked = 0;

                            _template = template;

                            #region create template
                            // `Parameter.Apply` puts the user's parameter values into the template
                            // text before it is compiled; the extra strings are the names the
                            // compiled template accepts as placeholders.
                            _executableTemplate = new Template(Parameter.Apply(parameters, template.Document), "Grid");

                            _paramsSeparatorInputs = new PlainText(template.SelectionsSeparator);

                            _executableParamTemplate = new Template(Parameter.Apply(parameters, template.Selection),
                                "Grid", "Column", "Column Native Type");

                            _paramsSeparatorHeaders = new PlainText(template.HeadersSeparator);

                            _headerTemplate = new Template(Parameter.Apply(parameters, template.Header), "Grid");

                            _rowsSeparator = new PlainText(template.RowsSeparator);

                            _rowTemplate = new Template(Parameter.Apply(parameters, template.Row), "Grid", "Row Number", "Row Index");

                            _columnNamesSeparator = new PlainText(template.ColumnNamesSeparator);

                            _columnNameTemplate = new Template(Parameter.Apply(parameters, template.ColumnName), "Grid");

                            _valuesSeparator = new PlainText(template.ValuesSeparator);

                            _valueTemplate = new Template(Parameter.Apply(parameters, template.Value), "Grid", "Text");

                            // Formatter patterns are compiled as they are, without parameter
                            // substitution.
                            _stringValueFormatter = new Template(template.StringFormatter.Pattern, "Text");
                            _integerValueFormatter = new Template(template.IntegerFormatter.Pattern, "Text");
                            _doubleValueFormatter = new Template(template.DoubleFormatter.Pattern, "Text");
                            _currencyValueFormatter = new Template(template.CurrencyFormatter.Pattern, "Text");
                            _dateTimeValueFormatter = new Template(template.DateTimeFormatter.Pattern, "Text");
                            _dateValueFormatter = new Template(template.DateFormatter.Pattern, "Text");
                            _timeValueFormatter = new Template(template.TimeFormatter.Pattern, "Text");
                            _booleanValueFormatter = new Template(template.BooleanFormatter.Pattern, "Text");
                            _guidValueFormatter = new Template(template.GuidFormatter.Pattern, "Text");
                            _binaryValueFormatter = new Template(template.BinaryFormatter.Pattern, "Text");
                            _xmlValueFormatter = new Template(template.XmlFormatter.Pattern, "Text");
                            _spatialValueFormatter = new Template(template.SpatialFormatter.Pattern, "Text");

                            _currentCulture = (template.UseInvariantCulture ? CultureInfo.InvariantCulture : CultureInfo.CurrentCulture);
                            #endregion create template

                            // Becomes true as soon as one document is produced, even if writing it
                            // then fails, so only an empty document sequence leads to the "no
                            // data" error.
                            var documentCompleted = false;
                            foreach (var document in GridScriptingDocument.FabricateDocuments(blocks, granularity))
                            {
                                documentCompleted = true;

                                // Every document gets a new writer from the caller's factory, and
                                // that writer is released or rolled back before the next document
                                // starts.
                                var writer = queryWriter(document);

                                try
                                {
                                    // On success the writer is released before `onSuccess` sees
                                    // it. On any failure it is rolled back first; cancellation is
                                    // then rethrown to stop the whole loop. Any other failure is
                                    // only reported, and the loop goes on with the next document.
                                    writeDocument(writer, document);

                                    writer.Release();

                                    if (onSuccess != null)
                                        onSuccess(writer);
                                }
                                catch (Exception exception)
                                {
                                    writer.Rollback();

                                    if (exception is OperationCanceledException)
                                        throw;

                                    if (onFailure != null)
                                        onFailure(writer, exception);
                                }
                            }

                            // Thrown outside the per-document handling, so it reaches the
                            // `ApplicationException` handler below and is returned as the
                            // user-visible error.
                            if (!documentCompleted)
                                throw new ApplicationException("No data to script. Check your selection");
                        }
                        catch (OperationCanceledException)
                        {
                            return null;
                        }
                        catch (ApplicationException exception)
                        {
                            return exception;
                        }
                        catch (Exception exception)
                        {
                            Logger.LogException(LogLevel.Error, exception);

                            return new ApplicationException("Data scripting failed due to internal error");
                        }
                        finally
                        {
                            // Runs on every exit path, so each started measurement is stopped.
                            PerformanceMeasuringService.StopMeasuring("Do grid data scripting");
                        }

                        return null;
                    },
                (exception =>
                    {
                        InProgress = false;
                        Progress = 100;

                        // Cleared here so that an abort requested during this run cannot cancel
                        // the next one.
                        AbortPending = false;

                        // All compiled templates and the culture are dropped, so nothing from this
                        // run is kept until the next one.
                        _template = null;

                        _executableTemplate = null;

                        _paramsSeparatorInputs = null;
                        _executableParamTemplate = null;

                        _paramsSeparatorHeaders = null;
                        _headerTemplate = null;

                        _rowsSeparator = null;
                        _rowTemplate = null;

                        _columnNamesSeparator = null;
                        _columnNameTemplate = null;

                        _valuesSeparator = null;
                        _valueTemplate = null;

                        _stringValueFormatter = null;
                        _integerValueFormatter = null;
                        _doubleValueFormatter = null;
                        _currencyValueFormatter = null;
                        _dateTimeValueFormatter = null;
                        _dateValueFormatter = null;
                        _timeValueFormatter = null;
                        _booleanValueFormatter = null;
                        _guidValueFormatter = null;
                        _binaryValueFormatter = null;
                        _xmlValueFormatter = null;
                        _spatialValueFormatter = null;

                        _currentCulture = null;

                        onComplete(exception);
                    }));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Abort()
        {
            if (InProgress)
                AbortPending = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void writeDocument(IGridScriptingWriter writer, GridScriptingDocument document)
        {
            foreach (var item in _executableTemplate.Items)
            {
                var placeholder = item as Placeholder;
                if (placeholder != null)
                {
                    writeSelections(writer, document);
                    continue;
                }

                var plainText = item as PlainText;
                if (plainText != null)
                {
                    writer.Write(plainText.Value);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void writeSelections(IGridScriptingWriter writer, GridScriptingDocument document)
        {
            int index = 0;
            bool isFirstParamsSetItem = true;
            foreach (var paramsSetItem in document.Blocks)
            {
                if (!isFirstParamsSetItem)
                    writer.Write(_paramsSeparatorInputs.Value);
                else
                    isFirstParamsSetItem = false;

                writeSelection(writer, index++, paramsSetItem);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void writeSelection(IGridScriptingWriter writer, int index, GridBlock block)
        {
            foreach (var item in _executableParamTemplate.Items)
            {
                var placeholder = item as Placeholder;
                if (placeholder != null)
                {
                    switch (placeholder.Index)
                    {
                        case 0:
                            // Example: the first block, index 0, is written as "1", formatted with
                            // the run's culture.
                            writer.Write((index + 1).ToString(_currentCulture));
                            break;
                        case 1:
                            writeHeaders(writer, block);
                            break;
                        case 2:
                            writeRows(writer, block);
                            break;
                    }

                    continue;
                }

                var plainText = item as PlainText;
                if (plainText != null)
                {
                    writer.Write(plainText.Value);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void writeHeaders(IGridScriptingWriter writer, GridBlock item)
        {
            bool isFirstColumn = true;
            foreach (var column in item.GetColumns())
            {
                if (!isFirstColumn)
                    writer.Write(_paramsSeparatorHeaders.Value);
                else
                    isFirstColumn = false;

                writeHeader(writer, item, column);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void writeHeader(IGridScriptingWriter writer, GridBlock block, int column)
        {
            foreach (var item in _headerTemplate.Items)
            {
                var placeholder = item as Placeholder;
                if (placeholder != null)
                {
                    writer.Write(block.Grid.GetColumnName(column));
                    continue;
                }

                var plainText = item as PlainText;
                if (plainText != null)
                {
                    writer.Write(plainText.Value);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void writeRows(IGridScriptingWriter writer, GridBlock item)
        {
            bool isFirstRow = true;
            foreach (var row in item.GetRows())
            {
                if (!isFirstRow)
                    writer.Write(_rowsSeparator.Value);
                else
                    isFirstRow = false;

                writeRow(writer, item, row);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void writeRow(IGridScriptingWriter writer, GridBlock block, long row)
        {
            if (AbortPending)
                throw new OperationCanceledException();

            foreach (var item in _rowTemplate.Items)
            {
                var placeholder = item as Placeholder;
                if (placeholder != null)
                {
                    switch (placeholder.Index)
                    {
                        case 0:
                            // Writes the row value given by `GetRows` plus one, in the run's
                            // culture; for example row 0 is written as "1".
                            writer.Write((row + 1L).ToString(_currentCulture));
                            break;
                        case 1:
                            writeColumnNames(writer, block);
                            break;
                        case 2:
                            writeValues(writer, block, row);
                            break;
                    }

                    continue;
                }

                var plainText = item as PlainText;
                if (plainText != null)
                {
                    writer.Write(plainText.Value);
                }
            }

            // Example: after 3 of 8 rows, 100 * 3 / 8 is 37 in integer division, so `Progress`
            // becomes 37. The multiplication by 100 comes first so the fraction is not truncated
            // to zero.
            rowsWorked++;
            Progress = Convert.ToInt32(100L * rowsWorked / rowsToWork);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void writeColumnNames(IGridScriptingWriter writer, GridBlock item)
        {
            bool isFirstColumnNameItem = true;
            foreach (var column in item.GetColumns())
            {
                if (!isFirstColumnNameItem)
                    writer.Write(_columnNamesSeparator.Value);
                else
                    isFirstColumnNameItem = false;

                writeColumnName(writer, item, column);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void writeColumnName(IGridScriptingWriter writer, GridBlock block, int column)
        {
            foreach (var item in _columnNameTemplate.Items)
            {
                var placeholder = item as Placeholder;
                if (placeholder != null)
                {
                    writer.Write(block.Grid.GetColumnName(column));
                    continue;
                }

                var plainText = item as PlainText;
                if (plainText != null)
                {
                    writer.Write(plainText.Value);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void writeValues(IGridScriptingWriter writer, GridBlock block, long row)
        {
            bool isFirstParamsSetItem = true;
            foreach (var column in block.GetColumns())
            {
                if (!isFirstParamsSetItem)
                    writer.Write(_valuesSeparator.Value);
                else
                    isFirstParamsSetItem = false;

                writeValue(writer, block, row, column);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void writeValue(IGridScriptingWriter writer, GridBlock block, long row, int column)
        {
            foreach (var item in _valueTemplate.Items)
            {
                var placeholder = item as Placeholder;
                if (placeholder != null)
                {
                    switch (placeholder.Index)
                    {
                        case 0:
                            writer.Write(block.Grid.GetColumnName(column));
                            break;
                        case 1:
                            writer.Write(getWellFormattedValue(block.Grid.GetValue(row, column),
                                block.Grid.GetColumnType(column), block.Grid.GetNativeColumnType(column),
                                () => block.Grid.GetDisplayValue(row, column)));
                            break;
                    }

                    continue;
                }

                var plainText = item as PlainText;
                if (plainText != null)
                {
                    writer.Write(plainText.Value);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string getWellFormattedValue(object value, Type columnType, string nativeColumnType,
            Func<string> getDisplayText)
        {
            // Builds one error factory per branch with the value kind and format fixed; the
            // display text is fetched only if an error is actually built.
            Func<string, string, Func<Exception, FormatException>> buildFailure =
                (valueKind, format) => exception => buildFormatException(valueKind, format, getDisplayText(), exception);

            try
            {
                // A value counts as null if it is a CLR null or an `INullable` whose `IsNull` is
                // true, such as a null `SqlInt32`.
                var notNull = value != null;

                if (notNull)
                {
                    var nullable = value as INullable;
                    if (nullable != null && nullable.IsNull)
                        notNull = false;
                }

                string result;

                // Null values become the template's null string as is: no formatter pattern, no
                // length limit and no encoding are applied.
                if (!notNull)
                    result = _template.NullString;
                else if (value is SqlString)
                    result = formatValue(value, _stringValueFormatter,
                        it => ((SqlString)it).Value.Replace("'", "''"),
                        buildFailure("a string", string.Empty));
                else if (value is SqlByte)
                    result = formatValue(value, _integerValueFormatter,
                        it => ((SqlByte)it).Value.ToString(_template.IntegerFormatter.Format, _currentCulture),
                        buildFailure("an integer", _template.IntegerFormatter.Format));
                else if (value is SByte)
                    result = formatValue(value, _integerValueFormatter,
                        it => ((SByte)it).ToString(_template.IntegerFormatter.Format, _currentCulture),
                        buildFailure("an integer", _template.IntegerFormatter.Format));
                else if (value is Byte)
                    result = formatValue(value, _integerValueFormatter,
                        it => ((Byte)it).ToString(_template.IntegerFormatter.Format, _currentCulture),
                        buildFailure("an integer", _template.IntegerFormatter.Format));
                else if (value is SqlInt16)
                    result = formatValue(value, _integerValueFormatter,
                        it => ((SqlInt16)it).Value.ToString(_template.IntegerFormatter.Format, _currentCulture),
                        buildFailure("an integer", _template.IntegerFormatter.Format));
                else if (value is Int16)
                    result = formatValue(value, _integerValueFormatter,
                        it => ((Int16)it).ToString(_template.IntegerFormatter.Format, _currentCulture),
                        buildFailure("an integer", _template.IntegerFormatter.Format));
                else if (value is UInt16)
                    result = formatValue(value, _integerValueFormatter,
                        it => ((UInt16)it).ToString(_template.IntegerFormatter.Format, _currentCulture),
                        buildFailure("an integer", _template.IntegerFormatter.Format));
                else if (value is SqlInt32)
                    result = formatValue(value, _integerValueFormatter,
                        it => ((SqlInt32)it).Value.ToString(_template.IntegerFormatter.Format, _currentCulture),
                        buildFailure("an integer", _template.IntegerFormatter.Format));
                else if (value is int)
                    result = formatValue(value, _integerValueFormatter,
                        it => ((int)it).ToString(_template.IntegerFormatter.Format, _currentCulture),
                        buildFailure("an integer", _template.IntegerFormatter.Format));
                else if (value is UInt32)
                    result = formatValue(value, _integerValueFormatter,
                        it => ((UInt32)it).ToString(_template.IntegerFormatter.Format, _currentCulture),
                        buildFailure("an integer", _template.IntegerFormatter.Format));
                else if (value is SqlInt64)
                    result = formatValue(value, _integerValueFormatter,
                        it => ((SqlInt64)it).Value.ToString(_template.IntegerFormatter.Format, _currentCulture),
                        buildFailure("an integer", _template.IntegerFormatter.Format));
                else if (value is Int64)
                    result = formatValue(value, _integerValueFormatter,
                        it => ((Int64)it).ToString(_template.IntegerFormatter.Format, _currentCulture),
                        buildFailure("an integer", _template.IntegerFormatter.Format));
                else if (value is UInt64)
                    result = formatValue(value, _integerValueFormatter,
                        it => ((UInt64)it).ToString(_template.IntegerFormatter.Format, _currentCulture),
                        buildFailure("an integer", _template.IntegerFormatter.Format));
                else if (value is SqlSingle)
                    result = formatValue(value, _doubleValueFormatter,
                        it => ((SqlSingle)it).Value.ToString(_template.DoubleFormatter.Format, _currentCulture),
                        buildFailure("a number", _template.DoubleFormatter.Format));
                else if (value is Single)
                    result = formatValue(value, _doubleValueFormatter,
                        it => ((Single)it).ToString(_template.DoubleFormatter.Format, _currentCulture),
                        buildFailure("a number", _template.DoubleFormatter.Format));
                else if (value is SqlDouble)
                    result = formatValue(value, _doubleValueFormatter,
                        it => ((SqlDouble)it).Value.ToString(_template.DoubleFormatter.Format, _currentCulture),
                        buildFailure("a number", _template.DoubleFormatter.Format));
                else if (value is Double)
                    result = formatValue(value, _doubleValueFormatter,
                        it => ((Double)it).ToString(_template.DoubleFormatter.Format, _currentCulture),
                        buildFailure("a number", _template.DoubleFormatter.Format));
                else if (value is SqlDecimal)
                    result = formatValue(value, _doubleValueFormatter,
                        it => ((SqlDecimal)it).Value.ToString(_template.DoubleFormatter.Format, _currentCulture),
                        buildFailure("a number", _template.DoubleFormatter.Format));
                else if (value is Decimal)
                    result = formatValue(value, _doubleValueFormatter,
                        it => ((Decimal)it).ToString(_template.DoubleFormatter.Format, _currentCulture),
                        buildFailure("a number", _template.DoubleFormatter.Format));
                else if (value is SqlMoney)
                    result = formatValue(value, _currencyValueFormatter,
                        it => ((SqlMoney)it).Value.ToString(_template.CurrencyFormatter.Format, _currentCulture),
                        buildFailure("currency", _template.CurrencyFormatter.Format));
                else if (value is SqlDateTime)
                {
                    // The choice between date and date-time formatting is made by the native
                    // column type name; the comparison ignores case, so "DATE" matches as well.
                    if (nativeColumnType.Equals("date", StringComparison.OrdinalIgnoreCase))
                        result = formatValue(value, _dateValueFormatter,
                            it => ((SqlDateTime)it).Value.ToString(_template.DateFormatter.Format, _currentCulture),
                            buildFailure("a date", _template.DateFormatter.Format));
                    else
                        result = formatValue(value, _dateTimeValueFormatter,
                            it => ((SqlDateTime)it).Value.ToString(_template.DateTimeFormatter.Format, _currentCulture),
                            buildFailure("a date and time", _template.DateTimeFormatter.Format));
                }
                else if (value is DateTime)
                {
                    if (nativeColumnType.Equals("date", StringComparison.OrdinalIgnoreCase))
                        result = formatValue(value, _dateValueFormatter,
                            it => ((DateTime)it).ToString(_template.DateFormatter.Format, _currentCulture),
                            buildFailure("a date", _template.DateFormatter.Format));
                    else
                        result = formatValue(value, _dateTimeValueFormatter,
                            it => ((DateTime)it).ToString(_template.DateTimeFormatter.Format, _currentCulture),
                            buildFailure("a date and time", _template.DateTimeFormatter.Format));
                }
                else if (value is TimeSpan)
                    result = formatValue(value, _timeValueFormatter,
                        it => (DateTime.MinValue + ((TimeSpan)it)).ToString(_template.TimeFormatter.Format, _currentCulture),
                        buildFailure("a time", _template.TimeFormatter.Format));
                else if (value is SqlBoolean)
                    result = formatValue(value, _booleanValueFormatter,
                        it => ((SqlBoolean)it).Value
                            ? _template.BooleanFormatter.TrueString
                            : _template.BooleanFormatter.FalseString,
                        buildFailure("a boolean", string.Empty));
                else if (value is Boolean)
                    result = formatValue(value, _booleanValueFormatter,
                        it => ((Boolean)it)
                            ? _template.BooleanFormatter.TrueString
                            : _template.BooleanFormatter.FalseString,
                        buildFailure("a boolean", string.Empty));
                else if (value is SqlGuid)
                    result = formatValue(value, _guidValueFormatter,
                        it => ((SqlGuid)it).Value.ToString(_template.GuidFormatter.Format, _currentCulture),
                        buildFailure("a GUID", _template.GuidFormatter.Format));
                else if (value is Guid)
                    result = formatValue(value, _guidValueFormatter,
                        it => ((Guid)it).ToString(_template.GuidFormatter.Format, _currentCulture),
                        buildFailure("a GUID", _template.GuidFormatter.Format));
                else if (value is SqlBinary || value is SqlFileStream)
                    result = formatValue(value, _binaryValueFormatter,
                        it => getDisplayText(),
                        buildFailure("binary data", string.Empty));
                else if (value is Byte[])
                {
                    // A byte array in a geometry or geography column is deserialized and written
                    // as its `ToString` text when `AsText` is set; otherwise the grid's display
                    // text is used.
                    if (columnType == typeof(SqlGeometry))
                        result = formatValue(value, _spatialValueFormatter,
                            it => _template.SpatialFormatter.AsText
                                ? SqlGeometryFromBinary(it).ToString()
                                : getDisplayText(),
                            buildFailure("a spatial value", string.Empty));
                    else if (columnType == typeof(SqlGeography))
                        result = formatValue(value, _spatialValueFormatter,
                            it => _template.SpatialFormatter.AsText
                                ? SqlGeographyFromBinary(it).ToString()
                                : getDisplayText(),
                            buildFailure("a spatial value", string.Empty));
                    else
                        result = formatValue(value, _binaryValueFormatter,
                            it => getDisplayText(),
                            buildFailure("binary data", string.Empty));
                }
                else if (value is SqlXml)
                    result = formatValue(value, _xmlValueFormatter,
                        it => ((SqlXml)it).Value,
                        buildFailure("text", string.Empty));
                else if (value is string)
                    result = formatValue(value, _xmlValueFormatter,
                        it => (string)it,
                        buildFailure("text", string.Empty));
                else
                    result = formatValue(value, _stringValueFormatter,
                        it => getDisplayText(),
                        buildFailure("a string", string.Empty));

                return result;
            }
            catch (FormatException exception)
            {
                // Only `FormatException` is converted here. Other exceptions propagate to `Do`,
                // where the writer is rolled back and the document is reported as failed.
                throw new ApplicationException(string.Format("Unable to prepare data \"{0}\" for scripting: {1}",
                    _template.Name, exception.Message));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string formatValue(object value, Template formatter, Func<object, string> getFormatted,
            Func<Exception, FormatException> buildException)
        {
            var builder = new StringBuilder();

            foreach (var item in formatter.Items)
            {
                var placeholder = item as Placeholder;
                if (placeholder != null)
                {
                    string text;
                    try
                    {
                        text = getFormatted(value);
                    }
                    catch (FormatException exception)
                    {
                        // Only `FormatException` from the conversion is wrapped with the value
                        // kind, format and display text; any other exception propagates unchanged.
                        throw buildException(exception);
                    }

                    // A limit of zero or less means no limit. Example: with a limit of 5,
                    // "abcdefgh" becomes "abcde...". The cut happens before encoding, so the
                    // encoded text can be longer than the limit.
                    if (_template.MaxCharsPerValue > 0)
                        text = text.Length <= _template.MaxCharsPerValue
                            ? text
                            : text.Substring(0, _template.MaxCharsPerValue) + "...";

                    // Only the value is encoded with the template's method; the pattern's own text
                    // parts are appended without encoding.
                    builder.Append(EncodeAlgorithms.Encode(_template.ValuesEncodeMethod, text));
                    continue;
                }

                var plainText = item as PlainText;
                if (plainText != null)
                {
                    builder.Append(plainText.Value);
                }
            }

            return builder.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static FormatException buildFormatException(string valueKind, string format, string displayText,
            Exception exception)
        {
            string message = string.Format("Value cannot be formatted as {0}", valueKind);

            if (format != string.Empty)
                message = message + string.Format(" using format \"{0}\"", format);

            if (displayText.Length > 30)
                displayText = displayText.Substring(0, 30) + "...";

            return new FormatException(string.Format("{0}. Value: \"{1}\". {2}", message, displayText, exception.Message));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SqlGeometry SqlGeometryFromBinary(object value)
        {
            using (var stream = new MemoryStream((byte[])value))
            using (var reader = new BinaryReader(stream))
            {
                var newg = new SqlGeometry();
                newg.Read(reader);
                return newg;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static SqlGeography SqlGeographyFromBinary(object value)
        {
            using (var stream = new MemoryStream((byte[])value))
            using (var reader = new BinaryReader(stream))
            {
                var newg = new SqlGeography();
                newg.Read(reader);
                return newg;
            }
        }
        // ReSharper restore InconsistentNaming
    }
}
