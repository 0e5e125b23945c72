using Common.Domain.Application.Themes;

namespace Mobile.ViewModels.Chart.Colors
{
    public static class ThemeExtensions
    {
        /// <summary>
        /// Light gives light; Dark and the app's own LightBlue, which the views and the chart draw with
        /// their dark resources (they test for Light alone), give dark. Any other value throws rather
        /// than falling back to a default.
        /// </summary>
        public static string ToUrlParameterString(this Theme theme)
        {
            switch (theme)
            {
                case Theme.Light:
                    return "light";
                case Theme.Dark:
                case Theme.LightBlue:
                    return "dark";
                default:
                    throw new System.ArgumentOutOfRangeException(nameof(theme), theme, null);
            }
        }
    }
}
