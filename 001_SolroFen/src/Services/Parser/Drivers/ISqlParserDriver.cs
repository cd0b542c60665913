using System;
using System.Linq;

namespace SolroFen.Services.Parser.Drivers
{
    /// <summary>
    /// An object from this interface should provide an access to a parser object using reflection.
    /// It fits to architectire when parser from a few assemblies could be used and you can not assume its exact type in a compile time
    /// </summary>
    public interface ISqlParserDriver
    {
        /// <summary>
        /// Parser assembly name
        /// </summary>
        string AssemblyName { get; }

        /// <summary>
        /// Takes the parser type at run time, because the type is not known at compile time.
        /// </summary>
        object Parse(Type parserType, string sql );
    }
}
