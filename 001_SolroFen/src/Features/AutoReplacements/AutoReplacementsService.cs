using System;
using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using EnvDTE80;
using SolroFen.Ssms;
using SolroFen.Statistics;

namespace SolroFen.Features.AutoReplacements
{
    /// <summary>
    /// Replaces a token typed in a text editor by its rule's replacement when the key typed after
    /// it (Space, Tab or Enter) is the rule's trigger. The token must stand alone: at the start
    /// of the text or after white space. The rules are those of AutoReplacementsRepository.
    /// </summary>
    public class AutoReplacementsService
    {
        public static readonly AutoReplacementsService Instance = new AutoReplacementsService();

        private readonly AutoReplacementsRepository _repository = new AutoReplacementsRepository();
        private readonly TextDocumentKeyPressEvents _keyPressEvents;

        /// <summary>
        /// The singleton listens to the key presses of every text document; the events object is
        /// kept in a field so the subscription stays alive.
        /// </summary>
        private AutoReplacementsService()
        {
            _keyPressEvents = ((Events2)Dte.Instance.Events).get_TextDocumentKeyPressEvents(null);
            _keyPressEvents.AfterKeyPress += KeyPressEvents_AfterKeyPress;
            Update();
        }

        /// <summary>
        /// Reads the rules again.
        /// </summary>
        public void Update()
        {
            _repository.Load();
        }

        /// <summary>
        /// Replaces the token just before the key that was typed at the selection's caret by the
        /// first matching rule, the longest token first. True when a rule applied.
        /// </summary>
        public static bool Replace(TextSelection selection, string keypress, IEnumerable<AutoReplacement> rules)
        {
            var character = keypress == " " ? AutoReplacementCharacter.Space
                : keypress == "\t" ? AutoReplacementCharacter.Tab
                : keypress == "\r" || keypress == "\n" ? AutoReplacementCharacter.Enter
                : AutoReplacementCharacter.None;
            rules = rules.Where(it => !string.IsNullOrEmpty(it.Token) && (it.Character == character || it.Character == AutoReplacementCharacter.All))
                .OrderByDescending(it => it.Token.Length)
                .ToList();
            if (character == AutoReplacementCharacter.None || !selection.IsEmpty || !rules.Any())
                return false;

            // The text before the caret, long enough for the longest token, the character before
            // it and, after Enter, the new line's indent; line breaks count as one character, as
            // DTE offsets do.
            var caret = selection.ActivePoint;
            var from = caret.CreateEditPoint();
            from.CharLeft(Math.Min(caret.AbsoluteCharOffset - 1, rules.Max(it => it.Token.Length) + 256));
            var text = from.GetText(caret).Replace("\r\n", "\n");

            // Where the token ends: before the typed space or tab, or before the line break (and
            // indent) Enter made.
            var tokenEnd = character == AutoReplacementCharacter.Enter ? text.LastIndexOf('\n') : text.Length - 1;
            if (tokenEnd < 0 || text.Substring(tokenEnd).Trim(' ', '\t', '\n').Length > 0)
                return false;

            foreach (var rule in rules)
            {
                var tokenStart = tokenEnd - rule.Token.Length;
                if (tokenStart < 0
                    || tokenStart > 0 && !char.IsWhiteSpace(text[tokenStart - 1])
                    || string.Compare(text, tokenStart, rule.Token, 0, rule.Token.Length, rule.CaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) != 0)
                    continue;

                FeatureCounters.Instance.Invoked(SolroFen.Common.Features.Feature.AutoReplacements);
                var start = caret.CreateEditPoint();
                start.CharLeft(text.Length - tokenStart);
                var startOffset = start.AbsoluteCharOffset;
                var replacement = rule.Replacement ?? string.Empty;
                var markerAt = string.IsNullOrEmpty(rule.CursorPositionMarker) ? -1 : replacement.Replace("\r\n", "\n").IndexOf(rule.CursorPositionMarker, StringComparison.Ordinal);
                if (markerAt < 0)
                {
                    // The typed key stays after the replacement, and so does the caret.
                    var end = caret.CreateEditPoint();
                    end.CharLeft(text.Length - tokenEnd);
                    start.ReplaceText(end, replacement, 0);
                }
                else
                {
                    // The marker takes the place of the typed key: the caret goes where it was.
                    start.ReplaceText(caret, replacement.Remove(replacement.IndexOf(rule.CursorPositionMarker, StringComparison.Ordinal), rule.CursorPositionMarker.Length), 0);
                    selection.MoveToAbsoluteOffset(startOffset + markerAt, false);
                }
                return true;
            }

            return false;
        }

        private void KeyPressEvents_AfterKeyPress(string keypress, TextSelection selection, bool inStatementCompletion)
        {
            if (!inStatementCompletion)
                Replace(selection, keypress, _repository.Items);
        }
    }
}
