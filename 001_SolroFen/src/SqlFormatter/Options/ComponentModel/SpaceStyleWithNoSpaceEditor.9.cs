/*
 * Converts SpaceStyleWithNoSpace values to and from text by binding EnumConverter to that enum
 * type.
 */
namespace SolroFen.SqlFormatter.Options.ComponentModel
{
    using System.ComponentModel;

    public class SpaceStyleWithNoSpaceEditor : EnumConverter
    {
        public SpaceStyleWithNoSpaceEditor()
            : base(typeof(SpaceStyleWithNoSpace))
        {
        }
    }
}
