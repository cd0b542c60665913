/*
 * Converts enum values to and from their text names, using only the inherited EnumConverter
 * behavior.
 */
using SolroFen.Features.SqlFormatter.Forms;
using SolroFen.SqlFormatter.Options.Domain;
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SolroFen.SqlFormatter.Options.ComponentModel
{
    public class SpaceStyleWithNoSpaceEditor : EnumConverter 
    {
        /// <summary>
        /// The enum type passed here decides which names and values the base converter accepts.
        /// </summary>
        public SpaceStyleWithNoSpaceEditor(Type type)
            : base(type)
        {
        }
    }
}
