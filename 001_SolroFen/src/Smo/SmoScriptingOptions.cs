using System.Linq;
using SolroFen.Settings;

namespace SolroFen.Smo
{
    /// <summary>
    /// The custom scripting options of the Scripting objects page: the same options as
    /// ScripterOptions, kept apart from them and used instead when UseCustomOptions is set.
    /// </summary>
    public class SmoScriptingOptions : ScripterOptions
    {
        public SmoScriptingOptions()
        {
        }

        /// <summary>
        /// A copy of the options; the defaults when there are none.
        /// </summary>
        public SmoScriptingOptions(SmoScriptingOptions source)
        {
            if (source == null)
                return;

            foreach (var property in typeof(ScripterOptions).GetProperties().Where(it => it.CanRead && it.CanWrite && it.GetIndexParameters().Length == 0))
                property.SetValue(this, property.GetValue(source, null), null);
        }
    }
}
