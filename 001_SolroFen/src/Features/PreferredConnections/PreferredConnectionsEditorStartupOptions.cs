using System;

namespace SolroFen.Features.PreferredConnections
{
    /// <summary>
    /// Options starting preferred connections editor
    /// </summary>
    public class PreferredConnectionsEditorStartupOptions
    {
        /// <summary>
        /// Gets the index of the connection. -1 if not defined
        /// </summary>
        /// <value>
        /// The index of the connection.
        /// </value>
        public int ConnectionIndex { get; private set;}

        /// <summary>
        /// Initializes a new instance of the <see cref="PreferredConnectionsEditorStartupOptions" /> class.
        /// </summary>
        /// <param name="connectionIndex">Index of the connection.</param>
        public PreferredConnectionsEditorStartupOptions(int connectionIndex)
        {
            // The value is stored as given and is not range checked. A value of -1 means no
            // connection is chosen, so the editor should not treat it as an index.
            this.ConnectionIndex = connectionIndex;
        }
    }
}
