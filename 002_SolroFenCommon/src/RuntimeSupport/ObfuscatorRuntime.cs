/*
 * The constructor passes each new instance to TwdXodZQN2ItZIWEnHA, and Initialize has an empty
 * body. NoInlining keeps both as real calls.
 */
using System.Runtime;
using System.Runtime.CompilerServices;

namespace RuntimeSupport
{
    internal partial class ObfuscatorRuntime
    {
        static bool initialized;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ObfuscatorRuntime()
        {
            TwdXodZQN2ItZIWEnHA(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Initialize() { }
    }
}
