/*
 * Converts values of a given enum type to and from text through EnumConverter, and adds static
 * helpers, kept from inlining, for runtime setup, type lookup and fixed booleans.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace SolroFen.SqlFormatter.Options.ComponentModel
{
    public class SpaceStyleWithNoSpaceEditor : EnumConverter
    {
        /// <summary>
        /// The type passed here decides which enum values the base converter parses and lists.
        /// </summary>
        public SpaceStyleWithNoSpaceEditor(Type type)
            : base(type)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void InitializeRuntime()
        {
            OjyECT0ayybahU1690.zYMrUaDgdwF2JgS0Mo.IXf7UWLzXehuB();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        /// <summary>
        /// NoInlining keeps each call a real method call rather than a constant folded into the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnTrue()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ReturnFalse()
        {
            return false;
        }
    }
}
