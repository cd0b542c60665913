using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using EnvDTE;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using SolroFen.Controllers.Tips;
using SolroFen.Data.Tips;
using SolroFen.Settings;
using SolroFen.SqlFormatter;
using SolroFen.SqlFormatter.Exceptions;
using SolroFen.SqlFormatter.Formatters;
using SolroFen.SqlFormatter.Markers;
using SolroFen.SqlFormatter.Options;
using SolroFen.SqlFormatter.Utils;
using SolroFen.Statistics;
using SolroFen.UI.OptionsGrid;

namespace SolroFen.Features.Formatting
{
    /// <summary>
    /// SQL formatting: formats the SQL of the active editor (its selection, or the whole text) with the current
    /// profile, switches the profile, and tells which options touch the code at the caret.
    /// </summary>
    public class SqlFormattingService
    {
        public static readonly SqlFormattingService Instance = new SqlFormattingService();

        private const string CurrentStyleKey = "SqlFormatting.CurrentStyle";

        private const string NoFormattingPlaceholder = "NoFormatting";

        private FormatStyle[] _items;

        /// <summary>
        /// The profiles, as the Styles page saves them (FormatStylesRepository): read from the repository when first
        /// asked for. While none is saved, the one built-in profile "Default".
        /// </summary>
        public FormatStyle[] Items
        {
            get
            {
                if (_items == null)
                    Items = new FormatStylesRepository().LoadItems().ToArray<FormatStyle>();
                return _items;
            }
            set { _items = value != null && value.Any() ? value : new[] { new FormatStyle() }; }
        }

        /// <summary>
        /// The name of the profile that formatting uses; kept in the application settings. A name that no profile
        /// has means the first profile.
        /// </summary>
        public string CurrentStyle
        {
            get { return AppSettings.Instance.Take<string>(CurrentStyleKey); }
            set { AppSettings.Instance.Put(CurrentStyleKey, value); }
        }

        private FormatStyle CurrentProfile
        {
            get
            {
                var name = CurrentStyle;
                return Items.FirstOrDefault(it => it.Name == name) ?? Items.FirstOrDefault();
            }
        }

        public string[] GetProfileNames() => Items.Select(it => it.Name).ToArray();

        public string GetCurrentProfileName() => CurrentProfile?.Name;

        public void SelectProfile(string name)
        {
            CurrentStyle = name;
        }

        public bool FormatAvailable() => ActiveTextDocument() != null;

        /// <summary>
        /// Replaces the active editor's SQL with its formatted text (FormatCommand, with the current profile).
        /// </summary>
        public void Format()
        {
            new FormatCommand().Execute();
        }

        /// <summary>
        /// Replaces the editor's text between the two points with its formatted text; null options mean the
        /// current profile's.
        /// </summary>
        public void Format(Ssms.Editor.EditorObject editorObject, EditPoint start, EditPoint end, FormatOptions options)
        {
            start.ReplaceText(end, Format(options ?? CurrentProfile?.Formatting ?? FormatOptions.Default, start.GetText(end), Ssms.Dte.Instance.ActiveDocument.TabSize), 0);
        }

        public string Format(string text, int tabSize)
        {
            return Format(CurrentProfile?.Formatting ?? FormatOptions.Default, text, tabSize);
        }

        /// <summary>
        /// The parts of the text between the no-formatting markers (FormattingSettings) are left as they are: from the
        /// start of a line with a begin marker to the end of the line with the next end marker, or to the end of the
        /// text. The formatter sees a comment in their place.
        /// </summary>
        /// <exception cref="SqlParserException">The text does not parse.</exception>
        public string Format(FormatOptions options, string text, int tabSize)
        {
            var settings = SolroFenSettings.Instance.FormattingSettings;
            var kept = new List<string>();
            if (text != null && settings.NoFormattingBegins.Any())
            {
                var begins = string.Join("|", settings.NoFormattingBegins.Select(Regex.Escape));
                var ends = settings.NoFormattingEnds.Any() ? string.Join("|", settings.NoFormattingEnds.Select(Regex.Escape)) : "(?!)";
                text = Regex.Replace(text, @"(?m)^[^\r\n]*(?:" + begins + @")[\s\S]*?(?:(?:" + ends + @")[^\r\n]*|\z)", it =>
                {
                    kept.Add(it.Value);
                    return "/*" + NoFormattingPlaceholder + (kept.Count - 1) + "*/";
                }, RegexOptions.IgnoreCase);
            }

            var formatted = new SqlFormatter.SqlFormatter { Options = options, TabSize = tabSize }.Format(text);
            return kept.Any()
                ? Regex.Replace(formatted, @"(?m)(?:^[ \t]*)?/\*" + NoFormattingPlaceholder + @"(\d+)\*/", it => kept[int.Parse(it.Groups[1].Value)])
                : formatted;
        }

        public bool AdviseOptionsAvailable() => FormatAvailable();

        /// <summary>
        /// Shows the options that touch the code at the caret.
        /// </summary>
        public void AdviseOptions()
        {
            var document = ActiveTextDocument();
            if (document == null)
                return;

            var caret = document.Selection.ActivePoint;
            try
            {
                var advice = AdviseOptions(document.StartPoint.CreateEditPoint().GetText(document.EndPoint), new Location(caret.Line, caret.LineCharOffset));
                TipsController.Instance.PlaceTip(advice.Any()
                    ? "Formatting options at the caret: " + string.Join(", ", advice.Select(it => string.Join(".", it.Path)))
                    : "No formatting option touches the code at the caret.", TipKind.Info, Tip.ShowForFiveSeconds);
            }
            catch (SqlParserException exception)
            {
                TipsController.Instance.PlaceTip(exception.Message, TipKind.Error, Tip.ShowForFiveSeconds);
            }
        }

        /// <summary>
        /// The options the formatters would use on the innermost part of the script that holds the caret
        /// (highlighted) and on the parts around it (minor).
        /// </summary>
        private OptionAdvice[] AdviseOptions(string text, Location caret)
        {
            var script = new SqlParser().Parse(text);
            if (script.Errors.Any())
                throw new SqlParserException(script.Errors);
            if (!script.Tokens.Any())
                return new OptionAdvice[0];

            var options = CurrentProfile?.Formatting ?? FormatOptions.Default;
            var tokens = new NavigableTokens(script.Tokens);
            var markers = new MarkersCollector();
            var formatters = typeof(FormatterBase).Assembly.GetTypes()
                .Where(it => it.GetInterfaces().Contains(typeof(IFormatter)) && !it.IsAbstract)
                .Select(it => ((FormatterBase)Activator.CreateInstance(it)).Initialize(() => options, tokens, markers))
                .ToArray();

            var parts = new List<SqlCodeObject>();
            for (var part = script; part != null; part = part.Children.FirstOrDefault(it => it.StartLocation.CompareTo(caret) <= 0 && caret.CompareTo(it.EndLocation) <= 0))
                parts.Insert(0, part);

            return parts.SelectMany((part, i) => formatters.SelectMany(it => it.SuggestOptions(part))
                    .Select(it => new OptionAdvice(it.Path, i == 0 ? OptionHighlighting.Highlighted : OptionHighlighting.Minor)))
                .GroupBy(it => string.Join(".", it.Path))
                .Select(it => it.First())
                .ToArray();
        }

        internal static TextDocument ActiveTextDocument()
        {
            return Ssms.Dte.Instance?.ActiveDocument?.Object("TextDocument") as TextDocument;
        }
    }
}
