/*
 * A singleton export that always reports the Light theme and "light"; nothing here raises Changed,
 * since the value never changes.
 */
using System;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Colors;
using Common.Domain.Application.Themes;

namespace Mobile.Droid.ViewModels.Settings
{
    [Export(InstanceKind.Singleton, typeof(IApplicationThemeForMainThreadProvider))]
    public class FakeApplicationThemeForMainThreadProvider : IApplicationThemeForMainThreadProvider
    {
        public Theme Theme => Theme.Light;

        public string ThemeString => "light";

        public event Action Changed;
    }
}
