using System.Collections.Generic;
using Mobile.Infrastructure.PlatformSpecificSettings;

namespace Mobile.Tests.Infrastructure.CopyConnection
{
    /// <summary>
    /// The device's settings of one test, so that a saved sign-in stays in it.
    /// </summary>
    internal sealed class TestSettingsStorage : IPlatformSpecificSettingsStorage
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public string GetString(string key) => _values.GetValueOrDefault(key);

        public void SetString(string key, string value) => _values[key] = value;
    }
}
