namespace SolroFen.Framework
{
    /// <summary>
    /// The regular expressions the SQL editor scanner (DbObjectScanner) reads T-SQL text with. Each
    /// getter gives the pattern with the named groups that scanner reads.
    /// </summary>
    public static class RegexSqlCommon
    {
        /// <summary>
        /// One name per match in group "Ident": a variable or temporary table (@x, @@x, #x, ##x) or
        /// a plain word; the scanner keeps those that begin with @ or #.
        /// </summary>
        public static string GetLocalIdentifierPattern()
        {
            return @"(?<Ident>(?:@@?|\#\#?)?[\w$]+)";
        }

        /// <summary>
        /// A multipart object name (server.database.schema.object, parts plain or [bracketed]):
        /// group "someIdents" captures each part and "someIdentsDots" the same part with the dots
        /// after it, once per part, so "db..obj" gives "db.." and "obj".
        /// </summary>
        public static string GetObjectIdentifierPattern()
        {
            return @"(?:(?<someIdentsDots>(?<someIdents>\[[^\]]+\]|[\w@#$]+)\.*))+";
        }

        /// <summary>
        /// The keywords that open or close a block, as whole words in any case, in group
        /// "StartStop".
        /// </summary>
        public static string GetStartStopKeywordPattern()
        {
            return @"(?i)\b(?<StartStop>BEGIN|CASE|END)\b";
        }
    }
}
