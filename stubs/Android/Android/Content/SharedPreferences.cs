// Stand-in for the Android device and its .NET bindings: settings held in the app's data folder or in memory.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace Android.Content
{
    /// <summary>
    /// The device's settings store of one name, shared by every Context, as the device shares one
    /// file. Under a data folder (<see cref="Android.App.Application.DataDirectory"/>) it is kept in
    /// the folder's shared_prefs/&lt;name&gt;.json, read once and written at each Commit or Apply, so
    /// that it outlives the process; with no folder it is held in memory for the life of the process.
    /// </summary>
    internal sealed class SharedPreferences : ISharedPreferences
    {
        #region Fields

        private static readonly Dictionary<(string Folder, string Name), SharedPreferences> _byName = new Dictionary<(string Folder, string Name), SharedPreferences>();

        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>
        /// The store's file; null when it is held in memory.
        /// </summary>
        private readonly string _file;

        #endregion

        private SharedPreferences(string file)
        {
            _file = file;
            if (file != null && File.Exists(file))
            {
                // Ints and strings are all that is put, so a number is an int.
                _values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file))
                    .ToDictionary(p => p.Key, p => p.Value.ValueKind == JsonValueKind.Number ? (object)p.Value.GetInt32() : p.Value.GetString());
            }
        }

        public static SharedPreferences Named(string name)
        {
            var key = (Folder: Android.App.Application.DataDirectory, Name: name ?? "null");
            lock (_byName)
            {
                if (!_byName.TryGetValue(key, out var preferences))
                {
                    _byName[key] = preferences = new SharedPreferences(key.Folder == null ? null : Path.Combine(key.Folder, "shared_prefs", key.Name + ".json"));
                }

                return preferences;
            }
        }

        #region ISharedPreferences

        public ISharedPreferencesEditor Edit()
        {
            return new Editor(this);
        }

        public int GetInt(string key, int defValue) => Get(key, defValue);

        public string GetString(string key, string defValue) => Get(key, defValue);

        #endregion

        private T Get<T>(string key, T defValue)
        {
            lock (_values)
            {
                return _values.TryGetValue(key, out var value) ? (T)value : defValue;
            }
        }

        /// <summary>
        /// Holds the changes until Commit; a null string removes its key.
        /// </summary>
        private sealed class Editor : ISharedPreferencesEditor
        {
            private readonly SharedPreferences _owner;
            private readonly List<(string Key, object Value)> _changes = new List<(string Key, object Value)>();

            public Editor(SharedPreferences owner)
            {
                _owner = owner;
            }

            public void Apply() => Commit();

            public bool Commit()
            {
                lock (_owner._values)
                {
                    foreach (var (key, value) in _changes)
                    {
                        if (value == null)
                        {
                            _owner._values.Remove(key);
                        }
                        else
                        {
                            _owner._values[key] = value;
                        }
                    }

                    if (_owner._file != null)
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(_owner._file));
                        File.WriteAllText(_owner._file, JsonSerializer.Serialize(_owner._values));
                    }
                }

                _changes.Clear();
                return true;
            }

            public ISharedPreferencesEditor PutInt(string key, int value) => Put(key, value);

            public ISharedPreferencesEditor PutString(string key, string value) => Put(key, value);

            public ISharedPreferencesEditor Remove(string key) => Put(key, null);

            private ISharedPreferencesEditor Put(string key, object value)
            {
                _changes.Add((key, value));
                return this;
            }
        }
    }
}
