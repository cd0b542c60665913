/*
 * Holds the add-in's user options as one XML-serialized object, with a single shared instance read
 * from the local application data folder when the type is first used. The private constructor
 * fills in defaults. Load deserializes a file into a separate object, copies each public property
 * onto the current instance by reflection, then puts a fresh default in place of certain options
 * that are still null. Save writes the whole object with XmlSerializer, and its filtered overload
 * writes only chosen properties on top of an otherwise default copy. Edit shows the settings
 * dialog on this instance, then either saves and raises SettingsChanged or rereads the file;
 * reading and writing both swallow failures.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Microsoft.SqlServer.Management.Smo;
using SolroFen.Settings;
using SolroFen.Settings.Shortcuts;
using SolroFen.Ssms.Sessions;

namespace SolroFen
{
    public class SolroFenSettings
    {
        /// <summary>
        /// Full path of SolroFenSettings.xml inside the local application data folder; the
        /// parameterless Load and Save overloads use it.
        /// </summary>
        public static readonly string DefaultSettingsPath;
        /// <summary>
        /// Built once by the static constructor; Fabricate is called with defaults allowed, so this
        /// is never null, even when the file is missing or unreadable.
        /// </summary>
        public static readonly SolroFenSettings Instance;

        /// <summary>
        /// Raised only by Edit, after the dialog is confirmed and Save has returned; cancelling the
        /// dialog never raises it.
        /// </summary>
        public event Action SettingsChanged;

        static SolroFenSettings()
        {
            DefaultSettingsPath = Path.Combine(LocalApplicationDataDirectory.Instance.Path, "SolroFenSettings.xml");
            // Runs the first time the type is used, so that first access reads the settings file
            // from disk.
            Instance = Fabricate(DefaultSettingsPath);
        }

        private SolroFenSettings()
        {
            // PreferredConnections, SsmsTitleSettings, Sessions and ScripterOptions are not set
            // here; they stay null until Load fills them.
            Shortcuts = ShortcutRegistration.GetDefaults();
            AutoReplacements = AutoReplacementDef.GetDefaults().ToArray();

            // Options missing from a settings file keep these values, because Load copies every
            // property from a deserialized instance, which is built through this constructor.
            IntellisenseCompletionModeCheckedByDefault = false;

            FocusObjectExplorerAfterObjectLocate = true;
            ExpandOnLocate = true;
            ScriptFileNameSettings = new ScriptFileNameSettings();
            DelimitColumnNamesWhenCopyingGridHeaders = ColumnNamesDelimitMode.IfNeeded;

            AlertTipsMode = Features.AlertTips.AlertTipsMode.ActiveWindow;
            AlertTipsAlign = ContentAlignment.BottomRight;

            Highlighting = new Features.Highlighting.HighlightingSettings();
            RegionsSettings = new Features.Regions.RegionsSettings();
            GridAggregates = new Features.GridAggregates.GridAggregatesSettings();
            FormattingSettings = new Features.Formatting.FormattingSettings();

            // Both history folders lie in the add-in's local data folder unless the user picks
            // another one.
            EnableExecutionHistory = false;
            // The braced segment becomes a folder level and the last segment becomes the file
            // name, and both are filled in per execution.
            ExecutionHistoryPath = Path.Combine(LocalApplicationDataDirectory.Instance.Path, "ExecutionHistory",
                "{yyyy}-{mm}-{dd}", "{hh}{mi}{ss} {servers} {databases}.sql");
            ExecutionHistoryDetailedLogging = false;
            // The size cuts the stored script only while a limit is specified.
            ExecutionHistoryFileMaxSize = 1024 * 1024;
            // Kept false: XmlSerializer writes ExecutionHistoryFileMaxSize only while this is true
            // and sets it true when reading that size back, so a default of true could not be
            // turned off for good.
            ExecutionHistoryFileMaxSizeSpecified = false;

            EditorHistoryPath = Path.Combine(LocalApplicationDataDirectory.Instance.Path, "EditorHistory");
            SaveEditorHistoryOnOpened = false;
            SaveEditorHistoryOnClosing = true;
            SaveEditorHistoryOnSaved = true;
            SaveEditorHistoryOnExecute = true;
            SaveEditorHistoryByTimer = false;
            // 60000 milliseconds is one minute between timer saves.
            EditorHistoryTimerInterval = 60000;
            // 1024 * 1024 is 1,048,576, the same figure as the execution history limit.
            MaxStoredFileSize = 1024 * 1024;

            RecentFilesEnabled = true;
            MaxNewUnsavedRecent = 20;
            MaxSavedRecent = 20;
            MaxRobotRecentSessions = 10;
            SaveTabsOnExit = true;
            EnableTabsAutorecovery = true;
            EnableTabsAutorecoveryTimer = false;
            TabsAutorecoveryInterval = 10;
            SaveTabsOnDocumentOpen = false;
            SaveTabsOnDocumentSave = true;
            SaveTabsOnExecute = true;
        }

        /// <summary>
        /// Returns the key of the first registration in array order that is bound to exactly one
        /// command with this name, compared by case-sensitive ordinal equality. A registration
        /// whose sequence holds two commands is skipped even when its first command matches, and
        /// Keys.None comes back when nothing qualifies. The loop relies on Shortcuts being
        /// non-null, which the constructor and Load ensure.
        /// </summary>
        public Keys GetSingleCommandShortcut(string commandName)
        {
            foreach (var sl in Shortcuts)
            {
                if (sl.CommandSequence.Length != 1)
                    continue;

                if (sl.CommandSequence[0].Command.CommandName.Equals(commandName))
                    return sl.Shortcut;
            }

            return Keys.None;
        }

        /// <summary>
        /// The constructor does not set this; Load puts an empty list in place of null.
        /// </summary>
        [DisplayName("Preferred Connections")]
        [Description("Connections, available in quick context switching combobox on the toolbar")]
        [TypeConverter(typeof(ArrayToStringConverter))]
        public List<Settings.Connections.ConnectionSetting> PreferredConnections { get; set; }

        /// <summary>
        /// Defaults come from ShortcutRegistration.GetDefaults, both in the constructor and in Load
        /// when the value is null.
        /// </summary>
        [TypeConverter(typeof(ArrayToStringConverter))]
        [Description("Shorcuts for ALL SSMS Commands")]
        public ShortcutRegistration[] Shortcuts { get; set; }

        [TypeConverter(typeof(ArrayToStringConverter))]
        [Description("Manage text Tokens and Replacements here. It will save you a lot of daily typing.")]
        [DisplayName("Auto Replacements")]
        [Browsable(false)]
        public AutoReplacementDef[] AutoReplacements { get; set; }

        /// <summary>
        /// Null until Load, which creates one with a fixed TargetServerVersion when nothing was
        /// read for it.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Settings.ScripterOptions ScripterOptions { get; set; }

        [Description("Allows to change default SSMS window title. Makes it easier to find required window of SSMS if you have several instances running.")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DisplayName("SSMS Window Title Pattern")]
        public Ssms.Title.SsmsTitleSettings SsmsTitleSettings { get; set; }

        /// <summary>
        /// Load puts an empty list in place of null, so callers can add sessions without a null
        /// check.
        /// </summary>
        [Browsable(false)]
        public List<Session> Sessions { get; set; }

        // The options below have their own settings pages (Features/*/SettingsEditor), so the
        // general property grid does not show them.

        /// <summary>
        /// Whether the intellisense completion mode starts switched on.
        /// </summary>
        [Browsable(false)]
        public bool IntellisenseCompletionModeCheckedByDefault { get; set; }

        [Browsable(false)]
        public bool FocusObjectExplorerAfterObjectLocate { get; set; }

        /// <summary>
        /// Expand the Object Explorer node of a located object.
        /// </summary>
        [Browsable(false)]
        public bool ExpandOnLocate { get; set; }

        [Browsable(false)]
        public ScriptFileNameSettings ScriptFileNameSettings { get; set; }

        [Browsable(false)]
        public ColumnNamesDelimitMode DelimitColumnNamesWhenCopyingGridHeaders { get; set; }

        [Browsable(false)]
        public Features.AlertTips.AlertTipsMode AlertTipsMode { get; set; }

        /// <summary>
        /// Where in the window the alert tips are placed.
        /// </summary>
        [Browsable(false)]
        public ContentAlignment AlertTipsAlign { get; set; }

        [Browsable(false)]
        public Features.Highlighting.HighlightingSettings Highlighting { get; set; }

        [Browsable(false)]
        public Features.Regions.RegionsSettings RegionsSettings { get; set; }

        [Browsable(false)]
        public Features.GridAggregates.GridAggregatesSettings GridAggregates { get; set; }

        [Browsable(false)]
        public Features.Formatting.FormattingSettings FormattingSettings { get; set; }

        [Browsable(false)]
        public bool EnableExecutionHistory { get; set; }

        /// <summary>
        /// File of each execution: environment variables, then {yyyy} {mm} {dd} {hh} {mi} {ss}
        /// {servers} {databases} {logins} are filled in.
        /// </summary>
        [Browsable(false)]
        public string ExecutionHistoryPath { get; set; }

        /// <summary>
        /// Also store the parsed statements of an execution.
        /// </summary>
        [Browsable(false)]
        public bool ExecutionHistoryDetailedLogging { get; set; }

        /// <summary>
        /// In characters of the script.
        /// </summary>
        [Browsable(false)]
        public int ExecutionHistoryFileMaxSize { get; set; }

        [Browsable(false)]
        public bool ExecutionHistoryFileMaxSizeSpecified { get; set; }

        /// <summary>
        /// Folder of the editor history files; environment variables are expanded.
        /// </summary>
        [Browsable(false)]
        public string EditorHistoryPath { get; set; }

        [Browsable(false)]
        public bool SaveEditorHistoryOnOpened { get; set; }

        [Browsable(false)]
        public bool SaveEditorHistoryOnClosing { get; set; }

        [Browsable(false)]
        public bool SaveEditorHistoryOnSaved { get; set; }

        [Browsable(false)]
        public bool SaveEditorHistoryOnExecute { get; set; }

        [Browsable(false)]
        public bool SaveEditorHistoryByTimer { get; set; }

        /// <summary>
        /// In milliseconds.
        /// </summary>
        [Browsable(false)]
        public int EditorHistoryTimerInterval { get; set; }

        /// <summary>
        /// Larger editor contents are not stored; 0 means no limit.
        /// </summary>
        [Browsable(false)]
        public int MaxStoredFileSize { get; set; }

        [Browsable(false)]
        public bool RecentFilesEnabled { get; set; }

        [Browsable(false)]
        public int MaxNewUnsavedRecent { get; set; }

        [Browsable(false)]
        public int MaxSavedRecent { get; set; }

        [Browsable(false)]
        public int MaxRobotRecentSessions { get; set; }

        [Browsable(false)]
        public bool SaveTabsOnExit { get; set; }

        [Browsable(false)]
        public bool EnableTabsAutorecovery { get; set; }

        [Browsable(false)]
        public bool EnableTabsAutorecoveryTimer { get; set; }

        [Browsable(false)]
        public int TabsAutorecoveryInterval { get; set; }

        [Browsable(false)]
        public bool SaveTabsOnDocumentOpen { get; set; }

        [Browsable(false)]
        public bool SaveTabsOnDocumentSave { get; set; }

        [Browsable(false)]
        public bool SaveTabsOnExecute { get; set; }

        /// <summary>
        /// A file that can't be read as settings gives the defaults, or null when they are not wanted.
        /// </summary>
        public static SolroFenSettings Fabricate(string settingsPath, bool defaultsWhenUnreadable = true)
        {
            // The instance starts from constructor defaults, so a missing file still yields usable
            // settings.
            var settings = new SolroFenSettings();
            var read = settings.Load(settingsPath);

            // Example: with a missing file and defaultsWhenUnreadable false, Load returns false
            // and null is returned; with the default true, the defaults object comes back.
            return read || defaultsWhenUnreadable ? settings : null;
        }

        public void Load()
        {
            Load(DefaultSettingsPath);
        }

        /// <summary>
        /// Returns whether the file was read as settings.
        /// </summary>
        public bool Load(string settingsPath)
        {
            // A missing file skips deserialization but still runs the null checks below, and the
            // method returns false.
            var read = File.Exists(settingsPath);
            if (read)
            {
                try
                {
                    SolroFenSettings loaded;
                    using (XmlReader xmlFile = XmlReader.Create(settingsPath))
                    {
                        // Deserializing into a separate object leaves this instance untouched when
                        // the file is malformed, because the exception is thrown before any
                        // property is copied.
                        loaded = (SolroFenSettings)new XmlSerializer(typeof(SolroFenSettings)).Deserialize(xmlFile);
                    }

                    // Each public property value overwrites this instance's value, nulls included.
                    // Fields and the SettingsChanged event are not properties, so event
                    // subscribers and the static members are left alone when an existing instance
                    // is reloaded.
                    Array.ForEach(typeof(SolroFenSettings).GetProperties(), (property) =>
                        property.SetValue(this, property.GetValue(loaded, null), null));
                }
                catch
                {
                    // Loading settings is a best-effort
                    read = false;
                }
            }

            // These checks run on the read path, the failed path and the missing-file path alike,
            // so each option checked here is non-null when Load returns.
            if (AutoReplacements == null)
            {
                AutoReplacements = AutoReplacementDef.GetDefaults().ToArray();
            }

            if (Shortcuts == null)
            {
                Shortcuts = ShortcutRegistration.GetDefaults();
            }

            if (PreferredConnections == null)
            {
                PreferredConnections = new List<Settings.Connections.ConnectionSetting>();
            }

            if (SsmsTitleSettings == null)
            {
                SsmsTitleSettings = new Ssms.Title.SsmsTitleSettings();
            }

            if (Sessions == null)
            {
                Sessions = new List<Session>();
            }

            if (ScriptFileNameSettings == null)
            {
                ScriptFileNameSettings = new ScriptFileNameSettings();
            }

            if (Highlighting == null)
            {
                Highlighting = new Features.Highlighting.HighlightingSettings();
            }

            if (RegionsSettings == null)
            {
                RegionsSettings = new Features.Regions.RegionsSettings();
            }

            if (GridAggregates == null)
            {
                GridAggregates = new Features.GridAggregates.GridAggregatesSettings();
            }

            if (FormattingSettings == null)
            {
                FormattingSettings = new Features.Formatting.FormattingSettings();
            }

            if (ScripterOptions == null)
            {
                // Created only when nothing was read for it; a ScripterOptions loaded from the
                // file keeps its own TargetServerVersion.
                var so = new Settings.ScripterOptions();

                // Right default
                so.TargetServerVersion = SqlServerVersion.Version110;

                ScripterOptions = so;
            }

            return read;
        }

        public void Save()
        {
            Save(DefaultSettingsPath);
        }

        public void Save(string settingsPath)
        {
            XmlWriter xmlFile;

            // Any failure, such as an unwritable folder, is dropped without notice, so callers
            // cannot tell whether the file was written.
            try
            {
                // The folder is created first because XmlWriter.Create does not create missing
                // directories.
                if (!Directory.Exists(Path.GetDirectoryName(settingsPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(settingsPath));
                }

                // Creating the writer on a path replaces any existing file there.
                xmlFile = XmlWriter.Create(settingsPath, new XmlWriterSettings { Indent = true });
                // Writes each public read/write property of this instance; the
                // ExecutionHistoryFileMaxSizeSpecified flag decides whether that size appears in
                // the file.
                new XmlSerializer(typeof(SolroFenSettings)).Serialize(xmlFile, this);
                xmlFile.Close();
            }
            catch (Exception)
            {
                // Saving settings is a best-effort
            }
        }

        public void Save(string settingsPath, IEnumerable<string> propertiesToSave)
        {
            // The copy starts from constructor defaults, so each property not named keeps its
            // default rather than this instance's value, and options the constructor leaves null
            // stay null in the copy.
            var copy = new SolroFenSettings();

            // Names are matched exactly and case-sensitively against property names, and a name
            // that matches no property is ignored. Example: passing only Sessions writes the
            // current sessions next to default shortcuts and history options.
            typeof(SolroFenSettings).GetProperties().Where((property) => propertiesToSave.Contains(property.Name))
                .ToList().ForEach((property) => property.SetValue(copy, property.GetValue(this, null), null));

            // Reference values are shared with this instance rather than cloned, but the copy is
            // only serialized, never kept.
            copy.Save(settingsPath);
        }

        public void Edit(Type editorType = null, object startupArgument = null)
        {
            // The editor is given this instance rather than a copy; on cancel, the Load call below
            // is what brings back the stored values.
            SettingsEditor editor = new SettingsEditor(this, editorType, startupArgument);
            if (editor.ShowDialog() == DialogResult.OK)
            {
                // Saved before SettingsChanged is raised; because Save swallows errors, the event
                // fires even when the write failed.
                Save();

                if (SettingsChanged != null)
                    SettingsChanged();

                return;
            }

            // Cancel rereads the default file, so values changed in the dialog are replaced by the
            // stored ones when the file can be read; the null checks in Load run either way.
            Load();
        }
    }
}
