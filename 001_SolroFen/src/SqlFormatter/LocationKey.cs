/*
 * Wraps a parser Location's line and column in a small value type with matching equality and
 * hashing, so that positions can serve as dictionary keys.
 */
using Microsoft.SqlServer.Management.SqlParser.Parser;
using System;
using System.Runtime.CompilerServices;

namespace SolroFen.SqlFormatter
{
    public struct LocationKey : IEquatable<LocationKey>
    {
        readonly int line;

        readonly int column;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LocationKey(int line, int column)
        {
            this.line = line;
            this.column = column;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static LocationKey From(Location location)
        {
            return new LocationKey(location.LineNumber, location.ColumnNumber);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            unchecked
            {
                int result = 527;
                result = (result + this.line) * 31;
                result = result + this.column;
                return result;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object other)
        {
            // Null and boxed values of any other type compare unequal.
            return other is LocationKey && this.Equals((LocationKey)other);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Equals(LocationKey other)
        {
            return this.line == other.line && this.column == other.column;
        }
    }
}
