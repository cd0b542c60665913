// Stand-in for the obfuscator's runtime hooks (parameterless initialisers), which the first commit lacks.
// They do nothing.
namespace eT7L93W8t3LdaOpySV
{
    internal static class RBHBFoaYmBDlxBPF32
    {
        internal static void JfF7n35z8mBES()
        {
        }
    }
}

namespace RuntimeSupport
{
    partial class RuntimeInitializer
    {
        static void InitializeInstance(RuntimeInitializer instance)
        {
        }
    }

    internal static class Loader
    {
        internal static void Initialize()
        {
        }
    }
}

namespace SolroFen.Services.DatabaseObjects
{
    public partial class DatabaseObject
    {
        static void InitializeInstance(DatabaseObject instance)
        {
        }
    }
}

namespace SolroFen.Commands.Specialized
{
    public partial class SqlWindowEditTopRowsCommand
    {
        static void EYaSbRqxEATxagLRuRx(SqlWindowEditTopRowsCommand instance)
        {
        }
    }
}
