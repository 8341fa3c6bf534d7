/*
 * Keeps one ConfigItem per database and user as a UTF-8 JSON file. The constructor fixes the path
 * and creates its folder, so loads and saves need no directory check. Failures in either call are
 * rethrown with the cause as inner exception.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Text;

namespace ActMailmerge.Core.Configuration
{
    public class ConfigManager
    {
        private readonly string _configFilePath;

        public ConfigManager(string baseFolder, string userId, string databaseName)
        {
            // Example: base C:\Data, database Sales, user 42 gives
            // C:\Data\Sales\42\emailSettings.config.
            _configFilePath = Path.Combine(baseFolder, $"{databaseName}\\{userId}\\emailSettings.config");
            string directory = Path.GetDirectoryName(_configFilePath);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        public ConfigItem LoadConfig()
        {
            if (!File.Exists(_configFilePath))
            {
                // Null means nothing saved yet, so callers must check for it.
                return null;
            }

            try
            {
                return JsonConvert.DeserializeObject<ConfigItem>(File.ReadAllText(_configFilePath, Encoding.UTF8));
            }
            catch (Exception ex)
            {
                throw new Exception("Couldn't load the configuration file. " + ex.Message, ex);
            }
        }

        public bool SaveConfig(ConfigItem config)
        {
            try
            {
                string jsonString = JsonConvert.SerializeObject(config);
                File.WriteAllText(_configFilePath, jsonString, Encoding.UTF8);
                // Either returns true or throws; false is never returned.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception("Couldn't write the config to file. " + ex.Message, ex);
            }
        }
    }
}
