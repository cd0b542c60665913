namespace SolroFen.Constants
{
    /// <summary>
    /// The add-in's message strings that its commands read by name. The first commit holds no
    /// string resources, so each is a plain text made from its name.
    /// </summary>
    internal static partial class SR
    {
        internal static string FindMatchingTokenCommand_NoMatchFound
        {
            get { return "No matching token found"; }
        }

        internal static string TipOneCellCopied
        {
            get { return "One cell copied"; }
        }

        internal static string TipCellCopyMode
        {
            get { return "Cell copy mode"; }
        }
    }
}
