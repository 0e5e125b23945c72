/*
 * Always reports the LightBlue theme; ThemeChanged is declared but never raised.
 */
using Common.Domain.Application.Themes;
using System;

namespace Mobile.Droid.Infrastructure.Themes
{
  public class DroidThemeProvider : IThemeProvider
  {
    public Theme Theme => Theme.LightBlue;

    public event Action? ThemeChanged;    
  }
}
