namespace SolroFen
{
    /// <summary>
    /// The display name of the BEGIN/END marker format among the editor's colour settings. The
    /// first commit holds no .resx, so the name is plain.
    /// </summary>
    internal static class BeginEndFormatDefinitionResources
    {
        internal static string FormatDefinition
        {
            get { return "Begin/End Statement"; }
        }
    }
}
