/*
 * Serves the Resources members for icons, grid menu images and grid template texts from code
 * alone. Every icon property gives the system application icon, and each bitmap property makes a
 * new blank 16×16 image. Every template string returns its own property name through Name, which
 * the compiler fills with the calling member's name. For example,
 * GridScripting_CsvXml_FileExtension yields "GridScripting_CsvXml_FileExtension". The class is
 * partial, so these members sit beside any other Resources members.
 */
using System.Drawing;
using System.Runtime.CompilerServices;

namespace SolroFen.Properties
{
	internal static partial class Resources
	{
		/// <summary>
		/// SolroFen, MainIcon and SolroFenLogo all give the same system icon; they differ only in
		/// name.
		/// </summary>
		internal static Icon SolroFen
		{
			get { return SystemIcons.Application; }
		}

		internal static Icon MainIcon
		{
			get { return SystemIcons.Application; }
		}

		internal static Icon SolroFenLogo
		{
			get { return SystemIcons.Application; }
		}

		/// <summary>
		/// The images of the grid search results' menu items.
		/// </summary>
		internal static Bitmap Captures => new Bitmap(16, 16);
		/// <summary>
		/// These are expression-bodied, so each read creates a new Bitmap: two reads never share an
		/// image, and each image is the caller's to dispose.
		/// </summary>
		internal static Bitmap CopyMatches => new Bitmap(16, 16);
		internal static Bitmap OpenInEditor => new Bitmap(16, 16);
		internal static Bitmap CopyValue => new Bitmap(16, 16);
		internal static Bitmap Navigate => new Bitmap(16, 16);
		internal static Bitmap SelectMatches => new Bitmap(16, 16);
		internal static Bitmap SelectRows => new Bitmap(16, 16);
		internal static Bitmap ShowCaptures => new Bitmap(16, 16);
		internal static Bitmap OpenScript => new Bitmap(16, 16);
		/// <summary>
		/// The one icon in this run of bitmaps; like the other icon properties, it gives the system
		/// application icon.
		/// </summary>
		internal static Icon Book => SystemIcons.Application;

