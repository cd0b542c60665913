/*
 * Converts values of the given enum type to and from text, inheriting all behavior from
 * EnumConverter.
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
