using Common.Domain.Application.Themes;

namespace Mobile.ViewModels.Chart.Colors
{
    public static class ThemeExtensions
    {
        /// <summary>
        /// Only Light and Dark are mapped. Any other value throws rather than falling back to a
        /// default.
        /// </summary>
        public static string ToUrlParameterString(this Theme theme)
        {
            switch (theme)
            {
                case Theme.Light:
                    return "light";
                case Theme.Dark:
                    return "dark";
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(theme), theme, null);
            }
        }
    }
}
