/*
 * An EnumConverter for a given enum type that adds nothing to conversion beyond what the base
 * class does. Its static helpers either forward to RuntimeInitializer.Initialize and
 * Type.GetTypeFromHandle or return fixed booleans. Each helper is marked NoInlining, so it stays a
 * real call.
 */
using System;
using System.ComponentModel;

namespace SolroFen.SqlFormatter.Options.ComponentModel
{
    public class SpaceStyleWithNoSpaceEditor : EnumConverter
    {
        /// <summary>
        /// The type argument is the enum whose names and values the base converter works with.
        /// </summary>
        public SpaceStyleWithNoSpaceEditor( Type type ) : base( type )
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void EnsureRuntimeInitialized()
        {
            RuntimeSupport.RuntimeInitializer.Initialize();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Type GetTypeFromHandle( RuntimeTypeHandle handle )
        {
            return Type.GetTypeFromHandle( handle );
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }
    }
}
