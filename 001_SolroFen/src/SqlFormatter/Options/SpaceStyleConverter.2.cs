/*
 * Type converter for SpaceStyle values whose list of standard choices holds every enum member
 * except NoSpace.
 */
using System.ComponentModel;
using System;
using System.Linq;

namespace SolroFen.SqlFormatter.Options
{
	public class SpaceStyleConverter : EnumConverter
	{
		public SpaceStyleConverter() : base(typeof(SpaceStyle))
		{
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Only the offered list is narrowed; the other conversions come from EnumConverter.
			return new StandardValuesCollection(Enum
				.GetValues(typeof(SpaceStyle))
				.Cast<SpaceStyle>()
				.Where(it => it != SpaceStyle.NoSpace)
				.ToArray());
		}
	}
}
