/*
 * Converts values of a given enum type to and from text, using EnumConverter's behaviour
 * unchanged.
 */
using System;
using System.ComponentModel;
using SolroFen.SqlFormatter.Options;

namespace SolroFen.SqlFormatter.Options.ComponentModel
{
    public class SpaceStyleWithNoSpaceEditor : EnumConverter
    {
        /// <summary>
        /// The enum type passed here determines every conversion and the standard values offered.
        /// </summary>
        public SpaceStyleWithNoSpaceEditor(Type type)
            : base(type)
        {
        }
    }
}
