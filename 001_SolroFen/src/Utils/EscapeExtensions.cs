namespace SolroFen.Utils
{
    public static class EscapeExtensions
    {
        /// <summary>
        /// Turns the escapes a template's text may hold, \r, \n and \t, into the characters.
        /// </summary>
        public static string UnescapeRnt(this string text)
        {
            return text.Replace("\\r", "\r").Replace("\\n", "\n").Replace("\\t", "\t");
        }
    }
}
