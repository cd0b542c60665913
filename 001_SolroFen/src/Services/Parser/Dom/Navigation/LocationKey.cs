using System;
using System.Linq;
using Microsoft.SqlServer.Management.SqlParser.Common;

namespace SolroFen.Services.Parser.Dom.Navigation
{
    /// <summary>
    /// Location representation which can be used as a key
    /// </summary>
    public struct LocationKey : IEquatable<LocationKey>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LocationKey"/> struct.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <param name="column">The column.</param>
        public LocationKey(int line, int column)
        {
            // Two keys are equal exactly when both line and column match, so the same position in
            // the text always maps to the same key.
            this.Line = line;
            this.Column = column;
        }

        /// <summary>
        /// Creates a new instance from Location
        /// </summary>
        /// <param name="location">The location.</param>
        /// <returns></returns>
        public static LocationKey From(Location location)
        {
            // Only line and column are copied; any other data the parser's Location carries is
            // dropped, so keys built from different Location objects at one position compare
            // equal.
            return new LocationKey(location.Line, location.Column);
        }

        readonly int Line;
        readonly int Column;

        /// <summary>
        /// Serves as the default hash function. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object" />.
        /// </returns>
        public override int GetHashCode()
        {
            // Only the first sum sits in the unchecked block, so the multiply and the add after it
            // follow the project's overflow setting. Example: line 2, column 5 gives (527 + 2) *
            // 31 + 5 = 16404.
            return unchecked(527 + Line) * 31 + Column;
        }

        /// <summary>
        /// Determines whether the specified <see cref="object" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object other)
        {
            // A boxed LocationKey is unboxed and compared by value; null or any other type gives
            // false.
            return other is LocationKey && Equals((LocationKey)other);
        }
        /// <summary>
        /// Determines whether the specified key is equal to this instance.
        /// </summary>
        /// <param name="other">The other key.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="LocationKey" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public bool Equals(LocationKey other)
        {
            return Line == other.Line && Column == other.Column;
        }
    }
}
