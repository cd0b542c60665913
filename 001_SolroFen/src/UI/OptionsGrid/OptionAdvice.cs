namespace SolroFen.UI.OptionsGrid
{
    /// <summary>
    /// An option that touches the code at hand: its path (property names from the profile's options down) and how
    /// strongly to show it.
    /// </summary>
    public class OptionAdvice
    {
        public OptionAdvice(string[] path, OptionHighlighting highlighting)
        {
            Path = path;
            Highlighting = highlighting;
        }

        public string[] Path { get; }

        public OptionHighlighting Highlighting { get; }
    }
}
