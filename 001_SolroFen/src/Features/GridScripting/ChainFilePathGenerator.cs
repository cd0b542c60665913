using System.IO;

namespace SolroFen.Features.GridScripting
{
    /// <summary>
    /// Paths for documents that would share one file: the path itself first, then the path with
    /// the suffix format's numbers before its extension ("a.txt", "a_1.txt", "a_2.txt" for
    /// "_{0}").
    /// </summary>
    public class ChainFilePathGenerator
    {
        private readonly string _suffixFormat;
        private int _count;

        public ChainFilePathGenerator(string originalPath, string suffixFormat)
        {
            OriginalPath = originalPath;
            _suffixFormat = suffixFormat;
        }

        public string OriginalPath { get; private set; }

        public string Next()
        {
            var count = _count++;
            if (count == 0)
                return OriginalPath;

            var name = Path.GetFileNameWithoutExtension(OriginalPath) + string.Format(_suffixFormat, count) + Path.GetExtension(OriginalPath);
            return Path.Combine(Path.GetDirectoryName(OriginalPath) ?? string.Empty, name);
        }
    }
}
