using System;
using SolroFen.Utils;

namespace SolroFen.Features.GridScripting
{
    /// <summary>
    /// A file the scripter wrote, or failed to write (Exception).
    /// </summary>
    public class OutputFile
    {
        public OutputFile(string filePath, Exception exception, string openWithApplication)
        {
            FilePath = filePath;
            Exception = exception;
            OpenWithApplication = openWithApplication;
        }

        public string FilePath { get; private set; }

        public Exception Exception { get; private set; }

        /// <summary>
        /// The application that opens the file; empty for the one the system associates.
        /// </summary>
        public string OpenWithApplication { get; private set; }

        public void Open()
        {
            if (string.IsNullOrEmpty(OpenWithApplication))
                FileUtils.OpenFile(FilePath);
            else
                FileUtils.OpenFile(FilePath, OpenWithApplication);
        }

        public void ShowInExplorer()
        {
            FileUtils.ShowFileInExplorer(FilePath);
        }
    }
}
