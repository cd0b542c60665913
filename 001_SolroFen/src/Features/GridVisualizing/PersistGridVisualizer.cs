/*
 * Grid visualizer that also carries a file name.
 */
namespace SolroFen.Features.GridVisualizing
{
    public class PersistGridVisualizer : GridVisualizer
    {
        public string FileName { get; set; }
        public bool Stored
        {
            get
            {
                // Stored is true for any non-empty name, whitespace included.
                return !string.IsNullOrEmpty(FileName);
            }
        }
    }
}
