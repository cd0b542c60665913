/*
 * Converts values of the given enum type to and from text, taking all its behavior unchanged from
 * EnumConverter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolroFen.SqlFormatter.Options.ComponentModel
{
    public class SpaceStyleWithNoSpaceEditor : EnumConverter
    {
        #region Public Constructors

        public SpaceStyleWithNoSpaceEditor(Type type)
            : base(type)
        {
        }

        #endregion
    }
}
