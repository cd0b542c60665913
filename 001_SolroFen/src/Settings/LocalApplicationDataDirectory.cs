using System;
using System.IO;

namespace SolroFen.Settings
{
    /// <summary>
    /// The add-in's own folder under the user's local application data folder. It holds the main
    /// settings file, the application state store and the diagnostic dumps.
    /// </summary>
    public class LocalApplicationDataDirectory
    {
        public static readonly LocalApplicationDataDirectory Instance = new LocalApplicationDataDirectory();

        private const string FolderName = "SolroFen";

        private readonly string _path;

        private LocalApplicationDataDirectory()
        {
            var root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // With no profile folder (a service account, or no home on Mono) the temp folder
            // stands in, so the path is always absolute.
            if (string.IsNullOrEmpty(root))
            {
                root = System.IO.Path.GetTempPath();
            }

            _path = System.IO.Path.Combine(root, FolderName);
        }

        /// <summary>
        /// Full path of the folder. The folder is created when it is missing, on every read, so a
        /// folder deleted while the host runs comes back before the next write into it. A folder
        /// that cannot be created is not an error here: the write that follows reports it.
        /// </summary>
        public string Path
        {
            get
            {
                try
                {
                    Directory.CreateDirectory(_path);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }

                return _path;
            }
        }
    }
}
