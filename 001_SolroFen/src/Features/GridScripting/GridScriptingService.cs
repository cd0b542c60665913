using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Features.Common;
using SolroFen.Features.Common.DataFormatters;
using SolroFen.Settings;
using SolroFen.Ssms.Editor;
using SolroFen.Ssms.Editor.Scripting.Writers;
using SolroFen.Statistics;
using SolroFen.Utils;
using Context = SolroFen.Features.GridScripting.ScriptingDocumentTemplateContext;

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

        private static readonly string Text = DataType("String"), Number = DataType("Number");

        /// <summary>
        /// SpreadsheetML: a worksheet with a row of column names and a row per grid row for each
        /// selection; a NULL is an empty cell.
        /// </summary>
        private static readonly GridScripterTemplate XmlSpreadsheetTemplate = new GridScripterTemplate
        {
            Name = "XML Spreadsheet",
            Document = "<?xml version=\"1.0\"?>\r\n<?mso-application progid=\"Excel.Sheet\"?>\r\n" +
                       "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">" +
                       "<Worksheet ss:Name=\"Sheet1\"><Table>" + Context.Placeholder(Context.BlockSeparator) + "</Table></Worksheet></Workbook>",
            Selection = "<Row>" + Context.Placeholder(Context.RowHeader) + "</Row>" + Context.Placeholder(Context.RowEntries),
            Header = "<Cell><Data ss:Type=\"String\">" + Context.Placeholder(Context.ColumnName) + "</Data></Cell>",
            Row = "<Row>" + Context.Placeholder(Context.ColumnEntries) + "</Row>",
            Value = "<Cell>" + Context.Placeholder(Context.Value) + "</Cell>",
            StringFormatter = new DataFormatterBase { Pattern = Text },
            NStringFormatter = new DataFormatterBase { Pattern = Text },
            IntegerFormatter = new DataFormatter { Pattern = Number },
            DoubleFormatter = new DataFormatter { Pattern = Number },
            CurrencyFormatter = new DataFormatter { Pattern = Number },
            DateTimeFormatter = new DataFormatter { Format = "yyyy-MM-dd'T'HH:mm:ss.fff", Pattern = DataType("DateTime") },
            DateFormatter = new DataFormatter { Format = "yyyy-MM-dd'T'00:00:00.000", Pattern = DataType("DateTime") },
            TimeFormatter = new DataFormatter { Format = "HH:mm:ss.fff", Pattern = Text },
            BooleanFormatter = new BooleanFormatter { Pattern = DataType("Boolean") },
            GuidFormatter = new DataFormatter { Pattern = Text },
            BinaryFormatter = new DataFormatterBase { Pattern = Text },
            XmlFormatter = new DataFormatterBase { Pattern = Text },
            SpatialFormatter = new SpatialFormatter { Pattern = Text, AsText = true },
            NullString = string.Empty,
            ValuesEncodeMethod = EncodeMethod.XmlEncode,
            UseInvariantCulture = true
        };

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
                    using (var reader = File.OpenText(path))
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
        /// Scripts the current grid's selection with the XML spreadsheet template to the
        /// clipboard, in the background; a failure is shown as a tip.
        /// </summary>
        public void SelectionAsXmlSpreadsheetToClipboard()
        {
            var grid = GridObject.Current;
            if (grid == null)
                return;

            GridScriptingWorker.Do(XmlSpreadsheetTemplate, new Parameter[0], GridDataScope.CurrentGridSelection, ScriptingGranularity.Entire,
                document => new GridScriptingClipboardWriter(grid.GridControl, ClipboardFormat.XmlSpreadsheet),
                (writer, exception) => { },
                exception =>
                {
                    if (exception != null)
                        TipsController.Instance.PlaceTip(exception.Message, TipKind.Error, Tip.ShowForFiveSeconds);
                });
            FeatureCounters.Instance.Invoked(SolroFen.Common.Features.Feature.CopyResultsGridDataAsXmlSpreadsheet);
        }

        private static string DataType(string type)
        {
            return "<Data ss:Type=\"" + type + "\">" + Context.Placeholder(Context.Value) + "</Data>";
        }
    }
}
