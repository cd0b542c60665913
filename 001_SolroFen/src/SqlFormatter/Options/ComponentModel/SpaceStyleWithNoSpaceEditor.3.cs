/*
 * Converts values of the enum type it is given to and from text, adding nothing to EnumConverter.
 */
using System;
using System.ComponentModel;

namespace SolroFen.SqlFormatter.Options.ComponentModel
{
    public class SpaceStyleWithNoSpaceEditor : EnumConverter
    {
        public SpaceStyleWithNoSpaceEditor(Type type)
            : base(type)
        {
        }
    }
}
