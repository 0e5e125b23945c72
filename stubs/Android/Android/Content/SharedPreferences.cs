// Stand-in for the Android device and its .NET bindings: settings held in memory.
using System.Collections.Generic;

namespace Android.Content
{
    /// <summary>
    /// The device's settings store of one name, held in memory for the life of the process and
    /// shared by every Context, as the device shares one file.
    /// </summary>
    internal sealed class SharedPreferences : ISharedPreferences
    {
        #region Fields

        private static readonly Dictionary<string, SharedPreferences> _byName = new Dictionary<string, SharedPreferences>();

        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        #endregion

        public static SharedPreferences Named(string name)
        {
            lock (_byName)
            {
                if (!_byName.TryGetValue(name ?? "null", out var preferences))
                {
                    _byName[name ?? "null"] = preferences = new SharedPreferences();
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
