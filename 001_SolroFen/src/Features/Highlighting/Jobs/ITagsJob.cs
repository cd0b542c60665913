using System.Collections.Generic;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Tagging;

namespace SolroFen.Features.Highlighting.Jobs
{
    /// <summary>
    /// Represents an element which produces text markers for specified snapshot
    /// </summary>
    public interface ITagsJob
    {
        /// <summary>
        /// The tag applied to every span that GetSpans returns.
        /// </summary>
        TextMarkerTag Tag { get; }

        /// <summary>
        /// A job that is not suitable presumably produces no markers.
        /// </summary>
        bool Suitable { get; }

        IEnumerable<SnapshotSpan> GetSpans( Snapshot snapshot );
    }
}
