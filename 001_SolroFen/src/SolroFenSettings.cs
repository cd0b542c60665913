using System;
using System.Collections.Generic;
using System.ComponentModel;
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
        public static readonly string DefaultSettingsPath;
        public static readonly SolroFenSettings Instance;

        public event Action SettingsChanged;

        /// <summary>
        /// Instance is built once, when the type is first used, and is loaded from the default
        /// path.
        /// </summary>
        static SolroFenSettings()
        {
            DefaultSettingsPath = Path.Combine(LocalApplicationDataDirectory.Instance.Path, "SolroFenSettings.xml");
            Instance = Fabricate(DefaultSettingsPath);
        }

        /// <summary>
        /// Private so instances come from Fabricate, which always follows construction with Load.
        /// </summary>
        private SolroFenSettings()
        {
            Shortcuts = ShortcutRegistration.GetDefaults();
            AutoReplacements = AutoReplacementDef.GetDefaults();
        }

        /// <summary>
        /// Only shortcuts bound to exactly one command count; sequences of several commands are
        /// skipped. The first match wins, and Keys.None means no match.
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

        [DisplayName("Preferred Connections")]
        [Description("Connections, available in quick context switching combobox on the toolbar")]
        [TypeConverter(typeof(ArrayToStringConverter))]
        public List<Settings.Connections.ConnectionSetting> PreferredConnections { get; set; }

        [TypeConverter(typeof(ArrayToStringConverter))]
        [Description("Shorcuts for ALL SSMS Commands")]
        public ShortcutRegistration[] Shortcuts { get; set; }

        [TypeConverter(typeof(ArrayToStringConverter))]
        [Description("Manage text Tokens and Replacements here. It will save you a lot of daily typing.")]
        [DisplayName("Auto Replacements")]
        [Browsable(false)]
        public AutoReplacementDef[] AutoReplacements { get; set; }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public Settings.ScripterOptions ScripterOptions { get; set; }

        [Description("Allows to change default SSMS window title. Makes it easier to find required window of SSMS if you have several instances running.")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DisplayName("SSMS Window Title Pattern")]
        public Ssms.Title.SsmsTitleSettings SsmsTitleSettings { get; set; }

        [Browsable(false)]
        public List<Session> Sessions { get; set; }

        public static SolroFenSettings Fabricate(string settingsPath)
        {
            var settings = new SolroFenSettings();
            settings.Load(settingsPath);

            return settings;
        }

        public void Load()
        {
            Load(DefaultSettingsPath);
        }

        public void Load(string settingsPath)
        {
            // With no file, the constructor defaults for shortcuts and replacements stay in place
            // and the rest is filled in below.
            if (File.Exists(settingsPath))
            {
                try
                {
                    XmlReader xmlFile;
                    // If deserialization throws, the reader is not closed.
                    xmlFile = XmlReader.Create(settingsPath);
                    var loaded = (SolroFenSettings)new XmlSerializer(typeof(SolroFenSettings)).Deserialize(xmlFile);
                    xmlFile.Close();

                    // Copies every public property from the deserialized object onto this
                    // instance, so the static Instance and its subscribers keep the same
                    // reference. A property absent from the file overwrites the constructor
                    // defaults with whatever the deserializer left there.
                    Array.ForEach(typeof(SolroFenSettings).GetProperties(), (property) =>
                        property.SetValue(this, property.GetValue(loaded, null), null));
                }
                catch
                {
                    // Loading settings is a best-effort
                }
            }

            // Runs even when the file is missing or unreadable, so every collection and option
            // object is non-null after any Load.
            if (AutoReplacements == null)
            {
                AutoReplacements = AutoReplacementDef.GetDefaults();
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

            if (ScripterOptions == null)
            {
                var so = new Settings.ScripterOptions();

                // Right default
                so.TargetServerVersion = SqlServerVersion.Version110;

                ScripterOptions = so;
            }
        }

        public void Save()
        {
            Save(DefaultSettingsPath);
        }

        public void Save(string settingsPath)
        {
            XmlWriter xmlFile;

            try
            {
                if (!Directory.Exists(Path.GetDirectoryName(settingsPath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(settingsPath));
                }

                // An existing file is overwritten. On any exception, including a serialization
                // failure, the writer is not closed and the file may be left partial.
                xmlFile = XmlWriter.Create(settingsPath, new XmlWriterSettings { Indent = true });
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
            // The copy starts from constructor defaults, so properties not listed are written with
            // their default or null values rather than omitted.
            var copy = new SolroFenSettings();

            // Names are matched exactly against property names; unknown names are ignored.
            typeof(SolroFenSettings).GetProperties().Where((property) => propertiesToSave.Contains(property.Name))
                .ToList().ForEach((property) => property.SetValue(copy, property.GetValue(this, null), null));

            copy.Save(settingsPath);
        }

        public void Edit()
        {
            SettingsEditor editor = new SettingsEditor(this);
            if (editor.ShowDialog() == DialogResult.OK)
            {
                // Saves before notifying, so handlers that read the file see the new values.
                Save();

                if (SettingsChanged != null)
                    SettingsChanged();

                return;
            }

            // On cancel the dialog may already have changed this instance, so reloading from disk
            // discards those edits. SettingsChanged is not raised.
            Load();
        }
    }
}
