/*
 * Holds a sequence of option path segments passed as separate string arguments.
 */
namespace SolroFen.SqlFormatter.Options
{
    public class OptionSuggestion
    {
        private readonly string[] _path;

        public string[] Path => _path;

        public OptionSuggestion(params string[] path)
        {
            _path = path;
        }
    }
}
