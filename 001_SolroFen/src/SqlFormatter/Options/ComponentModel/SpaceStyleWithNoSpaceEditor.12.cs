/*
 * Converts an enum type's values to and from strings through EnumConverter.
 */
using SolroFen.SqlFormatter.Options.Model;
using System;
using System.ComponentModel;

namespace SolroFen.SqlFormatter.Options.ComponentModel
{
    public class SpaceStyleWithNoSpaceEditor : EnumConverter
    {
        /// <summary>
        /// Adds no behavior; the given enum type goes straight to the base.
        /// </summary>
        public SpaceStyleWithNoSpaceEditor(Type type)
            : base(type)
        {
        }
    }
}
