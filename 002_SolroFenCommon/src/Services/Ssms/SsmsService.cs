using System;
using System.Linq;
using System.Reflection;

namespace SolroFen.Common.Services.Ssms
{
  /// <summary>
  /// Tells which SSMS hosts this process, for the ticket sent to the licensing service. The same
  /// check as the add-in's SolroFen.Ssms.SsmsService.GetVersion (which the common library cannot
  /// reference), answered in this library's SsmsVersion. Written for the first commit, which
  /// lacks it.
  /// </summary>
  public static class SsmsService
  {
    /// <summary>
    /// Reads the product version of the loaded Microsoft.SqlServer.ConnectionInfo assembly, which
    /// SSMS ships with its own release number. Unknown when that assembly is not loaded, has no
    /// informational version, or has a version not listed here.
    /// </summary>
    public static SsmsVersion GetVersion()
    {
      Assembly ssmsAssembly = AppDomain.CurrentDomain
        .GetAssemblies().FirstOrDefault(e => e.GetName().Name.Equals("Microsoft.SqlServer.ConnectionInfo", StringComparison.OrdinalIgnoreCase));
      if (ssmsAssembly == null)
        return SsmsVersion.Unknown;

      var infoAttr = (AssemblyInformationalVersionAttribute)Attribute
        .GetCustomAttribute(ssmsAssembly, typeof(AssemblyInformationalVersionAttribute));
      if (infoAttr == null)
        return SsmsVersion.Unknown;

      string version = infoAttr.InformationalVersion;
      // Ordinal prefixes: "10.50" does not start with "10.0.", so 2008 R2 reaches its own branch.
      if (version.StartsWith("10.0.", StringComparison.Ordinal))
        return SsmsVersion.Ssms2008;
      if (version.StartsWith("10.50.", StringComparison.Ordinal))
        return SsmsVersion.Ssms2008R2;
      if (version.StartsWith("11.0.", StringComparison.Ordinal))
        return SsmsVersion.Ssms2012;
      if (version.StartsWith("12.0.", StringComparison.Ordinal))
        return SsmsVersion.Ssms2014;
      if (version.StartsWith("13.0.", StringComparison.Ordinal))
        return SsmsVersion.Ssms2016;
      if (version.StartsWith("14.0.", StringComparison.Ordinal))
        return SsmsVersion.Ssms2017;
      if (version.StartsWith("15.0.", StringComparison.Ordinal))
        return SsmsVersion.Ssms2018;
      return SsmsVersion.Unknown;
    }
  }
}
