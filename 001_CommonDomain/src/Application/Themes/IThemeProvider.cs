/*
 * Exposes the current Theme and raises ThemeChanged so subscribers can read it again.
 */
using System;

namespace Common.Domain.Application.Themes
{
    public interface IThemeProvider
    {
        Theme Theme { get; }
        
        event Action ThemeChanged;
    }
}
