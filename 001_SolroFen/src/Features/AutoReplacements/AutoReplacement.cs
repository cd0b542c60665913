using System;
using System.Collections.Generic;
using System.Linq;
using SolroFen.Services.ListItems;

namespace SolroFen.Features.AutoReplacements
{
    /// <summary>
    /// A replacement rule: a token that, typed and followed by the trigger character, is replaced
    /// by the replacement text; the cursor position marker in that text tells where the caret
    /// goes. The newer form of AutoReplacementDef, kept in AutoReplacementsRepository.
    /// </summary>
    public class AutoReplacement : IListItem<AutoReplacement>
    {
        public AutoReplacement()
        {
            Id = Guid.NewGuid().ToString("N");
            CursorPositionMarker = "#";
            Character = AutoReplacementCharacter.All;
        }

        public string Id { get; set; }

        public string Name { get; set; }

        public string Token { get; set; }

        public string Replacement { get; set; }

        public string CursorPositionMarker { get; set; }

        public bool CaseSensitive { get; set; }

        /// <summary>
        /// The typed character that makes the token be replaced: Space, Tab, Enter, any of them
        /// (All) or none.
        /// </summary>
        public AutoReplacementCharacter Character { get; set; }

        public AutoReplacement Copy()
        {
            return (AutoReplacement)MemberwiseClone();
        }

        /// <summary>
        /// The rules the older settings form starts with, on every trigger character.
        /// </summary>
        public static IEnumerable<AutoReplacement> GetDefaults()
        {
#pragma warning disable 618
            return From(AutoReplacementDef.GetDefaults());
        }

        /// <summary>
        /// The rules of the older form's list (the one the Options tab edits), on every trigger
        /// character.
        /// </summary>
        public static IEnumerable<AutoReplacement> From(IEnumerable<AutoReplacementDef> rules)
        {
            return rules.Select(it => new AutoReplacement
            {
                Name = it.Name,
                Token = it.Token,
                Replacement = it.Replacement,
                CursorPositionMarker = it.CursorPositionMarker,
                CaseSensitive = it.CaseSensitive,
            }).ToList();
#pragma warning restore 618
        }
    }
}
