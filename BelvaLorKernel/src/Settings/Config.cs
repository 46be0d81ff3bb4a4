/*
 * Persists per-user settings as XML in a file under the roaming application data folder.
 * ConfigManager reads the file into CurrentConfig and writes it back, falling back to a default
 * Config on any failure. GlobalConfigManager loads that file together with the SettingsControler
 * singleton on first access, and saves both together.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace BelvaLor.Kernel.Settings
{
    [Serializable]
    public class Config
    {
        /// <summary>
        /// Initialized so that a newly created Config, including the fallback one, always has empty
        /// lists rather than nulls.
        /// </summary>
        public Mru MruDB { get; set; } = new Mru();
        public Mru LastDevices { get; set; } = new Mru();
    }

    public static class ConfigManager
    {
        /// <summary>
        /// Resolved once per process and combined with a fixed folder name; the file inside it is
        /// fixed as well.
        /// </summary>
        private static readonly string AppFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
            "BelvaLorosition");

        private static readonly string ConfigPath = Path.Combine(AppFolder, "Local.Settings");

        public static Config CurrentConfig { get; private set; }

        /// <summary>
        /// Never throws: a missing folder is created, a missing file gives defaults, and any read
        /// or XML error also yields a fresh Config, discarding the stored entries in memory.
        /// </summary>
        public static void Load()
        {
            try
            {
                if (!Directory.Exists(AppFolder))
                    Directory.CreateDirectory(AppFolder);

                if (File.Exists(ConfigPath))
                {
                    using (var fs = File.OpenRead(ConfigPath))
                    {
                        var xs = new XmlSerializer(typeof(Config));
                        CurrentConfig = xs.Deserialize(fs) as Config ?? new Config();
                    }
                }
                else
                    CurrentConfig = new Config();
            }
            catch
            {
                CurrentConfig = new Config();
            }
        }

        /// <summary>
        /// File.Create truncates or creates the file before writing; any exception is swallowed, so
        /// the caller is not told that saving failed.
        /// </summary>
        public static void Save()
        {
            try
            {
                if (!Directory.Exists(AppFolder))
                    Directory.CreateDirectory(AppFolder);

                using (var fs = File.Create(ConfigPath))
                {
                    var xs = new XmlSerializer(typeof(Config));
                    xs.Serialize(fs, CurrentConfig);
                }
            }
            catch
            {
            }
        }
    }

    public static class GlobalConfigManager
    {
        /// <summary>
        /// Filled lazily: the first read of the property runs Load, which also loads ConfigManager.
        /// </summary>
        private static SettingsControler _settingsControler;
        public static SettingsControler SettingsControler
        {
            get
            {
                if (_settingsControler == null)
                    Load();

                return _settingsControler;
            }
        }

        /// <summary>
        /// ConfigManager is loaded before the singleton is fetched, so the file-based config is
        /// populated by the time the controller is stored.
        /// </summary>
        public static void Load()
        {
            Core.Logging.Logger.Instance.Write("init settings ...");
            ConfigManager.Load();         
            _settingsControler = Settings.SettingsControler.Instance;            
        }

        /// <summary>
        /// Writes the file-based config first, then asks the singleton to persist its own settings.
        /// </summary>
        public static void Save()
        {
            ConfigManager.Save();
            Settings.SettingsControler.Instance.SaveSettings();
        }
    }
}
