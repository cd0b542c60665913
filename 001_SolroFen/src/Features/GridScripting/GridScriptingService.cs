using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using SolroFen.Features.Common;
using SolroFen.Settings;
using SolroFen.Ssms.Editor;
using SolroFen.Ssms.Editor.Scripting.Writers;
using SolroFen.Statistics;
using SolroFen.Utils;

namespace SolroFen.Features.GridScripting
{
    /// <summary>
    /// The user's grid scripter templates, kept as an XML file each in the local data folder, the
    /// paths the scripter saves to, and the copy of a grid selection as an Excel XML
    /// spreadsheet.
    /// </summary>
    public class GridScriptingService
    {
        public static readonly GridScriptingService Instance = new GridScriptingService();

        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(PersistGridScripterTemplate));

        /// <summary>
        /// The SQL types the spreadsheet holds as numbers; any other value is text.
        /// </summary>
        private static readonly Type[] NumberTypes =
            { typeof(SqlByte), typeof(SqlInt16), typeof(SqlInt32), typeof(SqlInt64), typeof(SqlDecimal), typeof(SqlDouble), typeof(SqlSingle), typeof(SqlMoney) };

        private IList<GridScripterTemplate> _items;

        private GridScriptingService()
        {
        }

        public string TemplatesPath
        {
            get { return Path.Combine(LocalApplicationDataDirectory.Instance.Path, "GridScripterTemplates"); }
        }

        /// <summary>
        /// The templates as last read, in the order of their names.
        /// </summary>
        public IList<GridScripterTemplate> Items
        {
            get { return _items ?? (_items = LoadTemplates().ToList<GridScripterTemplate>()); }
        }

        /// <summary>
        /// Reads the templates again, after they were edited.
        /// </summary>
        public void RefreshToolWindowTemplates()
        {
            _items = null;
        }

        /// <summary>
        /// The stored templates, each with the file it came from; a file that cannot be read is
        /// skipped.
        /// </summary>
        public IEnumerable<PersistGridScripterTemplate> LoadTemplates()
        {
            if (!Directory.Exists(TemplatesPath))
                return new PersistGridScripterTemplate[0];

            return Directory.GetFiles(TemplatesPath, "*.xml")
                .Select(path => SafeExecutor.DoFunc(() =>
                {
                    using (var reader = XmlReader.Create(File.OpenText(path), new XmlReaderSettings { CloseInput = true }))
                    {
                        var template = (PersistGridScripterTemplate)Serializer.Deserialize(reader);
                        template.FileName = path;
                        return template;
                    }
                }, exception => null))
                .Where(it => it != null)
                .OrderBy(it => it.Name, StringComparer.CurrentCultureIgnoreCase)
                .ToList();
        }

        /// <summary>
        /// Writes the templates, a new one to a file named after it, and deletes the files of
        /// the removed ones.
        /// </summary>
        public void SaveTemplates(IEnumerable<PersistGridScripterTemplate> templates, IEnumerable<PersistGridScripterTemplate> removed)
        {
            Directory.CreateDirectory(TemplatesPath);
            foreach (var template in removed.Where(it => it.Stored && File.Exists(it.FileName)))
                File.Delete(template.FileName);
            foreach (var template in templates)
            {
                if (!template.Stored)
                    template.FileName = Path.Combine(TemplatesPath, FileUtils.EncodeInvalidCharacters(template.Name) + "." + Guid.NewGuid().ToString("N") + ".xml");
                using (var writer = File.CreateText(template.FileName))
                    Serializer.Serialize(writer, template);
            }
            RefreshToolWindowTemplates();
        }

        /// <summary>
        /// The file of a scripted document: environment variables expanded, and {Year}, {Month},
        /// {Day}, {Hour}, {Minute} and {Second} of now, {Counter} (the document's number),
        /// {SelectionN} (its selection's) and {RowN} (its first row's), each from 1, filled in.
        /// </summary>
        public string BuildScriptingFilePath(string path, GridScriptingDocument document)
        {
            var now = DateTime.Now;
            var tokens = new Dictionary<string, string>
            {
                { "{Year}", now.ToString("yyyy") }, { "{Month}", now.ToString("MM") }, { "{Day}", now.ToString("dd") },
                { "{Hour}", now.ToString("HH") }, { "{Minute}", now.ToString("mm") }, { "{Second}", now.ToString("ss") },
                { "{Counter}", (document.Index + 1).ToString(CultureInfo.InvariantCulture) },
                { "{SelectionN}", (document.AncestorBlockIndex + 1).ToString(CultureInfo.InvariantCulture) },
                { "{RowN}", (document.Blocks.First().FirstCell.Row + 1).ToString(CultureInfo.InvariantCulture) }
            };
            return tokens.Aggregate(Environment.ExpandEnvironmentVariables(path), (result, it) => StringUtils.Replace(result, it.Key, it.Value));
        }

        /// <summary>
        /// True when the active editor has a results grid with rows.
        /// </summary>
        public bool SelectionAsXmlSpreadsheetToClipboardAvailable()
        {
            var grid = GridObject.Current;
            return grid != null && grid.RowCount > 0;
        }

        /// <summary>
        /// Copies the current grid's selection to the clipboard as an Excel XML spreadsheet
        /// (SpreadsheetML): a worksheet with a row of column names and a row per grid row for
        /// each selection, each name and value as the grid shows it, escaped for XML; a NULL is
        /// an empty cell.
        /// </summary>
        public void SelectionAsXmlSpreadsheetToClipboard()
        {
            var grid = GridObject.Current;
            if (grid == null)
                return;

            var xml = new StringBuilder("<?xml version=\"1.0\"?>\r\n<?mso-application progid=\"Excel.Sheet\"?>\r\n" +
                "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\"><Worksheet ss:Name=\"Sheet1\"><Table>");
            foreach (var block in GridBlock.GetBlocks(new[] { grid }, GridDataScope.CurrentGridSelection))
            {
                xml.Append("<Row>").Append(string.Concat(block.GetColumns().Select(column => Cell("String", grid.GetColumn(column).Name)))).Append("</Row>");
                foreach (var row in block.GetRows())
                    xml.Append("<Row>").Append(string.Concat(block.GetColumns().Select(column => Cell(grid, row, column)))).Append("</Row>");
            }
            var writer = new GridScriptingClipboardWriter(grid.GridControl, ClipboardFormat.XmlSpreadsheet);
            writer.Write(xml.Append("</Table></Worksheet></Workbook>").ToString());
            writer.Release();
            FeatureCounters.Instance.Invoked(SolroFen.Common.Features.Feature.CopyResultsGridDataAsXmlSpreadsheet);
        }

        private static string Cell(GridObject grid, long row, int column)
        {
            var value = grid.GetValue(row, column);
            return value == null || value is INullable && ((INullable)value).IsNull ? "<Cell></Cell>"
                : Cell(NumberTypes.Contains(grid.GetColumn(column).Type) ? "Number" : "String", grid.GetDisplayValue(row, column));
        }

        private static string Cell(string type, string text)
        {
            return "<Cell><Data ss:Type=\"" + type + "\">" + EncodeAlgorithms.Encode(EncodeMethod.XmlEncode, text) + "</Data></Cell>";
        }
    }
}
