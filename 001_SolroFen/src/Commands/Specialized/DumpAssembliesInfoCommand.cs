/*
 * Writes a text report of every assembly loaded in the current application domain, sorted by
 * simple name, to a file named "dump" under the local application data folder, then opens that
 * file. Each entry holds the assembly's full name and, when a location can be read, its path and
 * any file version, each on its own line.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using SolroFen.Settings;
using SolroFen.Utils;

namespace SolroFen.Commands.Specialized
{
	public class DumpAssembliesInfoCommand
	{
		public void Execute()
		{
			var directory = Path.Combine(LocalApplicationDataDirectory.Instance.Path, "dump");
			// The combined path is the report file itself, so its parent folder is created first
			// to keep WriteAllText from failing on a missing folder.
			Directory.GetParent(directory).Create();
			File.WriteAllText(directory,
							AppDomain
								.CurrentDomain
								.GetAssemblies()
								.OrderBy(it => it.GetName().Name)
								.Select(GetAssemblyInfo)
								.Aggregate(string.Empty, (result, it) => result + it + "\n"));
			FileUtils.OpenFile(directory);
		}

		private static string GetAssemblyInfo(Assembly assembly)
		{
			var result = assembly.GetName().FullName + "\n";

			string location;
			// Reading Location can throw for some assemblies; those entries then hold only the
			// full name.
			try
			{
				location = assembly.Location;
			}
			catch
			{
				location = string.Empty;
			}

			if (!string.IsNullOrEmpty(location))
			{
				result += location + "\n";

				var fileVersion = 
					System
					.Diagnostics
					.FileVersionInfo
					.GetVersionInfo(location);

				if (!string.IsNullOrEmpty(fileVersion.FileVersion))
				{
					result += " : " + fileVersion.FileVersion + "\n";
				}
			}

			return result;
		}
	}
}
