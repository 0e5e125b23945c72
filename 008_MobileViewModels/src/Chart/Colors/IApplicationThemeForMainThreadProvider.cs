using System;

namespace Mobile.ViewModels.Chart.Colors
{
    /// <summary>
    /// Theme for main-thread readers. ThemeString gives the same theme as text.
    /// </summary>
    public interface IApplicationThemeForMainThreadProvider
    {
        Common.Domain.Application.Themes.Theme Theme { get; }
        string ThemeString { get; }

        event Action Changed;
    }
}
