/*
 * Converts a given enum type's values to and from text, relying entirely on EnumConverter.
 */
#region [ Using Directives ]

using System;
using System.ComponentModel;

#endregion

namespace SolroFen.SqlFormatter.Options.ComponentModel
{
    public class SpaceStyleWithNoSpaceEditor : EnumConverter
    {
        /// <summary>
        /// The base converter lists and parses values of this enum type.
        /// </summary>
        public SpaceStyleWithNoSpaceEditor(Type type)
            : base(type)
        {
        }
    }
}
