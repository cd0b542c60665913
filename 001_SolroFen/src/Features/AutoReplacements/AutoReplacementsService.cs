using System;
using System.Collections.Generic;
using System.Linq;
using EnvDTE;
using EnvDTE80;
using SolroFen.Security;
using SolroFen.Ssms;
using SolroFen.Statistics;

namespace SolroFen.Features.AutoReplacements
{
    /// <summary>
    /// Replaces a token typed in a text editor by its rule's replacement when the key typed after
    /// it (Space, Tab or Enter) is the rule's trigger. The token must stand alone: at the start
    /// of the text or after white space. The rules are those the Options "Auto Replacements" tab
    /// edits (SolroFenSettings.AutoReplacements).
    /// </summary>
    public class AutoReplacementsService
    {
        public static readonly AutoReplacementsService Instance = new AutoReplacementsService();

        private readonly TextDocumentKeyPressEvents _keyPressEvents;
        private IEnumerable<AutoReplacement> _rules;

        /// <summary>
        /// The events object of every text document's key presses is kept in a field so the
        /// subscription stays alive.
        /// </summary>
        private AutoReplacementsService()
        {
            _keyPressEvents = ((Events2)Dte.Instance.Events).get_TextDocumentKeyPressEvents(null);
        }

        /// <summary>
        /// Runs at launch and after every settings change: listens while the feature is licensed.
        /// </summary>
        public void Update()
        {
            if (LicenseController.Instance.IsAuthorized(SolroFen.Common.Features.Feature.AutoReplacements))
                Listen();
            else
                StopListening();
        }

        /// <summary>
        /// Reads the rules and listens to the key presses; listening again replaces the earlier
        /// subscription.
        /// </summary>
        public void Listen()
        {
            StopListening();
            _rules = AutoReplacement.From(SolroFenSettings.Instance.AutoReplacements);
            _keyPressEvents.AfterKeyPress += KeyPressEvents_AfterKeyPress;
        }

        public void StopListening()
        {
            _keyPressEvents.AfterKeyPress -= KeyPressEvents_AfterKeyPress;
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
                Replace(selection, keypress, _rules);
        }
    }
}
