/*
 * Finds out which SQL Server Management Studio release is hosting the code. It looks for the
 * already-loaded Microsoft.SqlServer.ConnectionInfo assembly and maps the start of its
 * informational version to an SsmsVersion value. The constructor runs this check once and stores
 * the result in Version. GetVersion is static, so callers can also run the check without creating
 * an instance.
 */
using System;
using System.Linq;
using System.Reflection;

namespace SolroFen.Ssms
{
    public class SsmsService
    {
        public SsmsVersion Version { get; private set; }

        public SsmsService()
        {
            Version = GetVersion();
        }

        public static SsmsVersion GetVersion()
        {
            var version = SsmsVersion.Unknown;

            // Only assemblies already loaded into the current AppDomain are searched, and the name
            // comparison ignores case; if none matches, Unknown is returned.
            Assembly ssmsAssembly = AppDomain.CurrentDomain
                .GetAssemblies().FirstOrDefault(e => e.GetName().Name.Equals("Microsoft.SqlServer.ConnectionInfo", StringComparison.OrdinalIgnoreCase));

            if (ssmsAssembly != null)
            {
                var infoAttr = (AssemblyInformationalVersionAttribute)Attribute
                    .GetCustomAttribute(ssmsAssembly, typeof(AssemblyInformationalVersionAttribute));

                if (infoAttr != null)
                {
                    string ssmsProductVersion = infoAttr.InformationalVersion;
                    // The prefix tests are ordinal. For example, "10.50.1600.1" fails the "10.0"
                    // test because its fourth character is '5', so it maps to Ssms2008R2. Any
                    // other prefix leaves the result as Unknown.
                    if (ssmsProductVersion.StartsWith("10.0", StringComparison.Ordinal))
                    {
                        version = SsmsVersion.Ssms2008;
                    }
                    else if (ssmsProductVersion.StartsWith("10.50", StringComparison.Ordinal))
                    {
                        version = SsmsVersion.Ssms2008R2;
                    }
                    else if (ssmsProductVersion.StartsWith("11.0", StringComparison.Ordinal))
                    {
                        version = SsmsVersion.Ssms2012;
                    }
                    else if (ssmsProductVersion.StartsWith("12.0", StringComparison.Ordinal))
                    {
                        version = SsmsVersion.Ssms2014;
                    }
                }
            }

            return version;
        }

    }
}
