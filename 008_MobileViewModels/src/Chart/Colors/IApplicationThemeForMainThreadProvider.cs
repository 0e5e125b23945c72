/*
 * Gives the application theme as an enum and as a string, plus a change event.
 */
using System;
using Common.Domain.Application.Themes;

namespace Mobile.ViewModels.Chart.Colors
{
    public interface IApplicationThemeForMainThreadProvider
    {
        Theme Theme { get; }
        string ThemeString { get; }

        event Action Changed;
    }
}
