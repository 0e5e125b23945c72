namespace Mobile.ViewModels.Chart.Colors
{
    public static class ThemeExtensions
    {
        /// <summary>
        /// Only Light and Dark are mapped. Any other value throws rather than falling back to a
        /// default.
        /// </summary>
        public static string ToUrlParameterString(this Common.Domain.Application.Themes.Theme theme)
        {
            switch (theme)
            {
                case Common.Domain.Application.Themes.Theme.Light:
                    return "light";
                case Common.Domain.Application.Themes.Theme.Dark:
                    return "dark";
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(theme), theme, null);
            }
        }
    }
}
