/*
 * Holds the options for a script history search: the folder to search, text and file-path patterns
 * with their match methods, case matching, target files, a date range and optional size bounds.
 * The public constructor gives every option a default. The static constructor uses it to build one
 * shared Default instance, so Default reflects SolroFenSettings at the moment the type is first
 * used. Each property reads and writes its backing field directly, with no checks.
 */
using System;
using SolroFen.Data;
using SolroFen.Settings;
using SolroFen.Utils;

namespace SolroFen.Ssms.Editor.History
{
    public class ScriptHictorySearchSettings
    {
        /// <summary>
        /// Built once by the static constructor. The properties have public setters, so a change
        /// made through Default is seen by every other reader of it.
        /// </summary>
        public static readonly ScriptHictorySearchSettings Default;
        private string mSearchFolder;
        /// <summary>
        /// The constructor starts this as an empty array rather than null, as it does for
        /// mRecentFilePathPatterns.
        /// </summary>
        private string[] mRecentPatterns;
        private bool mMatchCase;
        private SearchMethod mSearchMethod;
        private TargetFiles mTargetFiles;
        private string[] mRecentFilePathPatterns;
        private SearchMethod mFilePathSearchMethod;
        private DateRange mDateRange;
        /// <summary>
        /// Each size flag pairs with the size after it. A size keeps its value while its flag is
        /// false.
        /// </summary>
        private bool mMinSizeSpecified;
        private long mMinSize;
        private bool mMaxSizeSpecified;
        private long mMaxSize;

        public string SearchFolder
        {
            get
            {
                return this.mSearchFolder;
            }
            set
            {
                this.mSearchFolder = value;
            }
        }

        public string[] RecentPatterns
        {
            get
            {
                return this.mRecentPatterns;
            }
            set
            {
                this.mRecentPatterns = value;
            }
        }

        public bool MatchCase
        {
            get
            {
                return this.mMatchCase;
            }
            set
            {
                this.mMatchCase = value;
            }
        }

        public SearchMethod SearchMethod
        {
            get
            {
                return this.mSearchMethod;
            }
            set
            {
                this.mSearchMethod = value;
            }
        }

        public TargetFiles TargetFiles
        {
            get
            {
                return this.mTargetFiles;
            }
            set
            {
                this.mTargetFiles = value;
            }
        }

        public string[] RecentFilePathPatterns
        {
            get
            {
                return this.mRecentFilePathPatterns;
            }
            set
            {
                this.mRecentFilePathPatterns = value;
            }
        }

        public SearchMethod FilePathSearchMethod
        {
            get
            {
                return this.mFilePathSearchMethod;
            }
            set
            {
                this.mFilePathSearchMethod = value;
            }
        }

        public DateRange DateRange
        {
            get
            {
                return this.mDateRange;
            }
            set
            {
                this.mDateRange = value;
            }
        }

        public bool MinSizeSpecified
        {
            get
            {
                return this.mMinSizeSpecified;
            }
            set
            {
                this.mMinSizeSpecified = value;
            }
        }

        public long MinSize
        {
            get
            {
                return this.mMinSize;
            }
            set
            {
                this.mMinSize = value;
            }
        }

        public bool MaxSizeSpecified
        {
            get
            {
                return this.mMaxSizeSpecified;
            }
            set
            {
                this.mMaxSizeSpecified = value;
            }
        }

        public long MaxSize
        {
            get
            {
                return this.mMaxSize;
            }
            set
            {
                this.mMaxSize = value;
            }
        }

        public ScriptHictorySearchSettings()
        {
            // Environment variable references in the configured path, such as %TEMP%, are expanded
            // once and the result is stored. A later change to the setting does not update an
            // existing instance.
            this.SearchFolder = Environment.ExpandEnvironmentVariables(SolroFenSettings.Instance.EditorHistoryPath);
            this.RecentPatterns = new string[0];
            this.MatchCase = false;
            this.SearchMethod = SearchMethod.PlainText;
            this.TargetFiles = TargetFiles.All;
            this.RecentFilePathPatterns = new string[0];
            // File-path patterns default to wildcards, while text patterns default to plain text.
            this.FilePathSearchMethod = SearchMethod.Wildcards;
            // The range type is set before the range is assigned, so the default limits the search
            // to the last day.
            DateRange dateRange = new DateRange();
            dateRange.Type = DateRangeType.WithinLastDay;
            this.DateRange = dateRange;
            this.MinSizeSpecified = false;
            // Bounds of 1 and 100 are stored while both flags are false. Turning a flag on later
            // starts from these values rather than from zero.
            this.MinSize = 1L;
            this.MaxSizeSpecified = false;
            this.MaxSize = 100L;
        }

        /// <summary>
        /// Runs once, before the type is first used, so Default is created lazily.
        /// </summary>
        static ScriptHictorySearchSettings()
        {
            Default = new ScriptHictorySearchSettings();
        }
    }
}
