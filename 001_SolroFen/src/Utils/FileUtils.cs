using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace SolroFen.Utils
{
    public static class FileUtils
    {
        /// <summary>
        /// Characters no Windows file name may hold (with the control characters, checked apart),
        /// whatever the platform the add-in runs on, plus the escape character itself so the
        /// encoding stays readable back.
        /// </summary>
        private static readonly char[] InvalidCharacters =
            Path.GetInvalidFileNameChars().Concat("<>:\"/\\|?*%").Distinct().ToArray();

        /// <summary>
        /// Opens a file, folder or web address with the application the system associates with it.
        /// </summary>
        public static void OpenFile(string path)
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }

        /// <summary>
        /// Opens a file with the given application, the path passed as its one argument.
        /// </summary>
        public static void OpenFile(string path, string application)
        {
            Process.Start(new ProcessStartInfo(application, Quote(path)) { UseShellExecute = true });
        }

        /// <summary>
        /// As OpenFile(path), with a failure handed to onError instead of thrown.
        /// </summary>
        public static void OpenFile(string path, Action<Exception> onError)
        {
            SafeExecutor.DoAction(() => OpenFile(path), onError);
        }

        /// <summary>
        /// Shows a folder in the system's file browser; a failure, a missing folder included, goes to
        /// onError.
        /// </summary>
        public static void OpenDirectory(string path, Action<Exception> onError)
        {
            SafeExecutor.DoAction(() =>
            {
                if (!Directory.Exists(path))
                {
                    throw new DirectoryNotFoundException("Directory not found: " + path);
                }

                OpenFile(path);
            }, onError);
        }

        /// <summary>
        /// Opens the file browser with the file selected.
        /// </summary>
        public static void ShowFileInExplorer(string path)
        {
            Process.Start(new ProcessStartInfo("explorer.exe", "/select," + Quote(path)) { UseShellExecute = true });
        }

        /// <summary>
        /// Lets the user pick a folder, starting at the given one. True, and the folder set, only
        /// when the user confirms.
        /// </summary>
        public static bool PromptFolder(ref string folder, string description, bool showNewFolderButton)
        {
            using (var dialog = new FolderBrowserDialog())
            {
                dialog.Description = description;
                dialog.ShowNewFolderButton = showNewFolderButton;
                if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder))
                {
                    dialog.SelectedPath = folder;
                }

                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                folder = dialog.SelectedPath;
                return true;
            }
        }

        /// <summary>
        /// Makes text usable as (part of) a file name: each character a file name may not hold
        /// becomes '%' and its two hex digits, so "SRV\SQL2019" gives "SRV%5CSQL2019". Null gives
        /// an empty string.
        /// </summary>
        public static string EncodeInvalidCharacters(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            var result = new StringBuilder(text.Length);
            foreach (var character in text)
            {
                if (character < ' ' || Array.IndexOf(InvalidCharacters, character) >= 0)
                {
                    result.Append('%').Append(((int)character).ToString("X2", CultureInfo.InvariantCulture));
                }
                else
                {
                    result.Append(character);
                }
            }

            return result.ToString();
        }

        private static string Quote(string path)
        {
            return "\"" + path + "\"";
        }
    }
}
