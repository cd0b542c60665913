using System;
using System.Linq;
using Microsoft.SqlServer.Management.SqlParser.Parser;

namespace SolroFen.SqlFormatter.Exceptions
{
    /// <summary>
    /// The script did not parse, so it is not formatted. The message is the parser's: one error a line, with where
    /// it was found.
    /// </summary>
    public class SqlParserException : Exception
    {
        public SqlParserException(Error[] errors)
            : base(string.Join(Environment.NewLine, errors.Select(it =>
                string.Format("{0} (line {1}, column {2})", it.Message, it.Start.LineNumber, it.Start.ColumnNumber))))
        {
        }
    }
}
