/*
 * Converts values of a given enum type to and from strings through the base EnumConverter, and
 * adds static helpers that call a runtime initializer, resolve a type from its handle, and return
 * fixed booleans.
 */
namespace SolroFen.SqlFormatter.Options.ComponentModel
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class SpaceStyleWithNoSpaceEditor : EnumConverter
    {
        /// <summary>
        /// All conversion is done by the base class for the enum type passed here.
        /// </summary>
        public SpaceStyleWithNoSpaceEditor(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// NoInlining keeps each helper a real call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void __Initialize()
        {
            RuntimeInitializer.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type __TypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool __Bool_True_()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool __Bool_False_()
        {
            return false;
        }
    }
}
