using System;

namespace SolroFen.Features.ExecutionGuard
{
    public static class ExecutionGuardStart
    {
        /// <summary>
        /// True when the text begins with the start, ignoring case, as whole words: "DELETE FROM t"
        /// begins with "DELETE", "DELETED_ROWS" does not.
        /// </summary>
        public static bool IsCorrectStart(string text, string start)
        {
            if (!text.StartsWith(start, StringComparison.OrdinalIgnoreCase))
                return false;

            return text.Length == start.Length || !(char.IsLetterOrDigit(text[start.Length]) || text[start.Length] == '_');
        }
    }
}
