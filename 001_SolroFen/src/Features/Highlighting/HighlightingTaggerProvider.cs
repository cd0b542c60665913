/*
 * Supplies Visual Studio text views of "text" content with text-marker taggers, exported through
 * MEF, and keeps one HighlightingTagger per view in the view's property bag.
 */
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;

namespace SolroFen.Features.Highlighting
{
    [Export(typeof(IViewTaggerProvider))]
    [ContentType("text")]
    [TagType(typeof(TextMarkerTag))]
    public class HighlightingTaggerProvider : IViewTaggerProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ITagger<T> CreateTagger<T>(ITextView textView, ITextBuffer buffer) where T : ITag
        {
            // Returns null for any buffer other than the view's own top buffer, so that buffer
            // alone gets tagged, and repeated requests reuse the stored tagger instance.
            return (textView.TextBuffer != buffer) ? null : (ITagger<T>)textView.Properties.GetOrCreateSingletonProperty(() => new HighlightingTagger(textView));
        }
    }
}
