// Part of the AbSettings stand-in: the user's settings as key=value lines in one file,
// written again on every change so that they survive a restart.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace AbSettings
{
    /// <summary>
    /// Loads the file once into a dictionary: each line splits at its first '=', so values may hold
    /// '=', lines without a key are skipped, and a later duplicate key wins. The getters then read
    /// only memory, and each SetEntry rewrites the whole file.
    /// </summary>
    public class AbSettingsKeeper
    {
        public class SettingEntry
        {
            public string Key { get; set; }

            public string Value { get; set; }
        }

        private readonly string _path;
        private readonly Dictionary<string, string> _entries = new Dictionary<string, string>();

        public AbSettingsKeeper(string path)
        {
            _path = path;
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                {
                    int split = line.IndexOf('=');
                    if (split > 0)
                    {
                        _entries[line.Substring(0, split)] = line.Substring(split + 1);
                    }
                }
            }
        }

        /// <summary>
        /// The value kept under the key, or null when there is none.
        /// </summary>
        public string GetEntry(string key)
        {
            string value;
            return _entries.TryGetValue(key, out value) ? value : null;
        }

        public List<SettingEntry> GetAllEntries()
        {
            return _entries.Select(entry => new SettingEntry { Key = entry.Key, Value = entry.Value }).ToList();
        }

        public string GetValue(string key, string defaultValue)
        {
            return GetEntry(key) ?? defaultValue;
        }

        public int GetValue(string key, int defaultValue)
        {
            int value;
            return int.TryParse(GetEntry(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public bool GetValue(string key, bool defaultValue)
        {
            bool value;
            return bool.TryParse(GetEntry(key), out value) ? value : defaultValue;
        }

        /// <summary>
        /// Keeps the value under the key; null removes the key.
        /// </summary>
        public void SetEntry(string key, string value)
        {
            if (value == null)
            {
                _entries.Remove(key);
            }
            else
            {
                _entries[key] = value;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllLines(_path, _entries.Select(entry => entry.Key + "=" + entry.Value), Encoding.UTF8);
        }

        public void SetEntry(string key, int value)
        {
            SetEntry(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public void SetEntry(string key, bool value)
        {
            SetEntry(key, value.ToString());
        }
    }
}
