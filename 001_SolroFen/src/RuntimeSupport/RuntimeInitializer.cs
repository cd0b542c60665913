/*
 * A partial class whose static Initialize method and static constructor have empty bodies here.
 * Its instance constructor passes the new instance to InitializeInstance. NoInlining keeps each of
 * these methods as a separate call rather than letting the JIT fold it in.
 */
namespace RuntimeSupport
{
    partial class RuntimeInitializer
    {
        static bool initialized;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Initialize()
        {

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public RuntimeInitializer()
        {
            InitializeInstance(this);
           
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static RuntimeInitializer()
        {
                  

        }
    }
}
