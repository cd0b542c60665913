/*
 * Two enum converters for SpaceStyle option properties: the first leaves NoSpace out of the
 * offered value list, and the second keeps the base behaviour, so NoSpace stays listed.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace SolroFen.SqlFormatter.Options
{
    public class SpaceStyleConverter : System.ComponentModel.EnumConverter
    {
        public SpaceStyleConverter(Type type) : base(type)
        {
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
           // The values come from SpaceStyle itself rather than the constructor's type argument.
           return new StandardValuesCollection(Enum.GetValues(typeof(SpaceStyle)).Cast<SpaceStyle>().Where(it => it != SpaceStyle.NoSpace).ToArray());
        }
    }
    public class SpaceStyleWithNoSpaceEditor : EnumConverter
    {
        public SpaceStyleWithNoSpaceEditor(Type type) : base(type)
        {
        }
    }
}
