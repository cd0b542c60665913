/*
 * Two EnumConverter subclasses for SpaceStyle: the first narrows the standard values to every
 * member except NoSpace, so callers listing its choices never see NoSpace.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace SolroFen.SqlFormatter.Options
{
    public class SpaceStyleConverter : EnumConverter
    {
        public SpaceStyleConverter()
            : base(typeof(SpaceStyle))
        {
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new TypeConverter.StandardValuesCollection(Enum.GetValues(typeof(SpaceStyle)).
                Cast<SpaceStyle>().
                Where(it => it != SpaceStyle.NoSpace).
                ToArray());
        }
    }

    /// <summary>
    /// It has no overrides, so the base EnumConverter's standard values include NoSpace.
    /// </summary>
    public class SpaceStyleWithNoSpaceEditor : EnumConverter
    {
        public SpaceStyleWithNoSpaceEditor()
            : base(typeof(SpaceStyle))
        {
        }
    }
}
