/*
 * Declares an EnumConverter subclass that adds no members of its own.
 */
using System.ComponentModel;

namespace SolroFen.SqlFormatter.Options
{
    public class SpaceStyleWithNoSpaceEditor : EnumConverter
    {
    }
}
