/*
 * Holds the fixed message texts of the preferred connections list: a copy-to-clipboard
 * confirmation, a notice that the clipboard held no connection, and the free edition's licence
 * notice.
 */
namespace SolroFen.Features.PreferredConnections
{
    /// <summary>
    /// Texts of the preferred connections list.
    /// </summary>
    internal static class Constants
    {
        public const string ConnectionCopiedText = "The connection was copied to the clipboard.";
        public const string ClipboardCouldNotBeReadText = "The clipboard holds no preferred connection.";
        public const string FreeReloadedEditionText = "Free Reloaded edition: the preferred connections commands need a licence.";
    }
}
