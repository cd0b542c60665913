/*
 * Clipboard formats for grid scripting output; Text is zero, the default.
 */
namespace SolroFen.Features.GridScripting
{
    public enum ClipboardFormat
    {
        Text,
        Html,
        XmlSpreadsheet
    }
}
