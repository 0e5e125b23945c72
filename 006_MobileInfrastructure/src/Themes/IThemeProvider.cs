/*
 * Exposes the current view theme and a ThemeChanged event for listeners.
 */
using System;
using Mobile.ViewModels.Chart.Colors;

namespace Mobile.Infrastructure.Themes
{
    public interface IThemeProvider
    {
        Theme Theme { get; }
        event Action ThemeChanged;
    }
}
