using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using NLog;
using SolroFen.Logging;

namespace SolroFen.Settings
{
    /// <summary>
    /// Small application state that is no user option: the activation, the registered user, the
    /// last choices of the search forms and one-time flags. Each value is kept under its key as a
    /// raw string, in memory, until Flush writes the whole store to AppSettings.xml in the add-in's
    /// local application data folder.
    /// </summary>
    public class AppSettings : ISettingsManager
    {
        private const string FileName = "AppSettings.xml";
        private const string RootElement = "AppSettings";
        private const string ItemElement = "Setting";
        private const string KeyAttribute = "Key";

        private static readonly AddinLogger Logger = AddinLogManager.GetCurrentClassLogger();

        public static readonly AppSettings Instance = new AppSettings(Path.Combine(LocalApplicationDataDirectory.Instance.Path, FileName));

        private readonly object _syncRoot = new object();
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>(StringComparer.Ordinal);
        private readonly string _filePath;

        /// <summary>
        /// Raised by Flush before the store is written, so owners of state that changes often
        /// (open search forms) put their latest values once instead of on every change.
        /// </summary>
        public event Action BeforeFlush;

        /// <summary>
        /// The store is read once, here. A missing or unreadable file gives an empty store, and
        /// every Take then returns its default.
        /// </summary>
        private AppSettings(string filePath)
        {
            _filePath = filePath;
            Load();
        }

        /// <summary>
        /// Null when the key was never put, or when the stored text cannot be read back as T.
        /// </summary>
        public T Take<T>(string key)
        {
            return Take(key, default(T));
        }

        public T Take<T>(string key, T defaultValue)
        {
            string raw;
            lock (_syncRoot)
            {
                if (key == null || !_values.TryGetValue(key, out raw))
                {
                    return defaultValue;
                }
            }

            try
            {
                return FromRaw<T>(raw);
            }
            catch (Exception e)
            {
                // A value written by another version of a type reads as missing rather than
                // failing the caller.
                Logger.LogException(LogLevel.Warn, "Stored value of '" + key + "' could not be read", e);
                return defaultValue;
            }
        }

        /// <summary>
        /// A null value removes the key. Nothing is written to disk until Flush.
        /// </summary>
        public void Put<T>(string key, T value)
        {
            if (key == null)
            {
                throw new ArgumentNullException(nameof(key));
            }

            string raw = ToRaw(value);
            lock (_syncRoot)
            {
                if (raw == null)
                {
                    _values.Remove(key);
                }
                else
                {
                    _values[key] = raw;
                }
            }
        }

        /// <summary>
        /// Registers an action that stores its owner's state whenever the settings are flushed.
        /// </summary>
        public void OnSaveSettings(Action saveSettings)
        {
            BeforeFlush += saveSettings;
        }

        /// <summary>
        /// Lets every BeforeFlush subscriber put its state, then writes the whole store. A failing
        /// subscriber is logged and skipped, so one closed form cannot stop the others from being
        /// saved. A failure to write the file is left to the caller.
        /// </summary>
        public void Flush()
        {
            var handlers = BeforeFlush;
            if (handlers != null)
            {
                foreach (Action handler in handlers.GetInvocationList())
                {
                    try
                    {
                        handler();
                    }
                    catch (Exception e)
                    {
                        Logger.LogException(LogLevel.Error, "Failed to store settings before flush", e);
                    }
                }
            }

            Save();
        }

        private void Load()
        {
            if (!File.Exists(_filePath))
            {
                return;
            }

            try
            {
                var document = XDocument.Load(_filePath);
                foreach (var item in document.Root.Elements(ItemElement))
                {
                    var key = (string)item.Attribute(KeyAttribute);
                    if (key != null)
                    {
                        _values[key] = item.Value;
                    }
                }
            }
            catch (Exception e)
            {
                // Loading is best-effort, like the main settings: a damaged file starts an empty
                // store, which the next Flush overwrites.
                _values.Clear();
                Logger.LogException(LogLevel.Error, "Application settings could not be loaded", e);
            }
        }

        private void Save()
        {
            XDocument document;
            lock (_syncRoot)
            {
                document = new XDocument(
                    new XElement(RootElement,
                        _values.OrderBy(it => it.Key, StringComparer.Ordinal)
                            .Select(it => new XElement(ItemElement, new XAttribute(KeyAttribute, it.Key), it.Value))));
            }

            var directory = Path.GetDirectoryName(_filePath);
            if (!string.IsNullOrEmpty(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // Written beside the target first, so a failure part-way leaves the previous file whole.
            var temporaryPath = _filePath + ".tmp";
            document.Save(temporaryPath);
            if (File.Exists(_filePath))
            {
                File.Delete(_filePath);
            }

            File.Move(temporaryPath, _filePath);
        }

        /// <summary>
        /// Strings are kept as they are; types with a string converter (numbers, booleans, enums,
        /// dates) as their invariant text; any other type as its XML serialization.
        /// </summary>
        private static string ToRaw<T>(T value)
        {
            object boxed = value;
            if (boxed == null)
            {
                return null;
            }

            if (boxed is string plain)
            {
                return plain;
            }

            var converter = TypeDescriptor.GetConverter(typeof(T));
            if (IsTextConvertible(converter))
            {
                return converter.ConvertToInvariantString(boxed);
            }

            using (var text = new StringWriter(CultureInfo.InvariantCulture))
            {
                using (var writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true }))
                {
                    new XmlSerializer(typeof(T)).Serialize(writer, boxed);
                }

                return text.ToString();
            }
        }

        private static T FromRaw<T>(string raw)
        {
            if (typeof(T) == typeof(string))
            {
                return (T)(object)raw;
            }

            var converter = TypeDescriptor.GetConverter(typeof(T));
            if (IsTextConvertible(converter))
            {
                return (T)converter.ConvertFromInvariantString(raw);
            }

            using (var reader = new StringReader(raw))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }

        private static bool IsTextConvertible(TypeConverter converter)
        {
            return converter.CanConvertFrom(typeof(string)) && converter.CanConvertTo(typeof(string));
        }
    }
}
