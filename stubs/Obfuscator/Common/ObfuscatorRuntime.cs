// Stand-in for the obfuscator's runtime hook, which the first commit lacks; it does nothing.
namespace RuntimeSupport
{
    internal partial class ObfuscatorRuntime
    {
        private static void TwdXodZQN2ItZIWEnHA(object instance)
        {
        }
    }
}
