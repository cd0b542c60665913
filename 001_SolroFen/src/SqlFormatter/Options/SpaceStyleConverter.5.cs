/*
 * Type converter for SpaceStyle whose standard values list every enum member except NoSpace;
 * conversion itself is inherited from EnumConverter.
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
            return new StandardValuesCollection(Enum.GetValues(typeof(SpaceStyle)).Cast<SpaceStyle>().Where(it => it != SpaceStyle.NoSpace).ToArray());
        }
    }
}
