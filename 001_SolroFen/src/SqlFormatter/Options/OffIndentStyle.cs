/*
 * Supplies enum type converters for options edited in a property grid: SpaceStyleConverter removes
 * NoSpace from the drop-down list, while SpaceStyleWithNoSpaceEditor adds nothing to the base
 * converter and so offers the full value list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms.Design;

namespace SolroFen.SqlFormatter.Options
{
    public class SpaceStyleConverter : EnumConverter
    {
        public SpaceStyleConverter(Type type) : base(type)
        {
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The array is cast to ICollection because that is the type StandardValuesCollection
            // accepts.
            return new StandardValuesCollection((ICollection) typeof(SpaceStyle).GetEnumValues().Cast<SpaceStyle>().Where(it => it != SpaceStyle.NoSpace).ToArray());
        }
    }


    public class SpaceStyleWithNoSpaceEditor : EnumConverter
    {
        public SpaceStyleWithNoSpaceEditor(Type type) : base(type)
        {
        }
    }
}
