/*
 * Converts SpaceStyleWithNoSpace values to and from text through EnumConverter, which also lists
 * its members as standard values.
 */
using System.ComponentModel;

namespace SolroFen.SqlFormatter.Options.ComponentModel
{
    public class SpaceStyleWithNoSpaceEditor : EnumConverter
    {
        public SpaceStyleWithNoSpaceEditor()
            : base(typeof(SpaceStyleWithNoSpace))
        {
        }
    }
}
