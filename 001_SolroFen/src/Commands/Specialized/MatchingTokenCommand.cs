/*
 * Moves the caret in the active document to the token that matches the one at the caret, searching
 * in the direction fixed when the command was built. When no match is found, the user sees a
 * three-second error tip. IsEnabled reports whether a document is open, which is the same
 * condition Execute needs before it can search.
 */
namespace SolroFen.Commands.Specialized
{
    using System;
    using System.Runtime.CompilerServices;
    using SolroFen.Constants;
    using SolroFen.Controllers.Tips;
    using SolroFen.Data.Tips;
    using SolroFen.Settings;
    using SolroFen.Ssms;
    using SolroFen.Statistics;
    using EnvDTE;
    using EnvDTE80;
    using SolroFen.Features.MatchingTokensNavigation;
    using static SolroFen.SqlEditor.DbObjectScanner;

    public class MatchingTokenCommand
    {
        /// <summary>
        /// The field starts as AutoDetect, but the only constructor always overwrites it with the
        /// caller's direction.
        /// </summary>
        private JumpDirection direction = JumpDirection.AutoDetect;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MatchingTokenCommand(JumpDirection dir)
        {
            this.direction = dir;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute()
        {
            Document doc = Dte.Instance.ActiveDocument as Document;

            FeatureCounters.Instance.FeatureInvoked(Feature.FindMatchingToken);

            if (doc == null)
            {
                return;
            }

            // FindMatchingToken comes from the static import of DbObjectScanner. The document's
            // automation object is cast to TextDocument for the search, and a false result means
            // no matching token was found.
            if (!FindMatchingToken((TextDocument)doc.Object(string.Empty), direction))
            {
                var tip = new Tip(SR.FindMatchingTokenCommand_NoMatchFound, TipKind.Error);
                TipsController.Instance.PlaceTip(tip, 3 * 1000);
            }
        }

        /// <summary>
        /// Enabled while a document is active, the one Execute searches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsEnabled()
        {
            return Dte.Instance.ActiveDocument != null;
        }
    }
}
