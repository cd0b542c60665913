/*
 * Wraps an ExecutionPostCommandFile so a dialog can bind to it. Most properties read and write
 * straight through to the underlying entity, so each edit changes that entity at once, with no
 * separate copy to commit or discard. FilePath, Recorded and FileName are read-only views of the
 * wrapper's path rather than of the entity. Validation goes through IDataErrorInfo, and only
 * GridScripter is checked. It is checked against the names returned by the function passed to the
 * constructor, and that function is called again on every check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SolroFen.Framework;
using System.IO;

namespace SolroFen.Features.ExecutionPostHandling
{
    /// <summary>
    /// Represents edit model of data bindable properties for dialog box.
    /// </summary>
    public class ExecutionPostCommandFileEditModel : IDataErrorInfo
    {
        private readonly ExecutionPostCommandFile _underlying;
        /// <summary>
        /// Called on each validation of a non-empty GridScripter rather than cached, so the
        /// available names can differ between checks while the dialog is open.
        /// </summary>
        private readonly Func<IEnumerable<string>> _getGridScripters;

        public ExecutionPostCommandFile Underlying
        {
            get
            {
                return _underlying;
            }
        }
        public bool Enabled
        {
            get
            {
                return Underlying.Entity.Enabled;
            }
            set
            {
                Underlying.Entity.Enabled = value;
            }
        }
        public string Name
        {
            get
            {
                return Underlying.Entity.Name;
            }
            set
            {
                Underlying.Entity.Name = value;
            }
        }
        public bool TriggeredByDefault
        {
            get
            {
                return Underlying.Entity.TriggeredByDefault;
            }
            set
            {
                Underlying.Entity.TriggeredByDefault = value;
            }
        }
        public int DurationFrom
        {
            get
            {
                return Underlying.Entity.DurationFrom;
            }
            set
            {
                Underlying.Entity.DurationFrom = value;
            }
        }
        /// <summary>
        /// Has no setter here; the path can only be changed through Underlying.FilePath.
        /// </summary>
        public string FilePath
        {
            get
            {
                return Underlying.FilePath;
            }
        }
        public bool Recorded
        {
            get
            {
                // A null or empty path both count as not recorded, so a command created without a
                // path reports false.
                return !String.IsNullOrEmpty(FilePath);
            }
        }
        public string FileName
        {
            get
            {
                // Returns empty text instead of passing a null or empty path on, so bindings
                // always get a string; for example, "dir\post.xml" yields "post.xml".
                if (String.IsNullOrEmpty(FilePath))
                    return String.Empty;
                return Path.GetFileName(FilePath);
            }
        }
        public string CommandPath
        {
            get
            {
                return Underlying.Entity.CommandPath;
            }
            set
            {
                Underlying.Entity.CommandPath = value;
            }
        }
        public string CommandArguments
        {
            get
            {
                return Underlying.Entity.CommandArguments;
            }
            set
            {
                Underlying.Entity.CommandArguments = value;
            }
        }
        public bool StoreStatus
        {
            get
            {
                return Underlying.Entity.StoreStatus;
            }
            set
            {
                Underlying.Entity.StoreStatus = value;
            }
        }
        public string StatusPath
        {
            get
            {
                return Underlying.Entity.StatusPath;
            }
            set
            {
                Underlying.Entity.StatusPath = value;
            }
        }
        public string StatusPattern
        {
            get
            {
                return Underlying.Entity.StatusPattern;
            }
            set
            {
                Underlying.Entity.StatusPattern = value;
            }
        }
        public bool StoreExecutedScript
        {
            get
            {
                return Underlying.Entity.StoreExecutedScript;
            }
            set
            {
                Underlying.Entity.StoreExecutedScript = value;
            }
        }
        public string ExecutedScriptPath
        {
            get
            {
                return Underlying.Entity.ExecutedScriptPath;
            }
            set
            {
                Underlying.Entity.ExecutedScriptPath = value;
            }
        }
        public int ExecutedScriptMaxSize
        {
            get
            {
                return Underlying.Entity.ExecutedScriptMaxSize;
            }
            set
            {
                Underlying.Entity.ExecutedScriptMaxSize = value;
            }
        }
        public bool StoreExecutionMessages
        {
            get
            {
                return Underlying.Entity.StoreExecutionMessages;
            }
            set
            {
                Underlying.Entity.StoreExecutionMessages = value;
            }
        }
        public string ExecutionMessagesPath
        {
            get
            {
                return Underlying.Entity.ExecutionMessagesPath;
            }
            set
            {
                Underlying.Entity.ExecutionMessagesPath = value;
            }
        }
        public bool StoreGrid
        {
            get
            {
                return Underlying.Entity.StoreGrid;
            }
            set
            {
                Underlying.Entity.StoreGrid = value;
            }
        }
        public string GridScripter
        {
            get
            {
                return Underlying.Entity.GridScripter;
            }
            set
            {
                Underlying.Entity.GridScripter = value;
            }
        }

        /// <summary>
        /// Neither argument is checked. A null underlying fails on the first property access, and a
        /// null getGridScripters fails only when a non-empty GridScripter is validated.
        /// </summary>
        public ExecutionPostCommandFileEditModel(ExecutionPostCommandFile underlying, Func<IEnumerable<string>> getGridScripters)
        {
            _underlying = underlying;
            _getGridScripters = getGridScripters;
        }


        /// <summary>
        /// Always empty, so no object-level error is reported; problems surface only per property
        /// through the indexer.
        /// </summary>
        public string Error
        {
            get
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Returns the error text for the named property, where an empty string means valid. The
        /// name must match "GridScripter" exactly, since == on strings is ordinal and
        /// case-sensitive.
        /// </summary>
        public string this[ string columnName ]
        {
            get
            {
                // An empty or null GridScripter is accepted, meaning no scripter is chosen, and
                // the lookup function is not called.
                if ((columnName == nameof(GridScripter)) && !String.IsNullOrEmpty(GridScripter))
                {
                    // The match ignores case, so "Csv" passes when the list holds "CSV". An empty
                    // list rejects every non-empty name.
                    if (!_getGridScripters().Contains(GridScripter, StringComparer.OrdinalIgnoreCase))
                        return string.Format("Scripter '{0}' is not available.", GridScripter);
                }

                // Every other column, and any name found in the list, yields no error.
                return String.Empty;
            }

        }

    }
}
