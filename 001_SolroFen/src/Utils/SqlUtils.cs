namespace SolroFen.Utils
{
    public static class SqlUtils
    {
        /// <summary>
        /// The text as it is written between the quotes of a SQL string literal: each quote
        /// doubled.
        /// </summary>
        public static string BuildSqlString(string text)
        {
            return text.Replace("'", "''");
        }
    }
}
