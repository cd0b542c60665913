using System;
using System.Linq;
using Microsoft.SqlServer.Management.Sdk.Sfc;
using Microsoft.SqlServer.Management.Smo;

namespace SolroFen.Smo
{
    public static class SmoScripter
    {
        private static readonly string BatchSeparator = Environment.NewLine + "GO" + Environment.NewLine;

        /// <summary>
        /// The script of the object, with the options of the Scripting objects page (the custom
        /// ones when chosen there), as ALTER when forAlter is set; its batches end with GO.
        /// </summary>
        public static string ScriptObject(Server server, string urn, bool forAlter)
        {
            var settings = SolroFenSettings.Instance.ScripterOptions;
            var options = (settings.UseCustomOptions && settings.CustomOptions != null ? settings.CustomOptions : settings).BuildSmoOptions();
            options.ScriptForAlter = forAlter;

            var scripter = new Scripter(server) { Options = options };
            return string.Join(BatchSeparator, scripter.Script(new[] { new Urn(urn) }).Cast<string>()) + BatchSeparator;
        }
    }
}
