using System;
using Mobile.ViewModels.Chart.Colors;
using Common.Domain.Application.Themes;

namespace Mobile.Droid.ViewModels.Settings
{
    /// <summary>
    /// Always reports Light and never raises Changed, whatever the settings hold.
    /// </summary>
    public class FakeApplicationThemeForMainThreadProvider : IApplicationThemeForMainThreadProvider
    {
        public Theme Theme => Theme.Light;

        public string ThemeString => "light";

        public event Action Changed;
    }
}
