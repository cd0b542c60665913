/*
 * Holds one search match from saved script history: the stored file, the path it came from, when
 * it was created, its text, and the regex captures found in it.
 */
using System;
using System.Text.RegularExpressions;

namespace SolroFen.Ssms.Editor.History
{
    public class ScriptHistorySearchFinding
    {
        public string FilePath { get; private set; }
        public string OriginalFilePath { get; private set; }
        public DateTime CreationDate { get; private set; }
        public string Content { get; private set; }
        /// <summary>
        /// The constructor stores the caller's array itself, so the caller must keep captures and
        /// Content consistent.
        /// </summary>
        public Capture[] Captures { get; private set; }

        /// <summary>
        /// Setters are private and only this constructor assigns them.
        /// </summary>
        public ScriptHistorySearchFinding(string filePath, string originalFilePath, DateTime creationDate, string content, Capture[] captures)
        {
            this.FilePath = filePath;
            this.OriginalFilePath = originalFilePath;
            this.CreationDate = creationDate;
            this.Content = content;
            this.Captures = captures;
        }
    }
}
