using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using NLog;

namespace SolroFen.Logging
{
    /// <summary>
    /// Hands out the add-in's loggers: one NLog logger per class, named after the class, wrapped in
    /// an AddinLogger.
    /// </summary>
    public static class AddinLogManager
    {
        /// <summary>
        /// Names the logger after the class whose code calls this, normally from a static field
        /// initializer or static constructor, as NLog's own GetCurrentClassLogger does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AddinLogger GetCurrentClassLogger()
        {
            var type = new StackFrame(1, false).GetMethod()?.DeclaringType;

            // A call from a lambda or iterator lands in a compiler-generated nested class; the
            // logger takes the name of the class that wrote the code.
            while (type != null && type.DeclaringType != null && type.Name.StartsWith("<", StringComparison.Ordinal))
            {
                type = type.DeclaringType;
            }

            return new AddinLogger(LogManager.GetLogger(type != null ? type.FullName : "SolroFen"));
        }
    }
}
