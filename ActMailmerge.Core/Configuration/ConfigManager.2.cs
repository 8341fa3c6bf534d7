using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;

namespace ActMailmerge.Core.Configuration
{
    /// <summary>
    /// Manager class for handling configuration
    /// </summary>
    public class ConfigManager
    {
        /// <summary>
        /// File name is databaseName, "_Config_", then userId, so "Sales" and "42" give
        /// "Sales_Config_42.json".
        /// </summary>
        private readonly string _configPath;

        /// <summary>
        /// Configuration constructor
        /// </summary>
        /// <param name="baseFolder">Folder holding the configuration file</param>
        /// <param name="userId">Id of the user the configuration belongs to</param>
        /// <param name="databaseName">Name of the database the configuration belongs to</param>
        public ConfigManager(string baseFolder, string userId, string databaseName)
        {
            // Build path
            _configPath = Path.Combine(baseFolder, databaseName + "_Config_" + userId + ".json");

            // Ensure config directory exists
            string dir = Path.GetDirectoryName(_configPath);
            // CreateDirectory also builds any missing parent folders.
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }

        /// <summary>
        /// Load configuration from APPDATA folder
        /// </summary>
        /// <returns>Configuration item, or null if none has been saved</returns>
        public ConfigItem LoadConfig()
        {
            if (!File.Exists(_configPath))
            {
                // Return null if file has never been saved
                return null;
            }

            try
            {
                string json = File.ReadAllText(_configPath, Encoding.UTF8);
                // Deserializing an empty or whitespace file yields null, so callers must handle
                // null even when the file exists.
                ConfigItem config = JsonConvert.DeserializeObject<ConfigItem>(json);
                return config;
            }
            catch (Exception ex)
            {
                // Any read or parse failure is rethrown with the original kept as the inner
                // exception.
                throw new Exception("Error loading configuration from APPDATA folder: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Save configuration object to APPDATA folder
        /// </summary>
        /// <param name="config">Configuration item to save</param>
        /// <returns>True when the configuration was saved</returns>
        public bool SaveConfig(
            ConfigItem config)
        {

            try
            {
                string json = JsonConvert.SerializeObject(config);
                // Overwrites the whole file each time, so every field is replaced by the values in
                // config.
                File.WriteAllText(_configPath, json, Encoding.UTF8);
                // Never returns false; failures surface only as exceptions.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Error saving configuration to APPDATA folder: " + ex.Message, ex);
            }
        }
    }
}
