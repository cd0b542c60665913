using System.ComponentModel;

namespace SolroFen.Features.PreferredConnections
{
    /// <summary>
    /// Describes a place where connections from a preferred list would appear in connection lists in SSMS
    /// </summary>
    public enum ConnectionsGroupOrder
    {
        /// <summary>
        /// Do not show this connection at all
        /// </summary>
        [Description( "Hide" )]
        Hide,

        /// <summary>
        /// The Description texts "1" to "3" are shown as group positions.
        /// </summary>
        [Description( "1" )]
        First,
        [Description( "2" )]
        Second,
        [Description( "3" )]
        Third
    }
}
