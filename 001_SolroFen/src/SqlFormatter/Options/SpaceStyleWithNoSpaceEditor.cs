/*
 * Plain EnumConverter for SpaceStyle that, unlike the filtered converter, keeps NoSpace among its
 * standard values.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SolroFen.SqlFormatter.Options
{
    public class SpaceStyleWithNoSpaceEditor : EnumConverter
    {
        public SpaceStyleWithNoSpaceEditor()
            : base(typeof(SpaceStyle))
        {
        }
    }
}
