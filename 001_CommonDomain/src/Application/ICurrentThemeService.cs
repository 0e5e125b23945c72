using Common.Domain.Application.Themes;

namespace Common.Domain.Application
{
    /// <summary>
    /// The colour theme the app is shown in now.
    /// </summary>
    public interface ICurrentThemeService
    {
        ColorTheme CurrentTheme { get; }
    }
}
