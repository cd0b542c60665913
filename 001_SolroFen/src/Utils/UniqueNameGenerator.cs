using System;
using System.Collections.Generic;
using System.Linq;

namespace SolroFen.Utils
{
    public static class UniqueNameGenerator
    {
        /// <summary>
        /// The base name if no name in use has it (ignoring case), otherwise the base name, the
        /// separator and the first number from 2 that makes it free: "New Format 2".
        /// </summary>
        public static string Build(IEnumerable<string> usedNames, string baseName, string separator)
        {
            var used = new HashSet<string>(usedNames, StringComparer.OrdinalIgnoreCase);
            var name = baseName;
            for (var number = 2; used.Contains(name); number++)
                name = baseName + separator + number;
            return name;
        }
    }
}
