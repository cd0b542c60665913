/*
 * Declares a SQL parser that holds Content text and returns the identifier exactly at a point, or
 * the one at a line and column.
 */
using System;
using Microsoft.SqlServer.Management.SqlParser.Parser;

namespace SolroFen.Ssms.Parsing
{
	public interface ISqlParser
	{
		String Content { get; set; }

		SqlIdentifier GetIdentifierExact();
		SqlIdentifier GetIdentifier(Int32 line, Int32 column);
	}
}
