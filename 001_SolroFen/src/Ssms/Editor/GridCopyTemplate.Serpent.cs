/*
 * Holds one grid-copy scripting template as a plain settings object. It has a set of nested text
 * fragments that lay out selections, header rows, data rows, column names and values. It also
 * carries per-type value formatters, NULL text, an encoding choice, a per-value length cap and
 * file-save options. Component-model attributes give each property a category, caption and help
 * text and hide a few, so the object can be edited in a property grid. The constructor gives every
 * layout fragment an empty string and every formatter a fresh instance. GetDefaults builds the
 * predefined set from resource strings, and ResetToSample clears only the layout text and the
 * culture flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;

using SolroFen.Features.Common;
using SolroFen.Features.Common.DataFormatters;
using NLog;
using SolroFen.Features.GridScripting;
using SolroFen.Properties;

namespace SolroFen.Ssms.Editor
{
    /// <summary>
    /// The Obsolete attribute points new code to GridScripterTemplate, and any code that still
    /// names this class gets an obsolete warning at build time. The class only stores settings and
    /// builds defaults; it holds no scripting logic of its own.
    /// </summary>
    [Obsolete("Use instead GridScripterTemplate")]
    public class GridCopyTemplate
    {
        /// <summary>
        /// Token texts a fragment may contain, each matching a token named in the Description of
        /// the property that allows it, such as {Selections} inside Document. As C# constants their
        /// values are copied into every assembly that reads them, so changing a spelling needs
        /// those assemblies rebuilt too.
        /// </summary>
        public const string SelectionsHolder = "{Selections}";
        /// <summary>
        /// {SelectionN} is allowed in the Selection fragment and is also listed among the SavePath
        /// tokens.
        /// </summary>
        public const string SelectionNumberHolder = "{SelectionN}";
        public const string HeadersRowHolder = "{HeadersRow}";
        /// <summary>
        /// {Rows} sits inside Selection and is made of Row items joined by RowsSeparator, going by
        /// the Description texts below.
        /// </summary>
        public const string RowsHolder = "{Rows}";
        /// <summary>
        /// {RowN} appears both in the Row fragment's token list and in the SavePath token list.
        /// </summary>
        public const string RowNumberHolder = "{RowN}";
        /// <summary>
        /// Inside Row, {ColumnNames} is built from ColumnName items and {Values} from Value items,
        /// each joined by its own separator property, per the Description texts.
        /// </summary>
        public const string ColumnNamesHolder = "{ColumnNames}";
        public const string ValuesHolder = "{Values}";
        /// <summary>
        /// {ColumnName} is accepted in three fragments: Header, ColumnName and Value.
        /// </summary>
        public const string ColumnNameHolder = "{ColumnName}";
        public const string ValueHolder = "{Value}";

        /// <summary>
        /// The constructor and ResetToSample both set this caption to empty, and every entry from
        /// GetDefaults takes it from a resource string.
        /// </summary>
        [Category("General")]
        [DisplayName("Template Name")]
        [Description("Name used to display template in grid context menu")]
        public string Name { get; set; }

        /// <summary>
        /// Browsable(false) hides this from the property grid. This class never assigns it, so it
        /// stays at the int default 0, which matches its DefaultValue, unless set elsewhere.
        /// </summary>
        [DefaultValue(0)]
        [Browsable(false)]
        public int PatchState { get; set; }

        /// <summary>
        /// Also hidden from the property grid, so only code can change it. Of the predefined
        /// templates, three set it from resources and the rest keep the constructor's empty string.
        /// </summary>
        [Description("Scripted data will be saved to disk under this extension and will be opened by program, specified in 'Open with...' property. Leave 'Open with...' property empty if you want file to be opened by default program associated with extension.")]
        [Category("General")]
        [Browsable(false)]
        [DisplayName("Save as File Type")]
        public string FileExtension { get; set; }

        /// <summary>
        /// Every template built in this class leaves this empty, which the Description ties to the
        /// system's default handler for the saved file's extension.
        /// </summary>
        [Description("Specify executable used to open generated file. Leave blank if you want file to be opened by system default application (Shell.Open)")]
        [DisplayName("Open with...")]
        [Category("General")]
        public string OpenWithApplication { get; set; }

        /// <summary>
        /// This is the outermost fragment. Each layout fragment's DefaultValue is the empty string
        /// the constructor assigns, so a property grid shows an untouched fragment as unchanged and
        /// an edited one as changed.
        /// </summary>
        [DisplayName("Document")]
        [DefaultValue("")]
        [Category("Scripting Template")]
        [Description("Top level node.\r\nFollowing tokens can be used:{Selections}, \\r, \\n, \\t")]
        public string Document { get; set; }

        /// <summary>
        /// Scripted once per selection block. The nesting runs Document, then Selection, then
        /// Header and Row, then ColumnName and Value inside Row, with a separator property at each
        /// repeating level.
        /// </summary>
        [DisplayName("Selection")]
        [DefaultValue("")]
        [Category("Scripting Template")]
        [Description("This node is scripted per Selection block (Results Grid supports multiple selections).\r\nFollowing tokens can be used:{SelectionN}, {HeadersRow}, {Rows}, \\r, \\n, \\t")]
        public string Selection { get; set; }

        /// <summary>
        /// A separator goes only between neighbouring items: for selections A, B and C with a
        /// separator of "," the Description implies "A,B,C", with nothing before A or after C, and
        /// a single selection gets no separator at all.
        /// </summary>
        [DisplayName("SelectionsSeparator")]
        [DefaultValue("")]
        [Description("Separator, inserted between {Selection} nodes within {Selections}.\r\nFollowing tokens can be used:\\r, \\n, \\t")]
        [Category("Scripting Template")]
        public string SelectionsSeparator { get; set; }

        /// <summary>
        /// One Header per column makes up {HeadersRow}. For columns Id, Name and Age, a Header of
        /// "[{ColumnName}]" and a HeadersSeparator of ", " would give "[Id], [Name], [Age]", going
        /// by the descriptions.
        /// </summary>
        [DisplayName("Header")]
        [DefaultValue("")]
        [Category("Scripting Template")]
        [Description("Represents single Header within {HeadersRow}, which can be used to script ColumnNames before scripting data rows.\r\nAt this level you can use following tokens:{ColumnName}, \\r, \\n, \\t")]
        public string Header { get; set; }

        /// <summary>
        /// Like the other separators, this accepts only the escape sequences listed in its
        /// Description, no data tokens.
        /// </summary>
        [Category("Scripting Template")]
        [DefaultValue("")]
        [DisplayName("HeadersSeparator")]
        [Description("Separator inserted between {Header} nodes within {HeadersRow}.\r\nAt this level you can use following tokens:\\r, \\n, \\t")]
        public string HeadersSeparator { get; set; }

        /// <summary>
        /// Scripted once per data row. Unlike Header, it can repeat the column names through
        /// {ColumnNames}, which draws on the ColumnName fragment rather than on Header.
        /// </summary>
        [Description("Represents single Row within {Rows}.\r\nAt this level you can use following tokens:{RowN}, {ColumnNames}, {Values}, \\r, \\n, \\t")]
        [Category("Scripting Template")]
        [DefaultValue("")]
        [DisplayName("Row")]
        public string Row { get; set; }

        /// <summary>
        /// This separator joins Row items the same way SelectionsSeparator joins selections.
        /// </summary>
        [DisplayName("RowsSeparator")]
        [Category("Scripting Template")]
        [DefaultValue("")]
        [Description("Separator inserted between {Row} nodes within {Rows}.\r\nAt this level you can use following tokens:\\r, \\n, \\t")]
        public string RowsSeparator { get; set; }

        /// <summary>
        /// Only one predefined template fills this fragment and its separator; all the others leave
        /// both empty.
        /// </summary>
        [DefaultValue("")]
        [DisplayName("ColumnName")]
        [Description("Represents single ColumnName within {ColumnNames}.\r\n At this level you can use following tokens:{ColumnName}, \\r, \\n, \\t")]
        [Category("Scripting Template")]
        public string ColumnName { get; set; }

        /// <summary>
        /// Joins ColumnName items inside {ColumnNames}, the way RowsSeparator joins rows.
        /// </summary>
        [Category("Scripting Template")]
        [DisplayName("ColumnNamesSeparator")]
        [Description("Separator inserted between {ColumnName} nodes within {ColumnNames}.\r\nAt this level you can use following tokens:, \\r, \\n, \\t")]
        [DefaultValue("")]
        public string ColumnNamesSeparator { get; set; }

        /// <summary>
        /// Per-cell fragment. Besides {Value} it may name {ColumnName}, so each cell can carry its
        /// own column's name. The Data Formatters properties below describe how the value text
        /// itself is produced.
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Value")]
        [Description("Represents single {Value} within {Values}.\r\nAt this level you can use following tokens:{Value}, {ColumnName}, \\r, \\n, \\t")]
        [Category("Scripting Template")]
        public string Value { get; set; }

        /// <summary>
        /// Joins Value items within {Values}. Several predefined templates reuse one resource for
        /// this and for other separators.
        /// </summary>
        [Description("Separator inserted between {Value} nodes within {Values}.\r\nAt this level you can use following tokens:, \\r, \\n, \\t")]
        [DisplayName("ValuesSeparator")]
        [DefaultValue("")]
        [Category("Scripting Template")]
        public string ValuesSeparator { get; set; }

        /// <summary>
        /// String, Binary and Xml are typed DataFormatterBase and are only ever given a Pattern in
        /// this class. ExpandableObjectConverter lets a property grid unfold a formatter's members
        /// in place instead of showing one text cell.
        /// </summary>
        [Description("Formatter for String values")]
        [Category("Data Formatters")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DisplayName("String Formatter")]
        public DataFormatterBase StringFormatter { get; set; }

        /// <summary>
        /// The constructor gives Integer, Double and Currency a Format only, while DateTime, Date,
        /// Time and Guid get both a Format and a Pattern.
        /// </summary>
        [DisplayName("Integer")]
        [Category("Data Formatters")]
        [Description("Integer Formatter")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public DataFormatter IntegerFormatter { get; set; }

        /// <summary>
        /// Every predefined template that sets this uses the same Format resource as Currency.
        /// </summary>
        [Category("Data Formatters")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Description("Double Formatter")]
        [DisplayName("Double")]
        public DataFormatter DoubleFormatter { get; set; }

        /// <summary>
        /// Every predefined template that sets it reuses the Double Format resource for Currency as
        /// well.
        /// </summary>
        [Category("Data Formatters")]
        [DisplayName("Currency")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Description("Currency Formatter")]
        public DataFormatter CurrencyFormatter { get; set; }

        /// <summary>
        /// DateTime, Date and Time each get their own Format resource in the predefined templates,
        /// while several of them share one Pattern resource.
        /// </summary>
        [Description("DateTime Formatter")]
        [Category("Data Formatters")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DisplayName("DateTime")]
        public DataFormatter DateTimeFormatter { get; set; }

        [DisplayName("Date")]
        [Description("Date Formatter")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Category("Data Formatters")]
        public DataFormatter DateFormatter { get; set; }

        [Category("Data Formatters")]
        [DisplayName("Time")]
        [Description("Time Formatter")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public DataFormatter TimeFormatter { get; set; }

        /// <summary>
        /// BooleanFormatter is its own type. The constructor and several predefined templates
        /// create it with no member set, and only two predefined templates give it a Pattern.
        /// </summary>
        [Description("Boolean Formatter")]
        [DisplayName("Boolean")]
        [Category("Data Formatters")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public BooleanFormatter BooleanFormatter { get; set; }

        /// <summary>
        /// Every template here gives Guid either a literal empty Format or the EmptyString
        /// resource, so only its Pattern varies between them.
        /// </summary>
        [Category("Data Formatters")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DisplayName("Guid")]
        [Description("Guid Formatter")]
        public DataFormatter GuidFormatter { get; set; }

        /// <summary>
        /// Some predefined templates fill Binary's Pattern from the same resource as their Value
        /// fragment.
        /// </summary>
        [Category("Data Formatters")]
        [DisplayName("Binary")]
        [Description("Binary Formatter")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public DataFormatterBase BinaryFormatter { get; set; }

        /// <summary>
        /// Like String and Binary, this is typed DataFormatterBase and carries only a Pattern here.
        /// </summary>
        [Description("Xml Formatter")]
        [Category("Data Formatters")]
        [DisplayName("Xml")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public DataFormatterBase XmlFormatter { get; set; }

        /// <summary>
        /// SpatialFormatter is its own type and is built with a Pattern only. The entry named from
        /// the BasicSqlInsert resources does not set it, so it keeps the constructor's empty
        /// Pattern.
        /// </summary>
        [Description("Spatial data types formatter")]
        [Category("Data Formatters")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DisplayName("Spatial")]
        public SpatialFormatter SpatialFormatter { get; set; }

        /// <summary>
        /// The constructor's "NULL" matches the DefaultValue, and predefined templates that do not
        /// set this keep that text.
        /// </summary>
        [DefaultValue("NULL")]
        [DisplayName("NULL")]
        [Description("String used for NULL values")]
        [Category("Data Formatters")]
        public string NullString { get; set; }

        /// <summary>
        /// This is false after construction and after ResetToSample. Every predefined template
        /// except the first turns it on.
        /// </summary>
        [DisplayName("Use Invariant Culture")]
        [Description("Set to True if you want to have Numbers and Dates to be formatted using invariant culture")]
        [Category("Data Formatters")]
        [DefaultValue(false)]
        public bool UseInvariantCulture { get; set; }

        /// <summary>
        /// The predefined templates use None, SqlEncode, XmlEncode or HtmlEncode; those that set
        /// nothing keep None from the constructor.
        /// </summary>
        [DefaultValue(EncodeMethod.None)]
        [DisplayName("Encode Method")]
        [Description("Method, used as post-processing for values")]
        [Category("Data Formatters")]
        public EncodeMethod ValuesEncodeMethod { get; set; }

        /// <summary>
        /// Zero means no cap. Only one predefined template sets a cap, of 1024 chars, so a
        /// 5,000-char cell there would come out at no more than 1,024 chars, while other templates
        /// pass it at full length.
        /// </summary>
        [DefaultValue(0)]
        [Category("Data Formatters")]
        [DisplayName("Max Chars per Value")]
        [Description("Maximum count of chars returned by any single value. 0 - no limit.")]
        public int MaxCharsPerValue { get; set; }

        /// <summary>
        /// The constructor's Entire matches this DefaultValue, and the predefined templates that
        /// set it also use Entire.
        /// </summary>
        [Description("Allows to define when to start scripting into the new file")]
        [DefaultValue(ScriptingGranularity.Entire)]
        [Category("General")]
        [DisplayName("Save Granularity")]
        public ScriptingGranularity SaveGranularity { get; set; }

        /// <summary>
        /// This is off after construction. Two predefined templates turn it on.
        /// </summary>
        [DisplayName("Replace Template Parameters BEFORE scripting")]
        [Description("Invoke SolroFen Template Parameters replacement dialog BEFORE running scripting routine. You can use standard SSMS template parameters in form <parameter_name, data_type, value>. Set to FALSE if your script creates parameters that have to be replaced AFTER scripting is done. In this case use Ctrl-Shift-M shortcut of SSMS to call native Tamplate Parameters replacement dialog.")]
        [DefaultValue(false)]
        [Category("General")]
        public bool InvokeParametersReplacement { get; set; }

        /// <summary>
        /// The DefaultValue holds the text with %APPDATA% unexpanded, while the constructor stores
        /// it already expanded. Whenever APPDATA is defined, the stored value differs from the
        /// attribute and a property grid shows it as changed.
        /// </summary>
        [Description("You can use: environment variables, {Year}, {Month}, {Day}, {Hour}, {Minute}, {Second}, {Counter}, {SelectionN}, {RowN}")]
        [DefaultValue("%APPDATA%\\SolroFen\\{Year}{Month}{Day}_{Hour}{Minute}{Second}.txt")]
        [Category("General")]
        [DisplayName("Save Path")]
        public string SavePath { get; set; }

        /// <summary>
        /// Object initializers such as those in GetDefaults run after this body and override only
        /// the properties they name. Anything they omit keeps the values set here.
        /// </summary>
        public GridCopyTemplate()
        {
            this.Name = "";
            this.FileExtension = "";
            this.OpenWithApplication = "";
            this.Document = "";
            this.Selection = "";
            this.SelectionsSeparator = "";
            this.Header = "";
            this.HeadersSeparator = "";
            this.ColumnName = "";
            this.ColumnNamesSeparator = "";
            this.Row = "";
            this.RowsSeparator = "";
            this.Value = "";
            this.ValuesSeparator = "";
            // Each formatter gets its own new instance, so no two templates share a formatter
            // object after construction and editing one leaves the others alone.
            this.StringFormatter = new DataFormatterBase() { Pattern = "" };
            this.IntegerFormatter = new DataFormatter() { Format = "" };
            this.DoubleFormatter = new DataFormatter() { Format = "" };
            this.CurrencyFormatter = new DataFormatter() { Format = "" };
            // The date and time formatters and Guid start with both Format and Pattern empty.
            this.DateTimeFormatter = new DataFormatter() { Format = "", Pattern = "" };
            this.DateFormatter = new DataFormatter() { Format = "", Pattern = "" };
            this.TimeFormatter = new DataFormatter() { Format = "", Pattern = "" };
            this.BooleanFormatter = new BooleanFormatter();
            this.GuidFormatter = new DataFormatter() { Format = "", Pattern = "" };
            this.BinaryFormatter = new DataFormatterBase() { Pattern = "" };
            this.XmlFormatter = new DataFormatterBase() { Pattern = "" };
            this.SpatialFormatter = new SpatialFormatter() { Pattern = "" };
            this.UseInvariantCulture = false;
            // Matches the DefaultValue of "NULL" on NullString.
            this.NullString = "NULL";
            this.ValuesEncodeMethod = EncodeMethod.None;
            this.SaveGranularity = ScriptingGranularity.Entire;
            // ExpandEnvironmentVariables replaces only %name% pairs. If APPDATA is folder D, the
            // result is D followed by \SolroFen\ and the brace tokens, which pass through
            // unchanged; an undefined variable is left as written.
            this.SavePath = Environment.ExpandEnvironmentVariables("%APPDATA%\\SolroFen\\{Year}{Month}{Day}_{Hour}{Minute}{Second}.txt");
            this.InvokeParametersReplacement = false;
        }

        /// <summary>
        /// Clears the eleven layout fragments plus Name, FileExtension and OpenWithApplication, and
        /// turns UseInvariantCulture off. The formatters, NullString, ValuesEncodeMethod,
        /// MaxCharsPerValue, SaveGranularity, SavePath and InvokeParametersReplacement keep what
        /// they held, so a reset template still formats values as before.
        /// </summary>
        public void ResetToSample()
        {
            this.Name = "";
            this.FileExtension = "";
            this.OpenWithApplication = "";
            this.Document = "";
            this.Selection = "";
            this.SelectionsSeparator = "";
            this.Header = "";
            this.HeadersSeparator = "";
            this.Row = "";
            this.RowsSeparator = "";
            this.ColumnName = "";
            this.ColumnNamesSeparator = "";
            this.Value = "";
            this.ValuesSeparator = "";
            this.UseInvariantCulture = false;
        }

        /// <summary>
        /// Builds nine predefined templates in a fixed order, which callers see as list order. Each
        /// call creates new objects, so a caller may edit or keep them without affecting the next
        /// call's result. Every entry starts from the constructor values, and its text comes from
        /// resource strings, so the layouts themselves live in the resources.
        /// </summary>
        public static List<GridCopyTemplate> GetDefaults()
        {
            List<GridCopyTemplate> r = new List<GridCopyTemplate>();
            // Sets only the name and layout fragments, keeping the constructor's empty formatters,
            // NULL text, no encoding and current-culture formatting. It is the only predefined
            // template that leaves UseInvariantCulture off.
            r.Add(new GridCopyTemplate
            {
                Name = Properties.Resources.GridScripting_DefaultTemplateName_1,
                Document = Properties.Resources.PredefinedTemplate_MicrosoftList_1,
                Selection = Properties.Resources.PredefinedTemplate_MicrosoftList_2,
                SelectionsSeparator = Properties.Resources.PredefinedTemplate_MicrosoftList_3,
                Row = Properties.Resources.PredefinedTemplate_MicrosoftList_4,
                RowsSeparator = Properties.Resources.PredefinedTemplate_MicrosoftList_5,
                Value = Properties.Resources.PredefinedTemplate_MicrosoftList_6,
                ValuesSeparator = Properties.Resources.PredefinedTemplate_MicrosoftList_7,
            });
            // Uses SQL encoding and sets every formatter. Its Selection fragment is shared with
            // the first entry. The Integer, Double, Currency, Boolean and Binary formatters all
            // take the same ManualBasic integer Pattern resource.
            r.Add(new GridCopyTemplate
                  {
                      Name = Properties.Resources.GridScripting_ManualBasic_DefaultTemplateName_2,
                      Document = Properties.Resources.GridScripting_ManualBasic_TemplateDocument,
                      Selection = Properties.Resources.PredefinedTemplate_MicrosoftList_2,
                      SelectionsSeparator = Properties.Resources.GridScripting_ManualBasic_TemplateSelectionsSeparator,
                      Row =  Properties.Resources.GridScripting_ManualBasic_TemplateRow,
                      RowsSeparator = Properties.Resources.GridScripting_ManualBasic_TemplateSelectionsSeparator,
                      Value = Properties.Resources.GridScripting_ManualBasic_TemplateValue,
                      ValuesSeparator = Properties.Resources.GridScripting_ManualBasic_TemplateValuesSeparator,
                      UseInvariantCulture = true,
                      StringFormatter = new DataFormatterBase(){Pattern=Properties.Resources.GridScripting_ManualBasic_StringFormatterPattern},
                      IntegerFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_ManualBasic_IntegerDefaultFormatterFormat,Pattern = Properties.Resources.GridScripting_ManualBasic_IntegerFormatterPattern},
                      DoubleFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_ManualBasic_DoubleDefaultFormatterFormat,Pattern = Properties.Resources.GridScripting_ManualBasic_IntegerFormatterPattern},
                      CurrencyFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_ManualBasic_DoubleDefaultFormatterFormat,Pattern = Properties.Resources.GridScripting_ManualBasic_IntegerFormatterPattern},
                      DateTimeFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_ManualBasic_DateTimeDefaultFormatterFormat,Pattern = Properties.Resources.GridScripting_ManualBasic_StringFormatterPattern},
                      DateFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_ManualBasic_DateDefaultFormatterFormat,Pattern = Properties.Resources.GridScripting_ManualBasic_StringFormatterPattern},
                      TimeFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_ManualBasic_TimeDefaultFormatterFormat,Pattern = Properties.Resources.GridScripting_ManualBasic_StringFormatterPattern},
                      BooleanFormatter = new BooleanFormatter() {Pattern = Properties.Resources.GridScripting_ManualBasic_IntegerFormatterPattern},
                      GuidFormatter = new DataFormatter() {Format="", Pattern = Properties.Resources.GridScripting_ManualBasic_StringFormatterPattern},
                      BinaryFormatter = new DataFormatterBase() {Pattern = Properties.Resources.GridScripting_ManualBasic_IntegerFormatterPattern},
                      XmlFormatter = new DataFormatterBase() {Pattern = Properties.Resources.GridScripting_ManualBasic_StringFormatterPattern},
                      SpatialFormatter = new SpatialFormatter() {Pattern = Properties.Resources.GridScripting_ManualBasic_BinaryFormatterPattern},
                      NullString =Properties.Resources.GridScripting_ManualBasic_NullString,
                      ValuesEncodeMethod = EncodeMethod.SqlEncode,
                      SaveGranularity = ScriptingGranularity.Entire,
                      SavePath = Environment.ExpandEnvironmentVariables("%APPDATA%\\SolroFen\\{Year}{Month}{Day}_{Hour}{Minute}{Second}.txt"),
                  });

            // Sets FileExtension and Header but leaves SpatialFormatter and the ColumnName
            // fragment at their constructor values. Integer, Double and Currency get only a
            // Format, and BinaryFormatter's Pattern reuses this entry's Value fragment resource.
            r.Add(new GridCopyTemplate
            {
                Name = Properties.Resources.GridScripting_BasicSqlInsert_DefaultTemplateName_3,
                FileExtension = Properties.Resources.GridScripting_BasicSqlInsert_FileExtension,
                Document = Properties.Resources.PredefinedTemplate_MicrosoftList_1,
                Selection = Properties.Resources.GridScripting_BasicSqlInsert_TemplateSelection,
                SelectionsSeparator = Properties.Resources.GridScripting_BasicSqlInsert_TemplateSelectionsSeparator,
                Header = Properties.Resources.GridScripting_BasicSqlInsert_TemplateHeader,
                HeadersSeparator = Properties.Resources.GridScripting_BasicSqlInsert_HeadersSeparator,
                Row = Properties.Resources.GridScripting_BasicSqlInsert_TemplateRow,
                RowsSeparator = Properties.Resources.GridScripting_BasicSqlInsert_TemplateRowsSeparator,
                Value = Properties.Resources.GridScripting_BasicSqlInsert_TemplateValue,
                ValuesSeparator = Properties.Resources.GridScripting_BasicSqlInsert_TemplateValuesSeparator,
                UseInvariantCulture = true,
                StringFormatter = new DataFormatterBase(){Pattern=Properties.Resources.GridScripting_BasicSqlInsert_StringFormatterPattern},
                IntegerFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_ManualBasic_IntegerDefaultFormatterFormat},
                DoubleFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_ManualBasic_DoubleDefaultFormatterFormat},
                CurrencyFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_ManualBasic_DoubleDefaultFormatterFormat},
                DateTimeFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_ManualBasic_DateTimeDefaultFormatterFormat,Pattern=Properties.Resources.GridScripting_BasicSqlInsert_StringFormatterPattern},
                DateFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_ManualBasic_DateDefaultFormatterFormat,Pattern=Properties.Resources.GridScripting_BasicSqlInsert_StringFormatterPattern},
                TimeFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_ManualBasic_TimeDefaultFormatterFormat,Pattern=Properties.Resources.GridScripting_BasicSqlInsert_StringFormatterPattern},
                BooleanFormatter = new BooleanFormatter() {},
                GuidFormatter = new DataFormatter() {Format="", Pattern = Properties.Resources.GridScripting_BasicSqlInsert_StringFormatterPattern},
                BinaryFormatter = new DataFormatterBase() {Pattern = Properties.Resources.GridScripting_BasicSqlInsert_TemplateValue},
                XmlFormatter = new DataFormatterBase() {Pattern = Properties.Resources.GridScripting_BasicSqlInsert_StringFormatterPattern},
                NullString =Properties.Resources.GridScripting_BasicSqlInsert_NullString,
                ValuesEncodeMethod = EncodeMethod.SqlEncode,
                SaveGranularity = ScriptingGranularity.Entire,
                SavePath = Environment.ExpandEnvironmentVariables("%APPDATA%\\SolroFen\\{Year}{Month}{Day}_{Hour}{Minute}{Second}.txt"),
            });

            // This is the only entry with a value length cap. Along with the entry named from the
            // CsvXml resources, it is one of two using XML encoding. Its SavePath comes from a
            // resource and is expanded the same way as the constructor's.
            r.Add(new GridCopyTemplate
            {
                Name = Properties.Resources.GridScripting_OperatorWebmail_DefaultTemplateName_6,
                Document = Properties.Resources.GridScripting_OperatorWebmail_TemplateDocument,
                Selection = Properties.Resources.GridScripting_OperatorWebmail_TemplateSelection,
                SelectionsSeparator = Properties.Resources.PredefinedTemplate_MicrosoftList_7,
                Header = Properties.Resources.GridScripting_OperatorWebmail_TemplateHeader,
                HeadersSeparator = Properties.Resources.PredefinedTemplate_MicrosoftList_7,
                Row = Properties.Resources.GridScripting_OperatorWebmail_TemplateRow,
                RowsSeparator = Properties.Resources.PredefinedTemplate_MicrosoftList_7,
                Value = Properties.Resources.GridScripting_BasicSqlInsert_TemplateValue,
                ValuesSeparator = Properties.Resources.PredefinedTemplate_MicrosoftList_7,
                SavePath = Environment.ExpandEnvironmentVariables(Properties.Resources.GridScripting_OperatorWebmail_SavePath),
                StringFormatter = new DataFormatterBase(){Pattern=Properties.Resources.GridScripting_OperatorWebmail_StringFormatterPattern},
                IntegerFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_ManualBasic_IntegerDefaultFormatterFormat,Pattern = Properties.Resources.EmptyString},
                DoubleFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_ManualBasic_DoubleDefaultFormatterFormat,Pattern= Properties.Resources.EmptyString},
                CurrencyFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_ManualBasic_DoubleDefaultFormatterFormat,Pattern= Properties.Resources.EmptyString},
                DateTimeFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_OperatorWebmail_DateTimeDefaultFormatterFormat,Pattern=Properties.Resources.GridScripting_OperatorWebmail_DateTimeFormatterPattern},
                DateFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_OperatorWebmail_DateDefaultFormatterFormat,Pattern=Properties.Resources.GridScripting_OperatorWebmail_DateFormatterPattern},
                TimeFormatter = new DataFormatter() {Format=Properties.Resources.GridScripting_OperatorWebmail_TimeDefaultFormatterFormat,Pattern=Properties.Resources.GridScripting_OperatorWebmail_TimeFormatterPattern},
                BooleanFormatter = new BooleanFormatter() {Pattern = Properties.Resources.GridScripting_OperatorWebmail_BooleanFormatterPattern},
                GuidFormatter = new DataFormatter() {Format=Properties.Resources.EmptyString, Pattern = Properties.Resources.GridScripting_OperatorWebmail_StringFormatterPattern},
                BinaryFormatter = new DataFormatterBase() {Pattern = Properties.Resources.GridScripting_OperatorWebmail_StringFormatterPattern},
                XmlFormatter = new DataFormatterBase() {Pattern = Properties.Resources.GridScripting_OperatorWebmail_StringFormatterPattern},
                SpatialFormatter = new SpatialFormatter() {Pattern = Properties.Resources.GridScripting_OperatorWebmail_StringFormatterPattern},
                NullString =Properties.Resources.GridScripting_OperatorWebmail_NullString,
                ValuesEncodeMethod = EncodeMethod.XmlEncode,
                MaxCharsPerValue = 1024,
                UseInvariantCulture = true,
            });

            // The only entry that fills ColumnName and ColumnNamesSeparator, and it asks for
            // parameter replacement before scripting. Header and ColumnName share one resource,
            // and so do HeadersSeparator, ColumnNamesSeparator and ValuesSeparator.
            r.Add(new GridCopyTemplate
            {
                Name =Properties.Resources.GridScripting_DtmlInsert_DefaultTemplateName_8,
                Document = Properties.Resources.PredefinedTemplate_MicrosoftList_1,
                Selection = Properties.Resources.PredefinedTemplate_MicrosoftList_2,
                SelectionsSeparator =Properties.Resources.PredefinedTemplate_MicrosoftList_3,
                Header = Properties.Resources.GridScripting_BasicSqlInsert_TemplateHeader,
                HeadersSeparator = Properties.Resources.GridScripting_BasicSqlInsert_TemplateRowsSeparator,
                Row =Properties.Resources.GridScripting_DtmlInsert_TemplateRow,
                RowsSeparator = Properties.Resources.PredefinedTemplate_MicrosoftList_7,
                ColumnName = Properties.Resources.GridScripting_BasicSqlInsert_TemplateHeader,
                ColumnNamesSeparator = Properties.Resources.GridScripting_BasicSqlInsert_TemplateRowsSeparator,
                Value =Properties.Resources.GridScripting_BasicSqlInsert_TemplateValue,
                ValuesSeparator = Properties.Resources.GridScripting_BasicSqlInsert_TemplateRowsSeparator,

                UseInvariantCulture = true,
                InvokeParametersReplacement = true,

                StringFormatter = new DataFormatterBase() {Pattern = Properties.Resources.GridScripting_BasicSqlInsert_StringFormatterPattern},
                IntegerFormatter = new DataFormatter()
                                   {Format = Properties.Resources.GridScripting_ManualBasic_IntegerDefaultFormatterFormat},
                DoubleFormatter = new DataFormatter()
                                  {Format = Properties.Resources.GridScripting_ManualBasic_DoubleDefaultFormatterFormat},
                CurrencyFormatter = new DataFormatter()
                                    {
                                        Format = Properties.Resources.GridScripting_ManualBasic_DoubleDefaultFormatterFormat,
                                        Pattern = Properties.Resources.GridScripting_DtmlInsert_IntegerFormatterPattern
                                    },
                DateTimeFormatter = new DataFormatter()
                                    {
                                        Format = Properties.Resources.GridScripting_ManualBasic_DateTimeDefaultFormatterFormat,
                                        Pattern = Properties.Resources.GridScripting_DtmlInsert_StringFormatterPattern
                                    },
                DateFormatter = new DataFormatter()
                                {
                                    Format = Properties.Resources.GridScripting_ManualBasic_DateDefaultFormatterFormat,
                                    Pattern = Properties.Resources.GridScripting_DtmlInsert_DateFormatterPattern
                                },
                TimeFormatter = new DataFormatter()
                                {
                                    Format = Properties.Resources.GridScripting_ManualBasic_TimeDefaultFormatterFormat,
                                    Pattern = Properties.Resources.GridScripting_DtmlInsert_TimeFormatterPattern
                                },
                BooleanFormatter = new BooleanFormatter(),
                GuidFormatter = new DataFormatter()
                                {Format = "", Pattern = Properties.Resources.GridScripting_DtmlInsert_GuidFormatterPattern},
                BinaryFormatter = new DataFormatterBase()
                                  {
                                      Pattern = Properties.Resources.GridScripting_BasicSqlInsert_TemplateValue
                                  },
                XmlFormatter = new DataFormatterBase()
                               {Pattern = Properties.Resources.GridScripting_DtmlInsert_XmlFormatterPattern},
                SpatialFormatter = new SpatialFormatter()
                                   {Pattern = Properties.Resources.GridScripting_BasicSqlInsert_StringFormatterPattern},
                NullString = Properties.Resources.GridScripting_BasicSqlInsert_NullString,
                ValuesEncodeMethod = EncodeMethod.SqlEncode,
                SaveGranularity = ScriptingGranularity.Entire,
                SavePath = Environment.ExpandEnvironmentVariables("%APPDATA%\\SolroFen\\{Year}{Month}{Day}_{Hour}{Minute}{Second}.txt"),
            });

            // Its formatter, NULL text and encoding settings match the previous entry one for one.
            // It differs in Selection, Row and RowsSeparator, has no ColumnName fragment and
            // leaves parameter replacement off.
            r.Add(new GridCopyTemplate
            {
                Name = Properties.Resources.GridScripting_DtmlInsert_DefaultTemplateName_7,
                Document = Properties.Resources.PredefinedTemplate_MicrosoftList_1,
                Selection = Properties.Resources.GridScripting_DtmlInsert_TemplateSelection,
                SelectionsSeparator = Properties.Resources.PredefinedTemplate_MicrosoftList_3,
                Header =Properties.Resources.GridScripting_BasicSqlInsert_TemplateHeader,
                HeadersSeparator =Properties.Resources.GridScripting_BasicSqlInsert_TemplateRowsSeparator,
                Row = Properties.Resources.GridScripting_ManualBasic_TemplateRow,
                RowsSeparator = Properties.Resources.GridScripting_DtmlInsert_TemplateRowsSeparator,
                Value = Properties.Resources.GridScripting_BasicSqlInsert_TemplateValue,
                ValuesSeparator = Properties.Resources.GridScripting_BasicSqlInsert_TemplateRowsSeparator,
                UseInvariantCulture = true,
                StringFormatter = new DataFormatterBase(){Pattern= Properties.Resources.GridScripting_BasicSqlInsert_StringFormatterPattern},
                IntegerFormatter = new DataFormatter() {Format= Properties.Resources.GridScripting_ManualBasic_IntegerDefaultFormatterFormat},
                DoubleFormatter = new DataFormatter() {Format= Properties.Resources.GridScripting_ManualBasic_DoubleDefaultFormatterFormat},
                CurrencyFormatter = new DataFormatter() {Format= Properties.Resources.GridScripting_ManualBasic_DoubleDefaultFormatterFormat,Pattern=Properties.Resources.GridScripting_DtmlInsert_IntegerFormatterPattern},
                DateTimeFormatter = new DataFormatter() {Format= Properties.Resources.GridScripting_ManualBasic_DateTimeDefaultFormatterFormat,Pattern=Properties.Resources.GridScripting_DtmlInsert_StringFormatterPattern},
                DateFormatter = new DataFormatter() {Format= Properties.Resources.GridScripting_ManualBasic_DateDefaultFormatterFormat,Pattern=Properties.Resources.GridScripting_DtmlInsert_DateFormatterPattern},
                TimeFormatter = new DataFormatter() {Format= Properties.Resources.GridScripting_ManualBasic_TimeDefaultFormatterFormat,Pattern=Properties.Resources.GridScripting_DtmlInsert_TimeFormatterPattern},
                BooleanFormatter = new BooleanFormatter(),
                GuidFormatter = new DataFormatter() {Format="", Pattern=Properties.Resources.GridScripting_DtmlInsert_GuidFormatterPattern},
                BinaryFormatter = new DataFormatterBase() {Pattern= Properties.Resources.GridScripting_BasicSqlInsert_TemplateValue},
                XmlFormatter = new DataFormatterBase() {Pattern= Properties.Resources.GridScripting_DtmlInsert_XmlFormatterPattern},
                SpatialFormatter = new SpatialFormatter() {Pattern= Properties.Resources.GridScripting_BasicSqlInsert_StringFormatterPattern},
                NullString =Properties.Resources.GridScripting_BasicSqlInsert_NullString,
                ValuesEncodeMethod = EncodeMethod.SqlEncode,
                SaveGranularity = ScriptingGranularity.Entire,
                SavePath = Environment.ExpandEnvironmentVariables("%APPDATA%\\SolroFen\\{Year}{Month}{Day}_{Hour}{Minute}{Second}.txt"),
            });

            // Sets only the name, extension, layout fragments, XML encoding and invariant culture.
            // Every formatter keeps the constructor's empty Format and Pattern, and NullString
            // stays "NULL".
            r.Add(new GridCopyTemplate()
                {
                    Name = Properties.Resources.GridScripting_CsvXml_DefaultTemplateName_4,
                    FileExtension = Properties.Resources.GridScripting_CsvXml_FileExtension,
                    Document = Properties.Resources.GridScripting_CsvXml_TemplateDocument,
                    Selection = Properties.Resources.GridScripting_CsvXml_TemplateSelection,
                    SelectionsSeparator = Properties.Resources.PredefinedTemplate_MicrosoftList_7,
                    Row = Properties.Resources.GridScripting_CsvXml_TemplateRow,
                    RowsSeparator = Properties.Resources.PredefinedTemplate_MicrosoftList_7,
                    Value = Properties.Resources.GridScripting_CsvXml_TemplateValue,
                    ValuesSeparator = Properties.Resources.PredefinedTemplate_MicrosoftList_7,
                    ValuesEncodeMethod = EncodeMethod.XmlEncode,
                    UseInvariantCulture = true,
                }
            );

            // Assigns empty Row, RowsSeparator, Value and ValuesSeparator, which equal the
            // constructor's values, so its layout rests on Document, Selection and Header. It
            // turns on parameter replacement and keeps the constructor's formatters.
            r.Add(new GridCopyTemplate
            {
                Name =Properties.Resources.GridScripting_XmlSqlInsert_DefaultTemplateName_5,
                Document = Properties.Resources.PredefinedTemplate_MicrosoftList_1,
                Selection = Properties.Resources.GridScripting_XmlSqlInsert_TemplateSelection,
                SelectionsSeparator = Properties.Resources.PredefinedTemplate_MicrosoftList_3,
                Header = Properties.Resources.GridScripting_XmlSqlInsert_TemplateHeader,
                HeadersSeparator = Properties.Resources.GridScripting_DtmlInsert_TemplateRowsSeparator,
                Row = "",
                RowsSeparator = "",
                Value = "",
                ValuesSeparator = "",
                UseInvariantCulture = true,
                InvokeParametersReplacement = true,
            });

            // Uses HTML encoding and sets a file extension. All formatters and NullString stay at
            // the constructor values.
            r.Add(new GridCopyTemplate
            {
                Name =Properties.Resources.GridScripting_DtmlInsert_DefaultTemplateName_9,
                FileExtension = Properties.Resources.GridScripting_DtmlInsert_FileExtension,
                Document = Properties.Resources.PredefinedTemplate_MicrosoftList_1,
                Selection =Properties.Resources.GridScripting_Html_TemplateSelection,
                SelectionsSeparator = Properties.Resources.GridScripting_Html_TemplateSelectionsSeparator,
                Header = Properties.Resources.GridScripting_Html_TemplateHeader,
                HeadersSeparator = Properties.Resources.PredefinedTemplate_MicrosoftList_7,
                Row=Properties.Resources.GridScripting_Html_TemplateRow,
                RowsSeparator =Properties.Resources.PredefinedTemplate_MicrosoftList_7,
                Value = Properties.Resources.GridScripting_Html_TemplateValue,
                ValuesSeparator =Properties.Resources.PredefinedTemplate_MicrosoftList_7,

                ValuesEncodeMethod = EncodeMethod.HtmlEncode,
                UseInvariantCulture = true,
            });
            // The list is returned as built, with no entry shared with any earlier call.
            return r;
        }

        /// <summary>
        /// Returns an empty string instead of the type name that object.ToString would give. Any
        /// list or grid cell that shows the object through ToString therefore shows blank text, and
        /// the caption lives only in Name.
        /// </summary>
        public override string ToString()
        {
            return string.Empty;
        }
    }
}