		/// <summary>
		/// A fixed empty string, unlike the Name-backed properties below, whose values are never
		/// empty.
		/// </summary>
		internal static string EmptyString
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// The texts of the ready-made grid scripting templates (GridCopyTemplate.GetDefaults). Their
		/// resources are not in the tree: each is its own name.
		/// </summary>
		internal static string GridScripting_BasicSqlInsert_DefaultTemplateName_3 => Name();
		internal static string GridScripting_BasicSqlInsert_FileExtension => Name();
		internal static string GridScripting_BasicSqlInsert_HeadersSeparator => Name();
		internal static string GridScripting_BasicSqlInsert_NullString => Name();
		/// <summary>
		/// The formatter patterns and formats are plain names with no braces, so string.Format with
		/// one of them as the format returns it unchanged.
		/// </summary>
		internal static string GridScripting_BasicSqlInsert_StringFormatterPattern => Name();
		internal static string GridScripting_BasicSqlInsert_TemplateHeader => Name();
		internal static string GridScripting_BasicSqlInsert_TemplateRow => Name();
		internal static string GridScripting_BasicSqlInsert_TemplateRowsSeparator => Name();
		internal static string GridScripting_BasicSqlInsert_TemplateSelection => Name();
		internal static string GridScripting_BasicSqlInsert_TemplateSelectionsSeparator => Name();
		internal static string GridScripting_BasicSqlInsert_TemplateValue => Name();
		internal static string GridScripting_BasicSqlInsert_TemplateValuesSeparator => Name();
		/// <summary>
		/// Because the value is the member name, renaming a property also changes the text it
		/// returns.
		/// </summary>
		internal static string GridScripting_CsvXml_DefaultTemplateName_4 => Name();
		internal static string GridScripting_CsvXml_FileExtension => Name();
		internal static string GridScripting_CsvXml_TemplateDocument => Name();
		internal static string GridScripting_CsvXml_TemplateRow => Name();
		internal static string GridScripting_CsvXml_TemplateSelection => Name();
		internal static string GridScripting_CsvXml_TemplateValue => Name();
		/// <summary>
		/// The numbers at the end of the DefaultTemplateName properties (1 to 9) are part of the
		/// names, so callers receive them as text too.
		/// </summary>
		internal static string GridScripting_DefaultTemplateName_1 => Name();
		internal static string GridScripting_DtmlInsert_DateFormatterPattern => Name();
		internal static string GridScripting_DtmlInsert_DefaultTemplateName_7 => Name();
		internal static string GridScripting_DtmlInsert_DefaultTemplateName_8 => Name();
		internal static string GridScripting_DtmlInsert_DefaultTemplateName_9 => Name();
		internal static string GridScripting_DtmlInsert_FileExtension => Name();
		internal static string GridScripting_DtmlInsert_GuidFormatterPattern => Name();
		internal static string GridScripting_DtmlInsert_IntegerFormatterPattern => Name();
		internal static string GridScripting_DtmlInsert_StringFormatterPattern => Name();
		internal static string GridScripting_DtmlInsert_TemplateRow => Name();
		internal static string GridScripting_DtmlInsert_TemplateRowsSeparator => Name();
		internal static string GridScripting_DtmlInsert_TemplateSelection => Name();
		internal static string GridScripting_DtmlInsert_TimeFormatterPattern => Name();
		internal static string GridScripting_DtmlInsert_XmlFormatterPattern => Name();
		internal static string GridScripting_Html_TemplateHeader => Name();
		internal static string GridScripting_Html_TemplateRow => Name();
		internal static string GridScripting_Html_TemplateSelection => Name();
		internal static string GridScripting_Html_TemplateSelectionsSeparator => Name();
		internal static string GridScripting_Html_TemplateValue => Name();
		internal static string GridScripting_ManualBasic_BinaryFormatterPattern => Name();
		internal static string GridScripting_ManualBasic_DateDefaultFormatterFormat => Name();
		internal static string GridScripting_ManualBasic_DateTimeDefaultFormatterFormat => Name();
		internal static string GridScripting_ManualBasic_DefaultTemplateName_2 => Name();
		internal static string GridScripting_ManualBasic_DoubleDefaultFormatterFormat => Name();
		internal static string GridScripting_ManualBasic_IntegerDefaultFormatterFormat => Name();
		internal static string GridScripting_ManualBasic_IntegerFormatterPattern => Name();
		internal static string GridScripting_ManualBasic_NullString => Name();
		internal static string GridScripting_ManualBasic_StringFormatterPattern => Name();
		internal static string GridScripting_ManualBasic_TemplateDocument => Name();
		internal static string GridScripting_ManualBasic_TemplateRow => Name();
		internal static string GridScripting_ManualBasic_TemplateSelectionsSeparator => Name();
		internal static string GridScripting_ManualBasic_TemplateValue => Name();
		internal static string GridScripting_ManualBasic_TemplateValuesSeparator => Name();
		internal static string GridScripting_ManualBasic_TimeDefaultFormatterFormat => Name();
		/// <summary>
		/// The order of these properties has no effect; each value depends only on its own member
		/// name, never on its position.
		/// </summary>
		internal static string GridScripting_OperatorWebmail_BooleanFormatterPattern => Name();
		internal static string GridScripting_OperatorWebmail_DateDefaultFormatterFormat => Name();
		internal static string GridScripting_OperatorWebmail_DateFormatterPattern => Name();
		internal static string GridScripting_OperatorWebmail_DateTimeDefaultFormatterFormat => Name();
		internal static string GridScripting_OperatorWebmail_DateTimeFormatterPattern => Name();
		internal static string GridScripting_OperatorWebmail_DefaultTemplateName_6 => Name();
		internal static string GridScripting_OperatorWebmail_NullString => Name();
		internal static string GridScripting_OperatorWebmail_SavePath => Name();
		internal static string GridScripting_OperatorWebmail_StringFormatterPattern => Name();
		internal static string GridScripting_OperatorWebmail_TemplateDocument => Name();
		internal static string GridScripting_OperatorWebmail_TemplateHeader => Name();
		internal static string GridScripting_OperatorWebmail_TemplateRow => Name();
		internal static string GridScripting_OperatorWebmail_TemplateSelection => Name();
		internal static string GridScripting_OperatorWebmail_TimeDefaultFormatterFormat => Name();
		internal static string GridScripting_OperatorWebmail_TimeFormatterPattern => Name();
		internal static string GridScripting_XmlSqlInsert_DefaultTemplateName_5 => Name();
		internal static string GridScripting_XmlSqlInsert_TemplateHeader => Name();
		internal static string GridScripting_XmlSqlInsert_TemplateSelection => Name();
		/// <summary>
		/// These seven return their own names as well, so their values differ only in the last
		/// digit.
		/// </summary>
		internal static string PredefinedTemplate_MicrosoftList_1 => Name();
		internal static string PredefinedTemplate_MicrosoftList_2 => Name();
		internal static string PredefinedTemplate_MicrosoftList_3 => Name();
		internal static string PredefinedTemplate_MicrosoftList_4 => Name();
		internal static string PredefinedTemplate_MicrosoftList_5 => Name();
		internal static string PredefinedTemplate_MicrosoftList_6 => Name();
		internal static string PredefinedTemplate_MicrosoftList_7 => Name();

		/// <summary>
		/// CallerMemberName makes the compiler pass the name of the property whose getter calls
		/// Name, so no text is written out by hand. If a caller passes an explicit argument, that
		/// argument is returned instead.
		/// </summary>
		private static string Name([CallerMemberName] string name = null)
		{
			// From a property getter the compiler always supplies the name, so the result is null
			// only when null is passed explicitly.
			return name;
		}
	}
}
