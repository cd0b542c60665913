using System;

namespace SolroFen.Services.Parser.Dom
{
    /// <summary>
    /// A position in the parsed text: 1-based line and column.
    /// </summary>
    public class Location : IComparable<Location>
    {
        public Location(int line, int column)
        {
            Line = line;
            Column = column;
        }

        public int Line { get; }

        public int Column { get; }

        /// <summary>
        /// True when the location lies between the item's start and end, both included.
        /// </summary>
        public bool Within(ILocatable item)
        {
            return CompareTo(item.StartLocation) >= 0 && CompareTo(item.EndLocation) <= 0;
        }

        public int CompareTo(Location other)
        {
            return Line != other.Line ? Line.CompareTo(other.Line) : Column.CompareTo(other.Column);
        }
    }
}
