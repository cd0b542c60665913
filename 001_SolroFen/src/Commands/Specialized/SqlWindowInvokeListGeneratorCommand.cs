/*
 * Declares a command marked Obsolete whose constructor and Execute both have empty bodies, so
 * creating or invoking it has no effect.
 */
namespace SolroFen.Commands.Specialized
{
    using System;
    using System.Runtime.CompilerServices;    
    using SolroFen.Controllers.Tips;
    using SolroFen.Data.Tips;
    using SolroFen.Settings;
    using SolroFen.Ssms;
    using EnvDTE;

    [Obsolete("Kill whenever")]
    public class SqlWindowInvokeListGeneratorCommand
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Execute()
        {
        }        
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SqlWindowInvokeListGeneratorCommand()
        {
        }
    }
}
