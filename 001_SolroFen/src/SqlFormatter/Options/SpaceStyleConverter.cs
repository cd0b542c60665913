/*
 * Converts SpaceStyle values through the inherited EnumConverter but offers every SpaceStyle
 * except NoSpace as a standard value, so lists built from these values leave NoSpace out.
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

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(
                Enum.GetValues(typeof(SpaceStyle))
                    .Cast<SpaceStyle>()
                    .Where(it => it != SpaceStyle.NoSpace)
                    .ToArray()
                );
        }
    }
}
