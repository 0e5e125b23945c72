using Common.Domain.Application.Themes;

namespace Mobile.ViewModels.Chart.Colors
{
    public static class ThemeExtensions
    {
        /// <summary>
        /// The light themes (Light, and the app's LightBlue) give light, Dark gives dark. Any other
        /// value throws rather than falling back to a default.
        /// </summary>
        public static string ToUrlParameterString(this Theme theme)
        {
            switch (theme)
            {
                case Theme.Light:
                case Theme.LightBlue:
                    return "light";
                case Theme.Dark:
                    return "dark";
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(theme), theme, null);
            }
        }
    }
}
