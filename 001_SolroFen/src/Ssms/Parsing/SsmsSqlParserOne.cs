/*
 * Adapts the SQL parser inside the SSMSAddinOne assembly for the SsmsSqlParser base by naming,
 * through reflection, the types and the static method to reach there. CreateInstance is the only
 * way to build one, and its overrides give the base class the type names and parse result.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.SqlServer.Management.SqlParser.Parser;
using SsmsAddinOne;
using SolroFen.Reflection;

namespace SolroFen.Ssms.Parsing
{
    public class SsmsSqlParserOne : SsmsSqlParser
    {
        private SsmsSqlParserOne(Assembly parserAssembly)
            : base(parserAssembly)
        {
        }

        public static ISqlParser CreateInstance()
        {
            // Only assemblies already loaded are searched, by simple name; none is loaded here, so
            // an absent add-in yields null.
            Assembly assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(e => e.GetName().Name == "SSMSAddinOne");
            if (assembly == null)
                return null;

            return new SsmsSqlParserOne(assembly);
        }

        private Type GetParserType()
        {
            return ParserAssembly.GetType(typeof(SsmsAddinPackageOne).Namespace + ".ParserServicesShell");
        }

        protected override string GetEscapeSequenceTypeName()
        {
            // The "+" is reflection's separator for a nested type inside ParserWrapper.
            return typeof(SsmsAddinPackageOne).Namespace + ".ParserWrapper+EscapeSequenceManagerWrapper";
        }

        protected override string GetLocationTypeName()
        {
            return typeof(SsmsAddinPackageOne).Namespace + ".SqlParserServices+QualifiedSpan";
        }

        protected override object Parse()
        {
            MethodInfo method = GetParserType().GetMethod("GetSemanticModel", new Type[] { typeof(string) });
            // The null target makes this a static call on the Content text; DetailedResult is then
            // read as a non-public property of the returned model.
            return method.Invoke(null, new object[] { Content }).GetNonPublicProperty("DetailedResult", null);
        }
    }
}
