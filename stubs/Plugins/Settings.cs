// Stand-in for Plugin.Settings: the app's key/value settings, kept like Android's preferences in
// a file in the app's private folder (the home folder), so they survive a restart.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue);
        bool AddOrUpdateValue<T>(string key, T value);
    }
}

namespace Plugin.Settings
{
    using Plugin.Settings.Abstractions;

    public static class CrossSettings
    {
        private static readonly Lazy<ISettings> _current = new Lazy<ISettings>(() => new FileSettings());

        public static ISettings Current => _current.Value;

        private class FileSettings : ISettings
        {
            private static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "settings.txt");

            public T GetValueOrDefault<T>(string key, T defaultValue)
            {
                lock (this)
                {
                    return Read().TryGetValue(key, out var text) ? (T)Parse(text, typeof(T)) : defaultValue;
                }
            }

            public bool AddOrUpdateValue<T>(string key, T value)
            {
                lock (this)
                {
                    var values = Read();
                    values[key] = value is DateTime date ? date.ToString("o") : Convert.ToString(value, CultureInfo.InvariantCulture);
                    File.WriteAllLines(FilePath, values.Select(v => v.Key + "=" + v.Value));
                    return true;
                }
            }

            private static object Parse(string text, Type type) => type == typeof(DateTime)
                ? DateTime.Parse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)
                : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

            private static Dictionary<string, string> Read() => File.Exists(FilePath)
                ? File.ReadAllLines(FilePath).Where(l => l.Contains('=')).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1))
                : new Dictionary<string, string>();
        }
    }
}
