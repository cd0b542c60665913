namespace SolroFen.Features.Highlighting
{
    /// <summary>
    /// Options of the editor highlighting: a master switch, a document size limit, and per kind of
    /// highlight (matching BEGIN/END, insert cells, other occurrences of the selection) a switch
    /// and the name of the marker format it is drawn with.
    /// </summary>
    public class HighlightingSettings
    {
        public bool Enabled { get; set; }

        /// <summary>
        /// Largest document, in characters, that is still highlighted; 0 means no limit.
        /// </summary>
        public int MaxDocumentSize { get; set; }

        public bool EnableBeginEnd { get; set; }

        public string BeginEndFormatName { get; set; }

        public bool EnableInsertCells { get; set; }

        public string InsertCellsFormatName { get; set; }

        public bool EnableSelection { get; set; }

        public bool SelectionCaseSensitive { get; set; }

        /// <summary>
        /// A selection is highlighted elsewhere only when it matches this expression (ignoring
        /// case): by default a single word.
        /// </summary>
        public string SelectionRegex { get; set; }

        public string SelectionFormatName { get; set; }

        /// <summary>
        /// The BEGIN/END and insert cells formats are the add-in's own format definitions; the
        /// selection uses the editor's highlighted-reference marker.
        /// </summary>
        public HighlightingSettings()
        {
            Enabled = true;
            MaxDocumentSize = 1024 * 1024;
            EnableBeginEnd = true;
            BeginEndFormatName = "BeginEndFormatDefinition";
            EnableInsertCells = true;
            InsertCellsFormatName = "InsertCellsFormatDefinition";
            EnableSelection = true;
            SelectionCaseSensitive = false;
            SelectionRegex = @"^\w+$";
            SelectionFormatName = "MarkerFormatDefinition/HighlightedReference";
        }
    }
}
